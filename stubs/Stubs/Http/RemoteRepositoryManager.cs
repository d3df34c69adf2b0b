// Stands in for Sesame 2's org.openrdf.repository.manager.RemoteRepositoryManager: the repositories of a Sesame
// server, listed, created (a configuration added to SYSTEM), removed and opened over the Sesame 2 HTTP protocol.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using org.openrdf.model;
using org.openrdf.repository.config;
using org.openrdf.repository.http;
using Stubs;
using VDS.RDF;
using VDS.RDF.Query;

namespace org.openrdf.repository.manager
{
    public class RemoteRepositoryManager : RepositoryManager
    {
        private readonly string serverUrl;
        private readonly SesameHttpClient client = new SesameHttpClient();

        /// <summary>The manager of the server at serverUrl (e.g. http://localhost:8080/openrdf-sesame); a malformed URL throws IllegalArgumentException.</summary>
        public RemoteRepositoryManager(string serverUrl)
        {
            this.serverUrl = SesameHttpClient.CheckUrl(serverUrl);
        }

        /// <summary>The credentials for the server, also used by the repositories this manager opens.</summary>
        public void setUsernameAndPassword(string username, string password)
        {
            this.client.SetCredentials(username, password);
        }

        public override void initialize()
        {
        }

        public override java.util.Collection getAllRepositoryInfos(bool skipSystemRepo)
        {
            return new java.util.ArrayList(this.Infos().Where(i => !skipSystemRepo || i.getId() != "SYSTEM"));
        }

        /// <summary>Asks the server (RepositoryException when it can't be reached); null for an unknown id.</summary>
        public override RepositoryInfo getRepositoryInfo(string id)
        {
            return this.Infos().FirstOrDefault(i => i.getId() == id);
        }

        private List<RepositoryInfo> Infos()
        {
            HttpAnswer answer = this.client.Call("GET", this.serverUrl + "/repositories", SesameHttpClient.ResultsAccept);
            SparqlResultSet results;
            try
            {
                results = answer.Results();
            }
            catch (Exception e) when (e is RdfException || e is System.Xml.XmlException || e is FormatException)
            {
                throw new RepositoryException("Not a Sesame server: " + this.serverUrl, e);
            }
            return results.Select(r => new RepositoryInfo(Text(r, "id"), Text(r, "title"))).ToList();
        }

        private static string Text(ISparqlResult result, string name)
        {
            return result.HasBoundValue(name) && result[name] is ILiteralNode ? ((ILiteralNode)result[name]).Value : null;
        }

        /// <summary>An HTTPRepository for serverUrl/repositories/id with this manager's credentials, or null for an unknown id.</summary>
        public override Repository getRepository(string id)
        {
            return this.getRepositoryIDs().contains(id) ? new HTTPRepository(this.serverUrl + "/repositories/" + Uri.EscapeDataString(id), this.client) : null;
        }

        public override java.util.Set getRepositoryIDs()
        {
            return new java.util.HashSet(this.Infos().Select(i => (object)i.getId()));
        }

        /// <summary>Creates the repository on the server by adding its configuration, in a context of its own, to SYSTEM.</summary>
        public override void addRepositoryConfig(RepositoryConfig config)
        {
            var vf = new ValueFactory();
            Resource context = vf.createBNode("config" + Guid.NewGuid().ToString("N"));
            Resource repository = vf.createBNode("repository" + Guid.NewGuid().ToString("N"));
            Resource impl = vf.createBNode("impl" + Guid.NewGuid().ToString("N"));
            var quads = new StringBuilder();
            Action<Resource, string, Value> add = (s, p, o) => quads.Append(SesameHttpClient.Quad(s, vf.createURI(p), o, context));

            add(repository, "http://www.w3.org/1999/02/22-rdf-syntax-ns#type", vf.createURI(Rep, "Repository"));
            add(repository, Rep + "repositoryID", vf.createLiteral(config.getID()));
            if (config.getTitle() != null)
            {
                add(repository, "http://www.w3.org/2000/01/rdf-schema#label", vf.createLiteral(config.getTitle()));
            }
            add(repository, Rep + "repositoryImpl", impl);
            add(impl, Rep + "repositoryType", vf.createLiteral("openrdf:SailRepository"));
            Resource sail = null;
            foreach (string sailType in config.getSailTypes())
            {
                Resource next = vf.createBNode("sail" + Guid.NewGuid().ToString("N"));
                add(sail ?? impl, sail == null ? SailRep + "sailImpl" : SailNs + "delegate", next);
                add(next, SailNs + "sailType", vf.createLiteral(sailType));
                sail = next;
            }
            java.util.Map parameters = config.getParameters();
            if (sail != null && parameters != null)
            {
                foreach (object key in parameters.keySet())
                {
                    object value = parameters.get(key);
                    add(sail, key.ToString(), value is bool ? vf.createLiteral((bool)value ? "true" : "false", vf.createURI(XsdNs + "boolean"))
                        : value is long || value is int ? vf.createLiteral(value.ToString(), vf.createURI(XsdNs + "long"))
                        : vf.createLiteral(Convert.ToString(value)));
                }
            }

            this.client.Call("POST", this.serverUrl + "/repositories/SYSTEM/statements", null, "application/n-quads", quads.ToString());
        }

        /// <summary>Deletes the repository on the server (and its configuration in SYSTEM); false when there was none.</summary>
        public override bool removeRepositoryConfig(string repositoryID)
        {
            if (!this.getRepositoryIDs().contains(repositoryID))
            {
                return false;
            }
            this.client.Call("DELETE", this.serverUrl + "/repositories/" + Uri.EscapeDataString(repositoryID), null);
            return true;
        }

        public override void refresh()
        {
        }

        public override void shutDown()
        {
        }
    }
}
