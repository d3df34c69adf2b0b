// Stands in for Sesame 2's repository API: org.openrdf.repository (Repository, RepositoryConnection,
// RepositoryResult, RepositoryException), org.openrdf.repository.config.RepositoryConfig and
// org.openrdf.repository.manager (RepositoryManager, RepositoryInfo).
using System;
using System.Collections.Generic;
using System.Linq;
using org.openrdf.model;
using org.openrdf.query;
using org.openrdf.rio;

namespace org.openrdf.repository
{
    public class RepositoryException : OpenRDFException
    {
        public RepositoryException(string message) : base(message) { }

        public RepositoryException(string message, Exception cause) : base(message, cause) { }
    }

    public interface Repository
    {
        void initialize();

        RepositoryConnection getConnection();

        void shutDown();
    }

    /// <summary>
    /// A connection with Sesame's meaning: null is a wildcard in patterns; the trailing contexts select graphs
    /// (none = all contexts, a null element = the default graph); with autocommit off, changes wait for commit.
    /// </summary>
    public interface RepositoryConnection
    {
        RepositoryResult getStatements(Resource subj, URI pred, Value obj, bool includeInferred, params Resource[] contexts);

        RepositoryResult getContextIDs();

        long size(params Resource[] contexts);

        RepositoryResult getNamespaces();

        void setNamespace(string prefix, string name);

        void clearNamespaces();

        TupleQuery prepareTupleQuery(QueryLanguage ql, string query);

        GraphQuery prepareGraphQuery(QueryLanguage ql, string query);

        void add(java.io.File file, string baseURI, RDFFormat dataFormat, params Resource[] contexts);

        void add(java.net.URL url, string baseURI, RDFFormat dataFormat, params Resource[] contexts);

        void add(java.io.Reader reader, string baseURI, RDFFormat dataFormat, params Resource[] contexts);

        void add(Statement st, params Resource[] contexts);

        void remove(Resource subject, URI predicate, Value obj, params Resource[] contexts);

        void remove(Statement st, params Resource[] contexts);

        void clear(params Resource[] contexts);

        void export(RDFHandler handler, params Resource[] contexts);

        void setAutoCommit(bool autoCommit);

        bool isAutoCommit();

        void commit();

        void rollback();

        void close();
    }

    /// <summary>An iteration over statements, namespaces or resources (erased: next() returns object).</summary>
    public class RepositoryResult
    {
        private readonly List<object> items;
        private int position;

        public RepositoryResult(IEnumerable<object> items)
        {
            this.items = items.ToList();
        }

        public bool hasNext()
        {
            return this.position < this.items.Count;
        }

        public object next()
        {
            if (!this.hasNext())
            {
                throw new InvalidOperationException("no more elements");
            }
            return this.items[this.position++];
        }

        /// <summary>The remaining elements as a list.</summary>
        public java.util.List asList()
        {
            var list = new java.util.ArrayList(this.items.Skip(this.position));
            this.position = this.items.Count;
            return list;
        }

        public void close()
        {
        }
    }
}

namespace org.openrdf.repository.config
{
    /// <summary>
    /// A repository's configuration: id, title, store parameters (keys are the schema URIs) and the sail stack,
    /// outermost first and the base store last.
    /// </summary>
    public class RepositoryConfig
    {
        private string id;
        private string title;
        private readonly java.util.Map parameters;
        private readonly string[] sailTypes;

        public RepositoryConfig() : this(null, null, new java.util.HashMap()) { }

        public RepositoryConfig(string id, string title, java.util.Map parameters, params string[] sailTypes)
        {
            this.id = id;
            this.title = title;
            this.parameters = parameters ?? new java.util.HashMap();
            this.sailTypes = sailTypes ?? new string[0];
        }

        public string getID()
        {
            return this.id;
        }

        public void setID(string id)
        {
            this.id = id;
        }

        public string getTitle()
        {
            return this.title;
        }

        public void setTitle(string title)
        {
            this.title = title;
        }

        public java.util.Map getParameters()
        {
            return this.parameters;
        }

        public string[] getSailTypes()
        {
            return this.sailTypes;
        }
    }
}

namespace org.openrdf.repository.manager
{
    using org.openrdf.repository.config;

    /// <summary>What a manager tells about a repository.</summary>
    public class RepositoryInfo
    {
        private readonly string id;
        private readonly string description;

        public RepositoryInfo(string id, string description)
        {
            this.id = id;
            this.description = description;
        }

        public string getId() { return this.id; }

        public string getDescription() { return this.description; }
    }

    /// <summary>Base of LocalRepositoryManager and RemoteRepositoryManager.</summary>
    public abstract class RepositoryManager
    {
        /// <summary>The namespaces of Sesame's repository configurations.</summary>
        internal const string Rep = "http://www.openrdf.org/config/repository#";
        internal const string SailRep = "http://www.openrdf.org/config/repository/sail#";
        internal const string SailNs = "http://www.openrdf.org/config/sail#";
        internal const string XsdNs = "http://www.w3.org/2001/XMLSchema#";

        public abstract void initialize();

        /// <summary>RepositoryInfo elements; skipSystemRepo leaves out "SYSTEM".</summary>
        public abstract java.util.Collection getAllRepositoryInfos(bool skipSystemRepo);

        /// <summary>The info, or null when there is no such repository.</summary>
        public abstract RepositoryInfo getRepositoryInfo(string id);

        /// <summary>The (initialized) repository, or null when there is no such repository.</summary>
        public abstract Repository getRepository(string id);

        /// <summary>A set of the repository ids (strings).</summary>
        public abstract java.util.Set getRepositoryIDs();

        public abstract void addRepositoryConfig(RepositoryConfig config);

        /// <summary>Removes the repository and its data; false when it did not exist.</summary>
        public abstract bool removeRepositoryConfig(string repositoryID);

        /// <summary>Shuts down the open repositories, so that they are opened again from their configs.</summary>
        public abstract void refresh();

        public abstract void shutDown();
    }
}
