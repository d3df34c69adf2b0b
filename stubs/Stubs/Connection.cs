// Not a stand-in itself: the shared RepositoryConnection logic (Sesame's context rules, autocommit buffering,
// adding from files, export, SPARQL queries through dotNetRDF) behind the stand-ins' connections.
using System;
using System.Collections.Generic;
using System.Linq;
using org.openrdf.model;
using org.openrdf.query;
using org.openrdf.repository;
using org.openrdf.rio;
using VDS.RDF;
using VDS.RDF.Parsing;
using VDS.RDF.Query;

namespace Stubs
{
    /// <summary>
    /// What the stand-ins' connections (local stores and HTTP) share: reads through Match, Contexts and Namespaces,
    /// and changes that, with autocommit off, wait for commit (rollback drops them).
    /// </summary>
    internal abstract class ConnectionBase
    {
        private readonly List<Action> pending = new List<Action>();
        private bool autoCommit = true;

        protected abstract List<Statement> Match(Resource subj, URI pred, Value obj, bool includeInferred, Resource[] contexts);

        protected abstract List<Resource> Contexts();

        protected abstract void DoRemove(Resource subj, URI pred, Value obj, Resource[] contexts);

        protected abstract List<Namespace> Namespaces();

        protected abstract void DoSetNamespace(string prefix, string name);

        protected abstract void DoClearNamespaces();

        /// <summary>Called after a commit and at close (to persist).</summary>
        protected virtual void Persist()
        {
        }

        /// <summary>Runs the change now with autocommit, else keeps it for commit.</summary>
        protected void Execute(Action action)
        {
            if (this.autoCommit)
            {
                action();
            }
            else
            {
                this.pending.Add(action);
            }
        }

        protected bool IsLastPending(Action action)
        {
            return this.pending.Count > 0 && ReferenceEquals(this.pending[this.pending.Count - 1], action);
        }

        public RepositoryResult getStatements(Resource subj, URI pred, Value obj, bool includeInferred, params Resource[] contexts)
        {
            // A null contexts array is read here as "all contexts", like an empty array. Sesame
            // instead rejects a null array with an IllegalArgumentException.
            return new RepositoryResult(this.Match(subj, pred, obj, includeInferred, contexts ?? new Resource[0]));
        }

        public RepositoryResult getContextIDs()
        {
            return new RepositoryResult(this.Contexts());
        }

        public RepositoryResult getNamespaces()
        {
            return new RepositoryResult(this.Namespaces());
        }

        public void setNamespace(string prefix, string name)
        {
            this.Execute(() => this.DoSetNamespace(prefix, name));
        }

        public void clearNamespaces()
        {
            this.Execute(this.DoClearNamespaces);
        }

        public void remove(Resource subject, URI predicate, Value obj, params Resource[] contexts)
        {
            contexts = contexts ?? new Resource[0];
            this.Execute(() => this.DoRemove(subject, predicate, obj, contexts));
        }

        public void remove(Statement st, params Resource[] contexts)
        {
            if ((contexts == null || contexts.Length == 0) && st.getContext() != null)
            {
                contexts = new[] { st.getContext() };
            }
            this.remove(st.getSubject(), st.getPredicate(), st.getObject(), contexts);
        }

        public void clear(params Resource[] contexts)
        {
            contexts = contexts ?? new Resource[0];
            this.Execute(() => this.DoRemove(null, null, null, contexts));
        }

        public void export(RDFHandler handler, params Resource[] contexts)
        {
            List<Statement> statements = this.Match(null, null, null, true, contexts ?? new Resource[0]);
            List<Namespace> namespaces = this.Namespaces();
            handler.startRDF();
            foreach (Namespace ns in namespaces)
            {
                handler.handleNamespace(ns.getPrefix(), ns.getName());
            }
            foreach (Statement st in statements)
            {
                handler.handleStatement(st);
            }
            handler.endRDF();
        }

        public void setAutoCommit(bool autoCommit)
        {
            if (autoCommit && !this.autoCommit)
            {
                this.commit();
            }
            this.autoCommit = autoCommit;
        }

        public bool isAutoCommit()
        {
            return this.autoCommit;
        }

        public void commit()
        {
            var actions = this.pending.ToList();
            this.pending.Clear();
            foreach (Action action in actions)
            {
                action();
            }
            this.Persist();
        }

        public void rollback()
        {
            this.pending.Clear();
        }

        public void close()
        {
            this.pending.Clear();
            this.Persist();
        }
    }

    /// <summary>The connection of the local stand-in stores: adds from files and SPARQL queries through dotNetRDF.</summary>
    internal abstract class StoreConnection : ConnectionBase, RepositoryConnection
    {
        /// <summary>Adds statements, each into its own context (null = default graph).</summary>
        protected abstract void DoAdd(List<Statement> statements);

        /// <summary>Evaluates a parsed query: SparqlResultSet or IGraph.</summary>
        protected abstract object Evaluate(SparqlQuery query, bool includeInferred);

        public long size(params Resource[] contexts)
        {
            return this.Match(null, null, null, false, contexts ?? new Resource[0]).Count;
        }

        private static SparqlQuery ParseQuery(QueryLanguage ql, string query)
        {
            // This stub accepts only SPARQL and throws IllegalArgumentException for any other
            // language. Sesame's own repositories also parse SeRQL.
            if (ql != QueryLanguage.SPARQL)
            {
                throw new java.lang.IllegalArgumentException("Unsupported query language " + ql);
            }
            try
            {
                return new SparqlQueryParser().ParseFromString(query);
            }
            catch (RdfException e)
            {
                throw new MalformedQueryException(e.Message, e);
            }
        }

        public TupleQuery prepareTupleQuery(QueryLanguage ql, string query)
        {
            SparqlQuery q = ParseQuery(ql, query);
            return new SparqlTupleQuery(inferred => this.Evaluate(q, inferred));
        }

        public GraphQuery prepareGraphQuery(QueryLanguage ql, string query)
        {
            SparqlQuery q = ParseQuery(ql, query);
            return new SparqlGraphQuery(inferred => this.Evaluate(q, inferred), q.NamespaceMap);
        }

        public void add(java.io.File file, string baseURI, RDFFormat dataFormat, params Resource[] contexts)
        {
            using (var reader = new System.IO.StreamReader(file.Open(System.IO.File.OpenRead), System.Text.Encoding.UTF8, true))
            {
                this.AddFrom(reader, baseURI ?? new Uri(file.getAbsolutePath()).AbsoluteUri, dataFormat ?? RDFFormat.forFileName(file.getName()), contexts);
            }
        }

        public void add(java.net.URL url, string baseURI, RDFFormat dataFormat, params Resource[] contexts)
        {
            java.io.InputStream input = url.openStream();
            try
            {
                this.AddFrom(new System.IO.StreamReader(input.Stream, System.Text.Encoding.UTF8, true), baseURI ?? url.ToString(), dataFormat ?? RDFFormat.forFileName(url.ToString()), contexts);
            }
            finally
            {
                input.close();
            }
        }

        public void add(java.io.Reader reader, string baseURI, RDFFormat dataFormat, params Resource[] contexts)
        {
            this.AddFrom(reader.TextReader, baseURI, dataFormat, contexts);
        }

        private void AddFrom(System.IO.TextReader reader, string baseURI, RDFFormat format, Resource[] contexts)
        {
            if (format == null)
            {
                throw new RDFParseException("Unsupported RDF format");
            }
            var collector = new Collector();
            RioHelper.Parse(format, reader, baseURI, collector);
            var statements = WithContexts(collector.Statements, contexts);
            var known = new HashSet<string>(this.Namespaces().Select(n => n.getPrefix()));
            this.Execute(() =>
            {
                this.DoAdd(statements);
                foreach (var ns in collector.Namespaces.Where(n => !known.Contains(n.getPrefix())))
                {
                    this.DoSetNamespace(ns.getPrefix(), ns.getName());
                }
            });
        }

        private static List<Statement> WithContexts(IEnumerable<Statement> statements, Resource[] contexts)
        {
            if (contexts == null || contexts.Length == 0)
            {
                return statements.ToList();
            }
            var factory = new ValueFactory();
            return statements.SelectMany(st => contexts.Select(c => factory.createStatement(st.getSubject(), st.getPredicate(), st.getObject(), c))).ToList();
        }

        public void add(Statement st, params Resource[] contexts)
        {
            var statements = WithContexts(new[] { st }, contexts);
            this.Execute(() => this.DoAdd(statements));
        }

        /// <summary>Collects what a parser reports.</summary>
        private class Collector : RDFHandler
        {
            public readonly List<Statement> Statements = new List<Statement>();
            public readonly List<Namespace> Namespaces = new List<Namespace>();

            public void startRDF() { }

            public void endRDF() { }

            public void handleNamespace(string prefix, string uri) { this.Namespaces.Add(new Namespace(prefix, uri)); }

            public void handleStatement(Statement st) { this.Statements.Add(st); }

            public void handleComment(string comment) { }
        }
    }

    internal abstract class SparqlQueryBase : org.openrdf.query.Query
    {
        private readonly Func<bool, object> evaluator;
        private bool includeInferred = true;

        protected SparqlQueryBase(Func<bool, object> evaluator)
        {
            this.evaluator = evaluator;
        }

        public void setIncludeInferred(bool includeInferred)
        {
            this.includeInferred = includeInferred;
        }

        protected object Run()
        {
            try
            {
                return this.evaluator(this.includeInferred);
            }
            catch (Exception e) when (e is RdfQueryException || e is VDS.RDF.Storage.RdfStorageException)
            {
                throw new QueryEvaluationException(e.Message, e);
            }
        }
    }

    internal class SparqlTupleQuery : SparqlQueryBase, TupleQuery
    {
        public SparqlTupleQuery(Func<bool, object> evaluator) : base(evaluator) { }

        public TupleQueryResult evaluate()
        {
            var builder = new org.openrdf.query.impl.TupleQueryResultBuilder();
            this.evaluate(builder);
            return builder.getQueryResult();
        }

        public void evaluate(TupleQueryResultHandler handler)
        {
            var results = this.Run() as SparqlResultSet;
            if (results == null || results.ResultsType == SparqlResultsType.Boolean)
            {
                throw new QueryEvaluationException("Not a tuple query (SELECT)");
            }
            ToHandler(results, handler);
        }

        internal static void ToHandler(SparqlResultSet results, TupleQueryResultHandler handler)
        {
            var names = results.Variables.ToList();
            handler.startQueryResult(new java.util.ArrayList(names));
            foreach (ISparqlResult r in results)
            {
                var values = new Dictionary<string, Value>();
                foreach (string name in names)
                {
                    INode n;
                    if (r.TryGetValue(name, out n) && n != null)
                    {
                        values[name] = Nodes.ToValue(n);
                    }
                }
                handler.handleSolution(new BindingSet(values));
            }
            handler.endQueryResult();
        }
    }

    internal class SparqlGraphQuery : SparqlQueryBase, GraphQuery
    {
        private readonly INamespaceMapper namespaces;

        public SparqlGraphQuery(Func<bool, object> evaluator, INamespaceMapper namespaces) : base(evaluator)
        {
            this.namespaces = namespaces;
        }

        private IGraph RunGraph()
        {
            var g = this.Run() as IGraph;
            if (g == null)
            {
                throw new QueryEvaluationException("Not a graph query (CONSTRUCT or DESCRIBE)");
            }
            return g;
        }

        public GraphQueryResult evaluate()
        {
            return new GraphQueryResult(this.RunGraph().Triples.Select(t => Nodes.ToStatement(t, null)).ToList());
        }

        public void evaluate(RDFHandler handler)
        {
            IGraph g = this.RunGraph();
            handler.startRDF();
            if (this.namespaces != null)
            {
                foreach (string prefix in this.namespaces.Prefixes)
                {
                    handler.handleNamespace(prefix, this.namespaces.GetNamespaceUri(prefix).OriginalString);
                }
            }
            foreach (Triple t in g.Triples)
            {
                handler.handleStatement(Nodes.ToStatement(t, null));
            }
            handler.endRDF();
        }
    }
}
