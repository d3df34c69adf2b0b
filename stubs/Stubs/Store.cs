// Not a stand-in itself: the one in-memory store (a dotNetRDF TripleStore plus namespaces) behind the stand-in
// MemoryStore, NativeStore, OWLIM, Virtuoso and AllegroGraph stores, with its persistence (N-Quads + a namespaces
// file) and RDFS entailment; and the table of stores that the server stand-ins hold in this process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using org.openrdf.model;
using org.openrdf.model.vocabulary;
using VDS.RDF;
using VDS.RDF.Parsing;
using VDS.RDF.Query;
using VDS.RDF.Query.Datasets;
using VDS.RDF.Writing;

namespace Stubs
{
    internal class RdfStore
    {
        private const string DataFileName = "data.nq";
        private const string NamespacesFileName = "namespaces.txt";

        private TripleStore store = new TripleStore();
        private readonly List<Namespace> namespaces = new List<Namespace>();
        private readonly string dataDir;
        private readonly string markerFile;
        private int version;
        private int inferredVersion = -1;
        private TripleStore inferredStore;
        private List<Triple> inferred;
        private bool dirty;

        /// <summary>A store kept in memory, or persisted in dataDir when that is not null.</summary>
        public RdfStore(string dataDir, string markerFile)
        {
            this.dataDir = dataDir;
            this.markerFile = markerFile;
        }

        public void Load()
        {
            lock (this)
            {
                this.store = new TripleStore();
                this.namespaces.Clear();
                this.version++;
                this.dirty = false;
                if (this.dataDir == null)
                {
                    return;
                }
                Directory.CreateDirectory(this.dataDir);
                if (this.markerFile != null)
                {
                    File.WriteAllText(Path.Combine(this.dataDir, this.markerFile), "stand-in store version 1\n");
                }
                string data = Path.Combine(this.dataDir, DataFileName);
                if (File.Exists(data))
                {
                    new NQuadsParser(NQuadsSyntax.Rdf11).Load(this.store, data);
                }
                string ns = Path.Combine(this.dataDir, NamespacesFileName);
                if (File.Exists(ns))
                {
                    foreach (string line in File.ReadAllLines(ns))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab >= 0)
                        {
                            this.namespaces.Add(new Namespace(line.Substring(0, tab), line.Substring(tab + 1)));
                        }
                    }
                }
            }
        }

        /// <summary>Writes the data to the data folder (if any and if changed).</summary>
        public void Save()
        {
            lock (this)
            {
                if (this.dataDir == null || !this.dirty)
                {
                    return;
                }
                Directory.CreateDirectory(this.dataDir);
                string data = Path.Combine(this.dataDir, DataFileName);
                // Both persisted store kinds write the same two plain-text files, data.nq in
                // N-Quads and namespaces.txt. Sesame's NativeStore instead keeps its own binary
                // triple-index files, and a persisted Sesame MemoryStore writes its own binary
                // data file, so folders made by either library cannot be read here.
                new NQuadsWriter(NQuadsSyntax.Rdf11).Save(this.store, data + ".tmp");
                File.Copy(data + ".tmp", data, true);
                File.Delete(data + ".tmp");
                File.WriteAllLines(Path.Combine(this.dataDir, NamespacesFileName), this.namespaces.Select(n => n.getPrefix() + "\t" + n.getName()));
                this.dirty = false;
            }
        }

        private void Changed()
        {
            this.version++;
            this.dirty = true;
        }

        private IEnumerable<IGraph> Graphs(Resource[] contexts)
        {
            if (contexts == null || contexts.Length == 0)
            {
                return this.store.Graphs.ToList();
            }
            var list = new List<IGraph>();
            foreach (Resource c in contexts.Distinct())
            {
                IRefNode name = Nodes.ToGraphName(c);
                if (this.store.HasGraph(name))
                {
                    list.Add(this.store[name]);
                }
            }
            return list;
        }

        private static IEnumerable<Triple> Match(IEnumerable<Triple> triples, INode s, INode p, INode o)
        {
            return triples.Where(t => (s == null || t.Subject.Equals(s)) && (p == null || t.Predicate.Equals(p)) && (o == null || t.Object.Equals(o)));
        }

        /// <summary>The graph's triples that match the pattern (null = wildcard), looked up by its most selective node.</summary>
        internal static List<Triple> Match(IGraph g, INode s, INode p, INode o)
        {
            IEnumerable<Triple> candidates = s != null ? g.GetTriplesWithSubject(s) : o != null ? g.GetTriplesWithObject(o) : p != null ? g.GetTriplesWithPredicate(p) : g.Triples;
            return Match(candidates, s, p, o).ToList();
        }

        /// <summary>Matching statements (null = wildcard); inferred ones (in the default graph) when asked.</summary>
        public List<Statement> Match(Resource subj, URI pred, Value obj, bool includeInferred, Resource[] contexts)
        {
            lock (this)
            {
                INode s = Nodes.ToNode(subj), p = Nodes.ToNode(pred), o = Nodes.ToNode(obj);
                var result = new List<Statement>();
                foreach (IGraph g in this.Graphs(contexts))
                {
                    foreach (Triple t in Match(g, s, p, o))
                    {
                        result.Add(Nodes.ToStatement(t, g.Name));
                    }
                }
                if (includeInferred && this.Inferencing && (contexts == null || contexts.Length == 0 || contexts.Contains(null)))
                {
                    this.Infer();
                    foreach (Triple t in Match(this.inferred, s, p, o))
                    {
                        result.Add(Nodes.ToStatement(t, null));
                    }
                }
                return result;
            }
        }

        public List<Resource> ContextIDs()
        {
            lock (this)
            {
                return this.store.Graphs.Where(g => g.Name != null && !g.IsEmpty).Select(g => Nodes.ToContext(g.Name)).ToList();
            }
        }

        public void Add(IEnumerable<Statement> statements)
        {
            lock (this)
            {
                foreach (Statement st in statements)
                {
                    IRefNode name = Nodes.ToGraphName(st.getContext());
                    if (!this.store.HasGraph(name))
                    {
                        this.store.Add(new Graph(name));
                    }
                    this.store[name].Assert(Nodes.ToTriple(st));
                }
                this.Changed();
            }
        }

        public void Remove(Resource subj, URI pred, Value obj, Resource[] contexts)
        {
            lock (this)
            {
                INode s = Nodes.ToNode(subj), p = Nodes.ToNode(pred), o = Nodes.ToNode(obj);
                foreach (IGraph g in this.Graphs(contexts))
                {
                    g.Retract(Match(g, s, p, o));
                }
                this.Changed();
            }
        }

        public List<Namespace> Namespaces()
        {
            lock (this)
            {
                return this.namespaces.ToList();
            }
        }

        /// <summary>Sets (or, with a null name, removes) a namespace.</summary>
        public void SetNamespace(string prefix, string name)
        {
            lock (this)
            {
                this.namespaces.RemoveAll(n => n.getPrefix() == prefix);
                if (name != null)
                {
                    this.namespaces.Add(new Namespace(prefix, name));
                }
                this.dirty = true;
            }
        }

        public void ClearNamespaces()
        {
            lock (this)
            {
                this.namespaces.Clear();
                this.dirty = true;
            }
        }

        /// <summary>Runs a SPARQL query over the store (default graph = union of all graphs): SparqlResultSet or IGraph.</summary>
        public object Query(SparqlQuery query, bool includeInferred)
        {
            lock (this)
            {
                ITripleStore target = this.store;
                if (includeInferred && this.Inferencing)
                {
                    this.Infer();
                    target = this.inferredStore;
                }
                var dataset = new InMemoryDataset((IInMemoryQueryableStore)target, true, false);
                return new LeviathanQueryProcessor(dataset).ProcessQuery(query);
            }
        }

        /// <summary>Whether RDFS entailment applies (set by the inferencer sails).</summary>
        public bool Inferencing { get; set; }

        /// <summary>Brings up to date the RDFS-entailed statements not stated explicitly, and the store with them in its default graph.</summary>
        private void Infer()
        {
            if (this.inferredVersion == this.version)
            {
                return;
            }
            // Inferred statements are never stored. After any change they are recomputed in full
            // from every explicit triple, on the first read or query that includes inferred
            // statements, and they stay in memory only. Sesame's ForwardChainingRDFSInferencer
            // instead adds inferred statements to the store itself as data is committed.
            this.inferred = Rdfs.Entail(new HashSet<Triple>(this.store.Graphs.SelectMany(g => g.Triples)));
            this.inferredStore = new TripleStore();
            foreach (IGraph g in this.store.Graphs)
            {
                var copy = new Graph(g.Name);
                copy.Assert(g.Triples);
                if (g.Name == null)
                {
                    copy.Assert(this.inferred);
                }
                this.inferredStore.Add(copy, true);
            }
            if (!this.inferredStore.HasGraph((IRefNode)null))
            {
                var g = new Graph();
                g.Assert(this.inferred);
                this.inferredStore.Add(g, true);
            }
            this.inferredVersion = this.version;
        }
    }

    /// <summary>RDFS entailment by forward chaining (rules rdfs2, 3, 5, 7, 9 and 11) over dotNetRDF triples.</summary>
    internal static class Rdfs
    {
        /// <summary>
        /// Only these six rules run, with no RDFS axiomatic triples and none of the rules rdfs1,
        /// rdfs4a/4b, rdfs6, rdfs8, rdfs10, rdfs12 or rdfs13. Unlike Sesame's
        /// ForwardChainingRDFSInferencer, nothing is typed rdfs:Resource or rdf:Property here, and
        /// no subclass or subproperty is made reflexive.
        /// </summary>
        public static List<Triple> Entail(HashSet<Triple> explicitTriples)
        {
            var f = new NodeFactory();
            INode type = f.CreateUriNode(new Uri(RDF.NAMESPACE + "type"));
            INode subClassOf = f.CreateUriNode(new Uri(RDFS.NAMESPACE + "subClassOf"));
            INode subPropertyOf = f.CreateUriNode(new Uri(RDFS.NAMESPACE + "subPropertyOf"));
            INode domain = f.CreateUriNode(new Uri(RDFS.NAMESPACE + "domain"));
            INode range = f.CreateUriNode(new Uri(RDFS.NAMESPACE + "range"));
            var all = new HashSet<Triple>(explicitTriples);
            bool changed = true;
            while (changed)
            {
                var byPredicate = all.ToLookup(t => t.Predicate);
                var add = new List<Triple>();
                foreach (Triple a in byPredicate[subClassOf])
                {
                    add.AddRange(byPredicate[subClassOf].Where(b => b.Subject.Equals(a.Object)).Select(b => new Triple(a.Subject, subClassOf, b.Object)));
                    add.AddRange(byPredicate[type].Where(t => t.Object.Equals(a.Subject)).Select(t => new Triple(t.Subject, type, a.Object)));
                }
                foreach (Triple a in byPredicate[subPropertyOf])
                {
                    add.AddRange(byPredicate[subPropertyOf].Where(b => b.Subject.Equals(a.Object)).Select(b => new Triple(a.Subject, subPropertyOf, b.Object)));
                    add.AddRange(byPredicate[a.Subject].Select(t => new Triple(t.Subject, a.Object, t.Object)));
                }
                foreach (Triple a in byPredicate[domain])
                {
                    add.AddRange(byPredicate[a.Subject].Select(t => new Triple(t.Subject, type, a.Object)));
                }
                foreach (Triple a in byPredicate[range])
                {
                    add.AddRange(byPredicate[a.Subject].Where(t => t.Object.NodeType != NodeType.Literal).Select(t => new Triple(t.Object, type, a.Object)));
                }
                changed = false;
                foreach (Triple t in add)
                {
                    if (t.Predicate.NodeType == NodeType.Uri && all.Add(t))
                    {
                        changed = true;
                    }
                }
            }
            all.ExceptWith(explicitTriples);
            return all.ToList();
        }
    }

    /// <summary>The stores that the server stand-ins (Virtuoso, AllegroGraph) hold in this process by name.</summary>
    internal static class InProcess
    {
        /// <summary>The store under the key, made by create when there is none.</summary>
        public static T Get<T>(Dictionary<string, T> stores, string key, Func<T> create)
        {
            lock (stores)
            {
                T store;
                if (!stores.TryGetValue(key, out store))
                {
                    store = create();
                    stores[key] = store;
                }
                return store;
            }
        }
    }
}
