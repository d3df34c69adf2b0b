// Stands in for Sesame 2's org.openrdf.repository.http.HTTPRepository and its connection: a repository over the
// Sesame 2 HTTP protocol; queries use the SPARQL protocol at the repository URL, so a plain SPARQL endpoint works too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using org.openrdf.model;
using org.openrdf.query;
using org.openrdf.rio;
using Stubs;
using VDS.RDF;
using VDS.RDF.Query;

namespace org.openrdf.repository.http
{
    public class HTTPRepository : Repository
    {
        internal readonly string Url;
        internal readonly SesameHttpClient Client;

        /// <summary>The repository at url (e.g. http://host/openrdf-sesame/repositories/id); a malformed URL throws IllegalArgumentException.</summary>
        public HTTPRepository(string url) : this(url, new SesameHttpClient())
        {
        }

        /// <summary>A repository that talks through the given client (and so with its credentials).</summary>
        internal HTTPRepository(string url, SesameHttpClient client)
        {
            this.Url = SesameHttpClient.CheckUrl(url);
            this.Client = client;
        }

        public void setUsernameAndPassword(string username, string password)
        {
            this.Client.SetCredentials(username, password);
        }

        public void initialize()
        {
        }

        public RepositoryConnection getConnection()
        {
            return new HTTPRepositoryConnection(this);
        }

        public void shutDown()
        {
        }
    }

    /// <summary>
    /// A connection to an HTTPRepository. With autocommit off, changes are kept here and sent at commit
    /// (statement additions as one N-Quads upload); rollback drops them.
    /// </summary>
    internal class HTTPRepositoryConnection : ConnectionBase, RepositoryConnection
    {
        private const string QuadsAccept = "application/n-quads, application/x-trig;q=0.9, application/trix;q=0.8";
        private const string GraphAccept = "application/rdf+xml, text/turtle;q=0.9, application/n-triples;q=0.8, text/plain;q=0.7";

        private readonly HTTPRepository repository;
        private StringBuilder batch;
        private Action sendBatch;

        public HTTPRepositoryConnection(HTTPRepository repository)
        {
            this.repository = repository;
        }

        private SesameHttpClient Client
        {
            get { return this.repository.Client; }
        }

        private string Url(string part, IEnumerable<KeyValuePair<string, string>> parameters = null)
        {
            string query = parameters == null ? "" : SesameHttpClient.Form(parameters.ToArray());
            return this.repository.Url + part + (query.Length > 0 ? "?" + query : "");
        }

        /// <summary>The protocol's parameters of a statement pattern (null = any).</summary>
        private static List<KeyValuePair<string, string>> Pattern(Resource subj, URI pred, Value obj, Resource[] contexts)
        {
            var parameters = new List<KeyValuePair<string, string>>
            {
                SesameHttpClient.Pair("subj", SesameHttpClient.Term(subj)),
                SesameHttpClient.Pair("pred", SesameHttpClient.Term(pred)),
                SesameHttpClient.Pair("obj", SesameHttpClient.Term(obj)),
            };
            parameters.AddRange(SesameHttpClient.Contexts(contexts));
            return parameters;
        }

        protected override List<Statement> Match(Resource subj, URI pred, Value obj, bool includeInferred, Resource[] contexts)
        {
            List<KeyValuePair<string, string>> parameters = Pattern(subj, pred, obj, contexts);
            parameters.Add(SesameHttpClient.Pair("infer", includeInferred ? "true" : "false"));
            HttpAnswer answer = this.Client.Call("GET", this.Url("/statements", parameters), QuadsAccept);
            TripleStore store = new TripleStore();
            MimeTypeDefinition definition = MimeTypesHelper.GetDefinitions(answer.ContentType).FirstOrDefault(d => d.CanParseRdfDatasets || d.CanParseRdf);
            if (definition == null)
            {
                throw new RepositoryException("Unexpected statements format: " + answer.ContentType);
            }
            if (definition.CanParseRdfDatasets)
            {
                definition.GetRdfDatasetParser().Load(store, new StringReader(answer.Body));
            }
            else
            {
                Graph graph = new Graph();
                definition.GetRdfParser().Load(graph, new StringReader(answer.Body));
                store.Add(graph);
            }
            return store.Graphs.SelectMany(g => g.Triples.Select(t => Nodes.ToStatement(t, g.Name))).ToList();
        }

        protected override List<Resource> Contexts()
        {
            SparqlResultSet results = this.Client.Call("GET", this.Url("/contexts"), SesameHttpClient.ResultsAccept).Results();
            return results.Select(r => (Resource)Nodes.ToValue(r["contextID"])).ToList();
        }

        public long size(params Resource[] contexts)
        {
            return long.Parse(this.Client.Call("GET", this.Url("/size", SesameHttpClient.Contexts(contexts)), "text/plain").Body.Trim());
        }

        protected override List<Namespace> Namespaces()
        {
            SparqlResultSet results = this.Client.Call("GET", this.Url("/namespaces"), SesameHttpClient.ResultsAccept).Results();
            return results.Select(r => new Namespace(((ILiteralNode)r["prefix"]).Value, ((ILiteralNode)r["namespace"]).Value)).ToList();
        }

        protected override void DoSetNamespace(string prefix, string name)
        {
            this.Client.Call("PUT", this.Url("/namespaces/" + Uri.EscapeDataString(prefix)), null, "text/plain", name);
        }

        protected override void DoClearNamespaces()
        {
            this.Client.Call("DELETE", this.Url("/namespaces"), null);
        }

        public TupleQuery prepareTupleQuery(QueryLanguage ql, string query)
        {
            // The ql argument is ignored, so the request names no query language. Sesame's
            // HTTPRepositoryConnection sends the chosen language (the queryLn parameter) with each
            // query.
            return new SparqlTupleQuery(inferred => this.Evaluate(query, inferred, SesameHttpClient.ResultsAccept, answer => answer.Results()));
        }

        /// <summary>The prefixes of the answer go to the RDFHandler with its statements (taken at each evaluation).</summary>
        public GraphQuery prepareGraphQuery(QueryLanguage ql, string query)
        {
            NamespaceMapper prefixes = new NamespaceMapper(true);
            // As in prepareTupleQuery, ql is ignored here, whereas Sesame passes it on to the
            // server with the query.
            return new SparqlGraphQuery(inferred => this.Evaluate(query, inferred, GraphAccept, answer =>
            {
                Graph graph = new Graph(true);
                MimeTypesHelper.GetParser(answer.ContentType).Load(graph, new StringReader(answer.Body));
                prefixes.Clear();
                prefixes.Import(graph.NamespaceMap);
                return graph;
            }), prefixes);
        }

        /// <summary>
        /// Evaluates the query by the SPARQL protocol (query= and infer= POSTed to the repository URL) and reads the
        /// answer; HTTP 400 gives MalformedQueryException, other failures QueryEvaluationException.
        /// </summary>
        private object Evaluate(string query, bool includeInferred, string accept, Func<HttpAnswer, object> read)
        {
            string form = SesameHttpClient.Form(SesameHttpClient.Pair("query", query), SesameHttpClient.Pair("infer", includeInferred ? "true" : "false"));
            HttpAnswer answer = this.Client.Call("POST", this.repository.Url, accept, "application/x-www-form-urlencoded", form,
                m => new QueryEvaluationException(m), m => new MalformedQueryException(m));
            try
            {
                return read(answer);
            }
            catch (Exception e) when (e is RdfException || e is System.Xml.XmlException || e is FormatException)
            {
                throw new QueryEvaluationException("Unreadable query result: " + e.Message, e);
            }
        }

        public void add(java.io.File file, string baseURI, RDFFormat dataFormat, params Resource[] contexts)
        {
            string text;
            try
            {
                text = File.ReadAllText(file.getAbsolutePath());
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new java.io.IOException(e.Message, e);
            }
            this.Upload(text, baseURI, dataFormat, contexts);
        }

        public void add(java.net.URL url, string baseURI, RDFFormat dataFormat, params Resource[] contexts)
        {
            java.io.InputStream input = url.openStream();
            string text;
            try
            {
                text = new StreamReader(input.Stream, Encoding.UTF8).ReadToEnd();
            }
            catch (IOException e)
            {
                throw new java.io.IOException(e.Message, e);
            }
            finally
            {
                input.close();
            }
            this.Upload(text, baseURI, dataFormat, contexts);
        }

        public void add(java.io.Reader reader, string baseURI, RDFFormat dataFormat, params Resource[] contexts)
        {
            this.Upload(reader.TextReader.ReadToEnd(), baseURI, dataFormat, contexts);
        }

        /// <summary>Sends RDF text to the server, which parses it (a syntax error gives RDFParseException).</summary>
        private void Upload(string text, string baseURI, RDFFormat format, Resource[] contexts)
        {
            var parameters = new List<KeyValuePair<string, string>>(SesameHttpClient.Contexts(contexts));
            Uri baseUri;
            if (baseURI != null && Uri.TryCreate(baseURI, UriKind.Absolute, out baseUri) && !baseUri.IsFile)
            {
                parameters.Add(SesameHttpClient.Pair("baseURI", "<" + baseURI + ">"));
            }
            string url = this.Url("/statements", parameters);
            this.Execute(() => this.Client.Call("POST", url, null, format.getDefaultMIMEType(), text, badRequest: m => new RDFParseException(m)));
        }

        /// <summary>Adds to the last waiting upload of statements, if that is the last change, else to a new one.</summary>
        public void add(Statement st, params Resource[] contexts)
        {
            if (contexts.Length == 0)
            {
                contexts = new[] { st.getContext() };
            }
            bool upload = !this.IsLastPending(this.sendBatch);
            if (upload)
            {
                StringBuilder text = this.batch = new StringBuilder();
                this.sendBatch = () => this.Client.Call("POST", this.Url("/statements"), null, "application/n-quads", text.ToString());
            }
            foreach (Resource context in contexts)
            {
                this.batch.Append(SesameHttpClient.Quad(st.getSubject(), st.getPredicate(), st.getObject(), context));
            }
            if (upload)
            {
                this.Execute(this.sendBatch);
            }
        }

        protected override void DoRemove(Resource subject, URI predicate, Value obj, Resource[] contexts)
        {
            this.Client.Call("DELETE", this.Url("/statements", Pattern(subject, predicate, obj, contexts)), null);
        }
    }
}
