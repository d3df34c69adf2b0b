// Not a stand-in itself: the HTTP calls of the Sesame 2 HTTP protocol client stand-ins (HTTPRepository,
// RemoteRepositoryManager) — Basic auth, form encoding, SPARQL results parsing and the exception shapes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using org.openrdf.model;
using org.openrdf.repository;
using VDS.RDF;
using VDS.RDF.Query;

namespace Stubs
{
    /// <summary>An HTTP answer: status, content type (without parameters) and text.</summary>
    internal class HttpAnswer
    {
        public int Status;
        public string ContentType;
        public string Body;

        /// <summary>The body as SPARQL results (XML, JSON, … by content type).</summary>
        public SparqlResultSet Results()
        {
            SparqlResultSet results = new SparqlResultSet();
            MimeTypesHelper.GetSparqlParser(this.ContentType).Load(results, new StringReader(this.Body));
            return results;
        }
    }

    internal class SesameHttpClient
    {
        public const string ResultsAccept = "application/sparql-results+xml, application/sparql-results+json;q=0.9";

        private string user;
        private string password;

        public void SetCredentials(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        /// <summary>Checks that url is an absolute http(s) URL, without a trailing slash.</summary>
        public static string CheckUrl(string url)
        {
            Uri uri;
            if (url == null || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                throw new java.lang.IllegalArgumentException("Not a valid HTTP URL: " + url);
            }
            return url.Trim().TrimEnd('/');
        }

        /// <summary>
        /// Sends a request and returns the answer. A request that gets no answer, or an HTTP error status, throws the
        /// exception made by <paramref name="failure"/> (RepositoryException when null); status 400 throws the one
        /// made by <paramref name="badRequest"/> when given.
        /// </summary>
        public HttpAnswer Call(string method, string url, string accept, string contentType = null, string body = null,
            Func<string, Exception> failure = null, Func<string, Exception> badRequest = null)
        {
            failure = failure ?? (m => new RepositoryException(m));
            HttpAnswer answer;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                if (accept != null)
                {
                    request.Accept = accept;
                }
                if (this.user != null)
                {
                    request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(this.user + ":" + this.password));
                }
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    request.ContentType = contentType + "; charset=UTF-8";
                    request.ContentLength = bytes.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException e) when (e.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)e.Response;
                }
                using (response)
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    answer = new HttpAnswer
                    {
                        Status = (int)response.StatusCode,
                        ContentType = (response.ContentType ?? "").Split(';')[0].Trim(),
                        Body = reader.ReadToEnd(),
                    };
                }
            }
            catch (Exception e) when (e is WebException || e is IOException || e is NotSupportedException || e is UriFormatException)
            {
                throw failure(e.Message);
            }
            if (answer.Status >= 400)
            {
                string text = answer.ContentType == "text/plain" ? answer.Body.Trim() : "";
                throw (answer.Status == 400 && badRequest != null ? badRequest : failure)("HTTP " + answer.Status + (text.Length > 0 ? ": " + text : ""));
            }
            return answer;
        }

        /// <summary>Form/query string encoding of the pairs (keys may repeat).</summary>
        public static string Form(params KeyValuePair<string, string>[] pairs)
        {
            return string.Join("&", pairs.Where(p => p.Value != null).Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
        }

        public static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }

        public static string Term(Value value)
        {
            return value == null ? null : org.openrdf.rio.ntriples.NTriplesUtil.toNTriplesString(value);
        }

        /// <summary>One N-Quads line (an N-Triples line when context is null).</summary>
        public static string Quad(Resource subject, URI predicate, Value obj, Resource context)
        {
            return Term(subject) + " " + Term(predicate) + " " + Term(obj) + (context == null ? "" : " " + Term(context)) + " .\n";
        }

        /// <summary>The context parameters of the protocol: "null" for the default graph.</summary>
        public static IEnumerable<KeyValuePair<string, string>> Contexts(Resource[] contexts)
        {
            return (contexts ?? new Resource[0]).Select(c => Pair("context", c == null ? "null" : Term(c)));
        }
    }
}
