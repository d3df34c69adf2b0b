// Stands in for Sesame 2's org.openrdf.repository.manager.LocalRepositoryManager: repositories in
// baseDir/repositories/<id>/, each with its config (config.ttl, in the shape of Sesame's repository config) and data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using org.openrdf.model;
using org.openrdf.model.vocabulary;
using org.openrdf.repository.config;
using org.openrdf.repository.sail;
using org.openrdf.sail;
using org.openrdf.sail.config;
using VDS.RDF;
using VDS.RDF.Parsing;
using VDS.RDF.Writing;

namespace org.openrdf.repository.manager
{
    public class LocalRepositoryManager : RepositoryManager
    {
        private const string ConfigFileName = "config.ttl";

        private readonly java.io.File baseDir;
        private readonly Dictionary<string, RepositoryConfig> configs = new Dictionary<string, RepositoryConfig>();
        private readonly Dictionary<string, Repository> open = new Dictionary<string, Repository>();

        public LocalRepositoryManager(java.io.File baseDir)
        {
            this.baseDir = baseDir;
        }

        private string RepositoriesDir
        {
            get { return Path.Combine(this.baseDir.getAbsolutePath(), "repositories"); }
        }

        private string RepositoryDir(string id)
        {
            return Path.Combine(this.RepositoriesDir, id);
        }

        public override void initialize()
        {
            lock (this)
            {
                this.configs.Clear();
                Directory.CreateDirectory(this.RepositoriesDir);
                foreach (string dir in Directory.GetDirectories(this.RepositoriesDir).OrderBy(d => d, StringComparer.Ordinal))
                {
                    string file = Path.Combine(dir, ConfigFileName);
                    if (File.Exists(file))
                    {
                        try
                        {
                            RepositoryConfig config = ReadConfig(file);
                            this.configs[config.getID()] = config;
                        }
                        catch (RdfParseException)
                        {
                            // an unreadable config is left out of the list
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The skipSystemRepo flag only filters out an entry whose id is SYSTEM. This stub never
        /// creates a SYSTEM repository, whereas Sesame 2's LocalRepositoryManager keeps its
        /// repository configurations in one; here each repository's config.ttl file holds them
        /// instead.
        /// </summary>
        public override java.util.Collection getAllRepositoryInfos(bool skipSystemRepo)
        {
            lock (this)
            {
                return new java.util.ArrayList(this.configs.Values
                    .Where(c => !skipSystemRepo || c.getID() != "SYSTEM")
                    .Select(c => (object)new RepositoryInfo(c.getID(), c.getTitle())));
            }
        }

        public override RepositoryInfo getRepositoryInfo(string id)
        {
            lock (this)
            {
                RepositoryConfig c;
                return this.configs.TryGetValue(id, out c) ? new RepositoryInfo(c.getID(), c.getTitle()) : null;
            }
        }

        public override java.util.Set getRepositoryIDs()
        {
            lock (this)
            {
                return new java.util.HashSet(this.configs.Keys);
            }
        }

        /// <summary>The initialized repository (opened once, built through the SailRegistry), or null.</summary>
        public override Repository getRepository(string id)
        {
            lock (this)
            {
                Repository repository;
                if (this.open.TryGetValue(id, out repository))
                {
                    return repository;
                }
                RepositoryConfig config;
                if (!this.configs.TryGetValue(id, out config))
                {
                    return null;
                }
                var dataDir = new java.io.File(this.RepositoryDir(id));
                Sail sail = null;
                // The configured repository type is never read, and every repository is built as a
                // SailRepository over the Sail types, with Sesame choosing the repository class
                // through its RepositoryRegistry instead. The types are walked last first, so each
                // factory wraps the Sail built before it; for the types [A, B], B is built first
                // and then A gets B as its delegate.
                foreach (string type in Enumerable.Reverse(config.getSailTypes()))
                {
                    SailFactory factory = SailRegistry.getInstance().get(type);
                    if (factory == null)
                    {
                        throw new RepositoryException("Unsupported Sail type: " + type);
                    }
                    sail = factory.getSail(config.getParameters(), dataDir, sail);
                }
                if (sail == null)
                {
                    throw new RepositoryException("No Sail type in the configuration of " + id);
                }
                repository = new SailRepository(sail);
                repository.initialize();
                this.open[id] = repository;
                return repository;
            }
        }

        public override void addRepositoryConfig(RepositoryConfig config)
        {
            lock (this)
            {
                this.Close(config.getID());
                string dir = this.RepositoryDir(config.getID());
                Directory.CreateDirectory(dir);
                WriteConfig(config, Path.Combine(dir, ConfigFileName));
                this.configs[config.getID()] = config;
            }
        }

        public override bool removeRepositoryConfig(string repositoryID)
        {
            lock (this)
            {
                this.Close(repositoryID);
                bool existed = this.configs.Remove(repositoryID);
                string dir = this.RepositoryDir(repositoryID);
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                    existed = true;
                }
                return existed;
            }
        }

        /// <summary>Shuts down the repository if it is open.</summary>
        private void Close(string id)
        {
            Repository repository;
            if (this.open.TryGetValue(id, out repository))
            {
                repository.shutDown();
                this.open.Remove(id);
            }
        }

        public override void refresh()
        {
            this.shutDown();
            this.initialize();
        }

        public override void shutDown()
        {
            lock (this)
            {
                foreach (Repository repository in this.open.Values)
                {
                    repository.shutDown();
                }
                this.open.Clear();
            }
        }

        /// <summary>
        /// This stub always writes openrdf:SailRepository as the repository type. It also puts
        /// every parameter on the innermost Sail node, so reading the file back gives the same Sail
        /// types but loses which Sail each parameter belonged to.
        /// </summary>
        private static void WriteConfig(RepositoryConfig config, string file)
        {
            var g = new Graph();
            Func<string, INode> uri = u => g.CreateUriNode(new Uri(u));
            g.NamespaceMap.AddNamespace("rep", new Uri(Rep));
            g.NamespaceMap.AddNamespace("sr", new Uri(SailRep));
            g.NamespaceMap.AddNamespace("sail", new Uri(SailNs));
            g.NamespaceMap.AddNamespace("rdfs", new Uri(RDFS.NAMESPACE));
            INode repo = g.CreateBlankNode();
            INode impl = g.CreateBlankNode();
            g.Assert(repo, uri(RDF.TYPE.stringValue()), uri(Rep + "Repository"));
            g.Assert(repo, uri(Rep + "repositoryID"), g.CreateLiteralNode(config.getID()));
            if (config.getTitle() != null)
            {
                g.Assert(repo, uri(RDFS.LABEL.stringValue()), g.CreateLiteralNode(config.getTitle()));
            }
            g.Assert(repo, uri(Rep + "repositoryImpl"), impl);
            g.Assert(impl, uri(Rep + "repositoryType"), g.CreateLiteralNode("openrdf:SailRepository"));
            INode parent = impl;
            INode link = uri(SailRep + "sailImpl");
            foreach (string type in config.getSailTypes())
            {
                INode sail = g.CreateBlankNode();
                g.Assert(parent, link, sail);
                g.Assert(sail, uri(SailNs + "sailType"), g.CreateLiteralNode(type));
                parent = sail;
                link = uri(SailNs + "delegate");
            }
            java.util.Map parameters = config.getParameters();
            foreach (object key in parameters.keySet())
            {
                object value = parameters.get(key);
                if (value == null)
                {
                    continue;
                }
                INode o;
                if (value is bool)
                {
                    o = g.CreateLiteralNode(value.ToString().ToLowerInvariant(), new Uri(XsdNs + "boolean"));
                }
                else if (value is long || value is int)
                {
                    o = g.CreateLiteralNode(value.ToString(), new Uri(XsdNs + "long"));
                }
                else
                {
                    o = Stubs.Nodes.ToNode(g, value as Value) ?? g.CreateLiteralNode(value.ToString());
                }
                g.Assert(parent, uri(key.ToString()), o);
            }
            new CompressingTurtleWriter().Save(g, file);
        }

        private static RepositoryConfig ReadConfig(string file)
        {
            var g = new Graph();
            new TurtleParser().Load(g, file);
            Func<string, INode> uri = u => g.CreateUriNode(new Uri(u));
            Triple idTriple = g.GetTriplesWithPredicate(uri(Rep + "repositoryID")).First();
            INode repo = idTriple.Subject;
            string title = g.GetTriplesWithSubjectPredicate(repo, uri(RDFS.LABEL.stringValue())).Select(t => ((ILiteralNode)t.Object).Value).FirstOrDefault();
            INode typePredicate = uri(SailNs + "sailType");
            INode delegatePredicate = uri(SailNs + "delegate");
            INode implNode = g.GetTriplesWithSubjectPredicate(repo, uri(Rep + "repositoryImpl")).Select(t => t.Object).FirstOrDefault();
            INode sail = implNode == null ? null : g.GetTriplesWithSubjectPredicate(implNode, uri(SailRep + "sailImpl")).Select(t => t.Object).FirstOrDefault();
            var types = new List<string>();
            var parameters = new java.util.HashMap();
            while (sail != null)
            {
                types.AddRange(g.GetTriplesWithSubjectPredicate(sail, typePredicate).Select(t => ((ILiteralNode)t.Object).Value));
                INode next = g.GetTriplesWithSubjectPredicate(sail, delegatePredicate).Select(t => t.Object).FirstOrDefault();
                foreach (Triple t in g.GetTriplesWithSubject(sail).Where(t => !t.Predicate.Equals(typePredicate) && !t.Predicate.Equals(delegatePredicate)))
                {
                    parameters.put(Stubs.Nodes.ToValue(t.Predicate), ParameterValue(t.Object));
                }
                sail = next;
            }
            return new RepositoryConfig(((ILiteralNode)idTriple.Object).Value, title, parameters, types.ToArray());
        }

        private static object ParameterValue(INode node)
        {
            var literal = node as ILiteralNode;
            if (literal == null)
            {
                return Stubs.Nodes.ToValue(node);
            }
            string dt = literal.DataType == null ? "" : literal.DataType.OriginalString;
            if (dt == XsdNs + "boolean")
            {
                return bool.Parse(literal.Value);
            }
            if (dt == XsdNs + "long" || dt == XsdNs + "integer" || dt == XsdNs + "int")
            {
                return long.Parse(literal.Value);
            }
            return literal.Value;
        }
    }
}
