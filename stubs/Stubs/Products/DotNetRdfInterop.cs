// Stands in for dotNetRDF's old Sesame interop library (VDS.RDF.Interop.Sesame): DotNetRdfGenericRepository, a
// Sesame repository over any dotNetRDF IStorageProvider, and SesameConverter's IsVirtuosoHackEnabled switch.
using System;
using System.Collections.Generic;
using System.Linq;
using org.openrdf.model;
using org.openrdf.repository;
using VDS.RDF.Storage;

namespace VDS.RDF.Interop.Sesame
{
    public static class SesameConverter
    {
        /// <summary>Kept for the callers; it changes nothing here.</summary>
        public static bool IsVirtuosoHackEnabled { get; set; }
    }

    /// <summary>A Sesame repository over a dotNetRDF store (query, add, remove, contexts; no namespaces).</summary>
    public class DotNetRdfGenericRepository : Repository
    {
        private readonly IStorageProvider manager;

        public DotNetRdfGenericRepository(IStorageProvider manager)
        {
            this.manager = manager;
        }

        public void initialize()
        {
        }

        public RepositoryConnection getConnection()
        {
            return new GenericConnection(this.manager);
        }

        public void shutDown()
        {
        }

        private class GenericConnection : Stubs.StoreConnection
        {
            private readonly IStorageProvider manager;

            public GenericConnection(IStorageProvider manager)
            {
                this.manager = manager;
            }

            private static Uri GraphUri(Resource context)
            {
                if (context != null && !(context is URI))
                {
                    throw new RepositoryException("Blank node contexts are not supported by " + typeof(DotNetRdfGenericRepository).Name);
                }
                return context == null ? null : new Uri(context.stringValue());
            }

            private List<Resource> AllGraphs()
            {
                var list = new List<Resource> { null };
                var factory = new ValueFactory();
                list.AddRange(this.manager.ListGraphNames().Where(n => !string.IsNullOrEmpty(n)).Select(n => (Resource)factory.createURI(n)));
                return list.Distinct().ToList();
            }

            private IGraph Load(Resource context)
            {
                var g = new Graph();
                this.manager.LoadGraph(g, GraphUri(context));
                return g;
            }

            private IEnumerable<KeyValuePair<Resource, IGraph>> Graphs(Resource[] contexts)
            {
                var targets = contexts == null || contexts.Length == 0 ? this.AllGraphs() : contexts.Distinct().ToList();
                return targets.Select(c => new KeyValuePair<Resource, IGraph>(c, this.Load(c)));
            }

            private static List<Triple> Match(IGraph g, Resource subj, URI pred, Value obj)
            {
                return Stubs.RdfStore.Match(g, Stubs.Nodes.ToNode(subj), Stubs.Nodes.ToNode(pred), Stubs.Nodes.ToNode(obj));
            }

            protected override List<Statement> Match(Resource subj, URI pred, Value obj, bool includeInferred, Resource[] contexts)
            {
                var result = new List<Statement>();
                foreach (var graph in this.Graphs(contexts))
                {
                    IRefNode name = Stubs.Nodes.ToGraphName(graph.Key);
                    result.AddRange(Match(graph.Value, subj, pred, obj).Select(t => Stubs.Nodes.ToStatement(t, name)));
                }
                return result;
            }

            protected override List<Resource> Contexts()
            {
                return this.AllGraphs().Where(c => c != null && !this.Load(c).IsEmpty).ToList();
            }

            protected override void DoAdd(List<Statement> statements)
            {
                foreach (var group in statements.GroupBy(st => st.getContext()))
                {
                    this.manager.UpdateGraph(GraphUri(group.Key), group.Select(Stubs.Nodes.ToTriple).ToList(), null);
                }
            }

            protected override void DoRemove(Resource subj, URI pred, Value obj, Resource[] contexts)
            {
                foreach (var graph in this.Graphs(contexts))
                {
                    var removals = Match(graph.Value, subj, pred, obj);
                    if (removals.Count > 0)
                    {
                        this.manager.UpdateGraph(GraphUri(graph.Key), null, removals);
                    }
                }
            }

            protected override List<Namespace> Namespaces()
            {
                return new List<Namespace>();
            }

            protected override void DoSetNamespace(string prefix, string name)
            {
            }

            protected override void DoClearNamespaces()
            {
            }

            protected override object Evaluate(VDS.RDF.Query.SparqlQuery query, bool includeInferred)
            {
                var queryable = this.manager as IQueryableStorage;
                if (queryable == null)
                {
                    throw new org.openrdf.query.QueryEvaluationException("The store does not answer queries");
                }
                return queryable.Query(query.ToString());
            }
        }
    }
}
