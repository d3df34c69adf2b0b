// Stands in for Sesame 2's query API: org.openrdf.query (queries, results, exceptions), org.openrdf.query.impl
// (TupleQueryResultBuilder) and org.openrdf.query.resultio (result formats and writers, written by dotNetRDF).
using System;
using System.Collections.Generic;
using System.Linq;
using org.openrdf.model;
using org.openrdf.rio;
using VDS.RDF.Query;

namespace org.openrdf.query
{
    public class MalformedQueryException : OpenRDFException
    {
        public MalformedQueryException(string message) : base(message) { }

        public MalformedQueryException(string message, Exception cause) : base(message, cause) { }
    }

    public class QueryEvaluationException : OpenRDFException
    {
        public QueryEvaluationException(string message) : base(message) { }

        public QueryEvaluationException(string message, Exception cause) : base(message, cause) { }
    }

    public sealed class QueryLanguage
    {
        /// <summary>
        /// Only SPARQL exists here, while Sesame's QueryLanguage also offers SERQL and SERQO.
        /// </summary>
        public static readonly QueryLanguage SPARQL = new QueryLanguage("SPARQL");

        private readonly string name;

        private QueryLanguage(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return this.name;
        }
    }

    /// <summary>
    /// Sesame's Query also has setBinding and setDataset. Here setIncludeInferred is the only
    /// setting, so a query cannot be given preset bindings or a dataset.
    /// </summary>
    public interface Query
    {
        /// <summary>Whether inferred statements are used (default true).</summary>
        void setIncludeInferred(bool includeInferred);
    }

    public interface TupleQuery : Query
    {
        TupleQueryResult evaluate();

        void evaluate(TupleQueryResultHandler handler);
    }

    public interface GraphQuery : Query
    {
        GraphQueryResult evaluate();

        void evaluate(RDFHandler handler);
    }

    /// <summary>One query solution: variable name to value (unbound variables are absent).</summary>
    public class BindingSet
    {
        /// <summary>
        /// Sesame's BindingSet is an interface with getBindingNames, hasBinding, getBinding, size
        /// and iteration over its bindings, but this class answers only getValue and ToString.
        /// </summary>
        private readonly IDictionary<string, Value> values;

        public BindingSet(IDictionary<string, Value> values)
        {
            this.values = values;
        }

        /// <summary>The value bound to the name, or null.</summary>
        public Value getValue(string bindingName)
        {
            Value value;
            return this.values.TryGetValue(bindingName, out value) ? value : null;
        }

        public override string ToString()
        {
            return "[" + string.Join(";", this.values.Select(kv => kv.Key + "=" + kv.Value)) + "]";
        }
    }

    public interface TupleQueryResultHandler
    {
        /// <summary>Starts a result; the list holds the binding names (strings).</summary>
        void startQueryResult(java.util.List bindingNames);

        void handleSolution(BindingSet bindingSet);

        void endQueryResult();
    }

    /// <summary>An iteration over query solutions (yields BindingSet).</summary>
    public class TupleQueryResult
    {
        private readonly java.util.List bindingNames;
        private readonly java.util.Iterator solutions;

        public TupleQueryResult(java.util.List bindingNames, IEnumerable<BindingSet> solutions)
        {
            this.bindingNames = bindingNames;
            this.solutions = new java.util.ArrayList(solutions).iterator();
        }

        /// <summary>The binding names (strings), in order.</summary>
        public java.util.List getBindingNames()
        {
            return this.bindingNames;
        }

        public bool hasNext()
        {
            return this.solutions.hasNext();
        }

        public object next()
        {
            return this.solutions.next();
        }

        public void close()
        {
        }
    }

    /// <summary>An iteration over the statements of a graph query result (yields Statement).</summary>
    public class GraphQueryResult
    {
        /// <summary>
        /// Sesame's GraphQueryResult also offers getNamespaces, while this one yields only the
        /// statements.
        /// </summary>
        private readonly java.util.Iterator statements;

        public GraphQueryResult(IEnumerable<Statement> statements)
        {
            this.statements = new java.util.ArrayList(statements).iterator();
        }

        public bool hasNext()
        {
            return this.statements.hasNext();
        }

        public object next()
        {
            return this.statements.next();
        }

        public void close()
        {
        }
    }
}

namespace org.openrdf.query.impl
{
    /// <summary>Collects solutions into a TupleQueryResult.</summary>
    public class TupleQueryResultBuilder : TupleQueryResultHandler
    {
        private java.util.List bindingNames = new java.util.ArrayList();
        private readonly List<BindingSet> solutions = new List<BindingSet>();

        public void startQueryResult(java.util.List bindingNames)
        {
            this.bindingNames = bindingNames;
        }

        public void handleSolution(BindingSet bindingSet)
        {
            this.solutions.Add(bindingSet);
        }

        public void endQueryResult()
        {
        }

        public TupleQueryResult getQueryResult()
        {
            return new TupleQueryResult(this.bindingNames, this.solutions);
        }
    }
}

namespace org.openrdf.query.resultio
{
    using info.aduna.lang;
    using VDS.RDF;
    using VDS.RDF.Writing;

    /// <summary>The tuple result formats dotNetRDF writes.</summary>
    public class TupleQueryResultFormat : FileFormat
    {
        /// <summary>
        /// Sesame also has a binary tuple result format, which is absent here, so valueOf gives
        /// null for its name.
        /// </summary>
        public static readonly TupleQueryResultFormat SPARQL = new TupleQueryResultFormat("SPARQL/XML", "application/sparql-results+xml", "srx", "xml");
        public static readonly TupleQueryResultFormat JSON = new TupleQueryResultFormat("SPARQL/JSON", "application/sparql-results+json", "srj", "json");
        public static readonly TupleQueryResultFormat TSV = new TupleQueryResultFormat("TSV", "text/tab-separated-values", "tsv");

        private TupleQueryResultFormat(string name, string mimeType, params string[] extensions) : base(name, mimeType, extensions) { }

        public static java.util.Collection values()
        {
            return new java.util.ArrayList(new object[] { SPARQL, JSON, TSV });
        }

        public static TupleQueryResultFormat valueOf(string name)
        {
            return values().Cast<TupleQueryResultFormat>().FirstOrDefault(f => string.Equals(f.getName(), name, StringComparison.OrdinalIgnoreCase));
        }

        internal ISparqlResultsWriter CreateWriter()
        {
            if (this == JSON)
            {
                return new SparqlJsonWriter();
            }
            if (this == TSV)
            {
                return new SparqlTsvWriter();
            }
            return new SparqlXmlWriter();
        }
    }

    public interface TupleQueryResultWriter : TupleQueryResultHandler
    {
    }

    public static class QueryResultIO
    {
        public static TupleQueryResultWriter createWriter(TupleQueryResultFormat format, java.io.OutputStream output)
        {
            return new BufferedResultWriter(format, output);
        }

        /// <summary>Buffers the solutions and writes them through dotNetRDF at endQueryResult.</summary>
        private class BufferedResultWriter : TupleQueryResultWriter
        {
            private readonly TupleQueryResultFormat format;
            private readonly java.io.OutputStream output;
            private readonly List<BindingSet> solutions = new List<BindingSet>();
            private List<string> names = new List<string>();

            public BufferedResultWriter(TupleQueryResultFormat format, java.io.OutputStream output)
            {
                this.format = format;
                this.output = output;
            }

            public void startQueryResult(java.util.List bindingNames)
            {
                this.names = bindingNames.Cast<string>().ToList();
            }

            public void handleSolution(BindingSet bindingSet)
            {
                this.solutions.Add(bindingSet);
            }

            /// <summary>
            /// Nothing reaches the output until this call, so a writer that is given solutions but
            /// never ended writes nothing. Sesame's writers write the result header at
            /// startQueryResult and each solution as it is handled.
            /// </summary>
            public void endQueryResult()
            {
                var factory = new NodeFactory();
                var results = new List<ISparqlResult>();
                foreach (BindingSet bs in this.solutions)
                {
                    results.Add(new SparqlResult(this.names.Select(name => new KeyValuePair<string, INode>(name, Stubs.Nodes.ToNode(factory, bs.getValue(name))))));
                }
                var resultSet = new SparqlResultSet(results);
                var writer = new System.IO.StreamWriter(this.output.Stream, new System.Text.UTF8Encoding(false));
                this.format.CreateWriter().Save(resultSet, writer);
            }
        }
    }
}
