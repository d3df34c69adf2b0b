// Stands in for Sesame 2's Rio (org.openrdf.rio and its ntriples/rdfxml/turtle/trig/trix parsers, the writer
// registry, NTriplesUtil); parsing and writing are handed on to dotNetRDF.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using info.aduna.lang;
using org.openrdf.model;
using VDS.RDF;
using VDS.RDF.Parsing;
using VDS.RDF.Parsing.Handlers;
using VDS.RDF.Writing;

namespace org.openrdf.rio
{
    public class RDFParseException : OpenRDFException
    {
        public RDFParseException(string message) : base(message) { }

        public RDFParseException(string message, Exception cause) : base(message, cause) { }
    }

    public class RDFHandlerException : OpenRDFException
    {
        public RDFHandlerException(string message) : base(message) { }

        public RDFHandlerException(string message, Exception cause) : base(message, cause) { }
    }

    /// <summary>Receives the parts of an RDF document.</summary>
    public interface RDFHandler
    {
        void startRDF();

        void endRDF();

        void handleNamespace(string prefix, string uri);

        void handleStatement(Statement st);

        void handleComment(string comment);
    }

    public interface RDFWriter : RDFHandler
    {
        RDFFormat getRDFFormat();
    }

    public interface RDFWriterFactory
    {
        RDFWriter getWriter(java.io.OutputStream output);

        RDFWriter getWriter(java.io.Writer writer);
    }

    /// <summary>
    /// Only setRDFHandler and the two parse methods exist. Sesame's RDFParser also has
    /// getRDFFormat, setValueFactory, setVerifyData and setParseErrorListener, so a caller here
    /// cannot choose the ValueFactory that builds the parsed values.
    /// </summary>
    public interface RDFParser
    {
        void setRDFHandler(RDFHandler handler);

        void parse(java.io.InputStream input, string baseURI);

        void parse(java.io.Reader reader, string baseURI);
    }

    /// <summary>The RDF serialisations dotNetRDF reads and writes. Constants are singletons.</summary>
    public class RDFFormat : FileFormat
    {
        public static readonly RDFFormat RDFXML = new RDFFormat("RDF/XML", "application/rdf+xml", false, "rdf", "rdfs", "owl", "xml");
        public static readonly RDFFormat NTRIPLES = new RDFFormat("N-Triples", "text/plain", false, "nt");
        public static readonly RDFFormat TURTLE = new RDFFormat("Turtle", "text/turtle", false, "ttl");
        public static readonly RDFFormat N3 = new RDFFormat("N3", "text/rdf+n3", false, "n3");
        public static readonly RDFFormat TRIX = new RDFFormat("TriX", "application/trix", true, "xml", "trix");
        public static readonly RDFFormat TRIG = new RDFFormat("TriG", "application/x-trig", true, "trig");

        /// <summary>
        /// Sesame's RDFFormat lets new formats be added through register(), but here the set is
        /// fixed to these six. values, valueOf and forFileName search only this array, and Load's
        /// final else branch takes TriG because it is the only format left.
        /// </summary>
        private static readonly RDFFormat[] all = { RDFXML, NTRIPLES, TURTLE, N3, TRIX, TRIG };

        internal readonly bool SupportsContexts;

        private RDFFormat(string name, string mimeType, bool supportsContexts, params string[] extensions) : base(name, mimeType, extensions)
        {
            this.SupportsContexts = supportsContexts;
        }

        /// <summary>All formats (RDF/XML, N-Triples, Turtle, N3, TriX, TriG).</summary>
        public static java.util.Collection values()
        {
            return new java.util.ArrayList(all);
        }

        /// <summary>The format with this name (case-insensitive), or null.</summary>
        public static RDFFormat valueOf(string name)
        {
            return all.FirstOrDefault(f => string.Equals(f.getName(), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The format for the file name's extension, or null.</summary>
        public static RDFFormat forFileName(string fileName)
        {
            string ext = System.IO.Path.GetExtension(fileName ?? "").TrimStart('.');
            return ext.Length == 0 ? null : all.FirstOrDefault(f => f.hasFileExtension(ext));
        }

        internal void Load(IRdfHandler handler, System.IO.TextReader reader)
        {
            if (this == RDFXML)
            {
                new RdfXmlParser().Load(handler, reader);
            }
            else if (this == NTRIPLES)
            {
                new NTriplesParser().Load(handler, reader);
            }
            else if (this == TURTLE)
            {
                new TurtleParser().Load(handler, reader);
            }
            else if (this == N3)
            {
                new Notation3Parser().Load(handler, reader);
            }
            else if (this == TRIX)
            {
                new TriXParser().Load(handler, reader);
            }
            else
            {
                new TriGParser().Load(handler, reader);
            }
        }

        internal void Save(ITripleStore store, System.IO.TextWriter writer)
        {
            if (this == TRIX)
            {
                new TriXWriter().Save(store, writer, true);
            }
            else
            {
                new TriGWriter().Save(store, writer, true);
            }
        }

        internal void Save(IGraph graph, System.IO.TextWriter writer)
        {
            IRdfWriter w;
            if (this == RDFXML)
            {
                w = new RdfXmlWriter();
            }
            else if (this == NTRIPLES)
            {
                w = new NTriplesWriter();
            }
            else if (this == TURTLE)
            {
                w = new CompressingTurtleWriter();
            }
            else
            {
                w = new Notation3Writer();
            }
            w.Save(graph, writer, true);
        }
    }

    /// <summary>Hands out a writer factory per format.</summary>
    public class RDFWriterRegistry
    {
        private static readonly RDFWriterRegistry instance = new RDFWriterRegistry();

        public static RDFWriterRegistry getInstance()
        {
            return instance;
        }

        /// <summary>The RDFWriterFactory for the format, or null.</summary>
        public object get(FileFormat format)
        {
            var rdfFormat = format as RDFFormat;
            return rdfFormat == null ? null : new Stubs.BufferedRDFWriterFactory(rdfFormat);
        }
    }
}

namespace org.openrdf.rio.helpers
{
    using org.openrdf.rio;

    /// <summary>A parser that streams the statements and namespaces read by dotNetRDF to the RDFHandler.</summary>
    public abstract class RDFParserBase : RDFParser
    {
        private readonly RDFFormat format;
        private RDFHandler handler;

        protected RDFParserBase(RDFFormat format)
        {
            this.format = format;
        }

        public void setRDFHandler(RDFHandler handler)
        {
            this.handler = handler;
        }

        public void parse(java.io.InputStream input, string baseURI)
        {
            // The bytes are decoded as UTF-8, or as a byte order mark says, before dotNetRDF sees
            // them. An RDF/XML or TriX document in another encoding is therefore misread even when
            // its XML declaration names that encoding, whereas Sesame's XML parsers honour the
            // declaration.
            Stubs.RioHelper.Parse(this.format, new System.IO.StreamReader(input.Stream, Encoding.UTF8, true), baseURI, this.handler);
        }

        public void parse(java.io.Reader reader, string baseURI)
        {
            Stubs.RioHelper.Parse(this.format, reader.TextReader, baseURI, this.handler);
        }
    }
}

namespace org.openrdf.rio.ntriples
{
    using org.openrdf.rio;
    using org.openrdf.rio.helpers;

    public class NTriplesParser : RDFParserBase
    {
        public NTriplesParser() : base(RDFFormat.NTRIPLES) { }
    }

    /// <summary>Reads and writes single values in N-Triples syntax.</summary>
    public static class NTriplesUtil
    {
        public static URI parseURI(string text, ValueFactory factory)
        {
            text = (text ?? "").Trim();
            if (text.Length < 3 || text[0] != '<' || text[text.Length - 1] != '>')
            {
                throw new java.lang.IllegalArgumentException("Not a legal N-Triples URI: " + text);
            }
            return factory.createURI(Unescape(text.Substring(1, text.Length - 2)));
        }

        public static Literal parseLiteral(string text, ValueFactory factory)
        {
            text = (text ?? "").Trim();
            int end = text.Length > 1 && text[0] == '"' ? FindClosingQuote(text) : -1;
            if (end < 0)
            {
                throw new java.lang.IllegalArgumentException("Not a legal N-Triples literal: " + text);
            }
            string label = Unescape(text.Substring(1, end - 1));
            string rest = text.Substring(end + 1);
            if (rest.Length == 0)
            {
                return factory.createLiteral(label);
            }
            if (rest.StartsWith("@") && rest.Length > 1)
            {
                return factory.createLiteral(label, rest.Substring(1));
            }
            if (rest.StartsWith("^^"))
            {
                return factory.createLiteral(label, parseURI(rest.Substring(2), factory));
            }
            throw new java.lang.IllegalArgumentException("Not a legal N-Triples literal: " + text);
        }

        public static Resource parseResource(string text, ValueFactory factory)
        {
            text = (text ?? "").Trim();
            if (text.StartsWith("_:"))
            {
                if (text.Length == 2)
                {
                    throw new java.lang.IllegalArgumentException("Not a legal N-Triples blank node: " + text);
                }
                return factory.createBNode(text.Substring(2));
            }
            return parseURI(text, factory);
        }

        public static Value parseValue(string text, ValueFactory factory)
        {
            text = (text ?? "").Trim();
            if (text.StartsWith("\""))
            {
                return parseLiteral(text, factory);
            }
            return parseResource(text, factory);
        }

        public static string toNTriplesString(Value value)
        {
            if (value is URI)
            {
                return "<" + Escape(value.stringValue()) + ">";
            }
            if (value is BNode)
            {
                return "_:" + ((BNode)value).getID();
            }
            var literal = (Literal)value;
            string s = "\"" + Escape(literal.getLabel()) + "\"";
            if (literal.getLanguage() != null)
            {
                return s + "@" + literal.getLanguage();
            }
            if (literal.getDatatype() != null)
            {
                return s + "^^" + toNTriplesString(literal.getDatatype());
            }
            return s;
        }

        private static int FindClosingQuote(string text)
        {
            for (int i = 1; i < text.Length; i++)
            {
                if (text[i] == '\\')
                {
                    i++;
                }
                else if (text[i] == '"')
                {
                    return i;
                }
            }
            return -1;
        }

        private static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (++i >= s.Length)
                {
                    throw new java.lang.IllegalArgumentException("Unterminated escape sequence: " + s);
                }
                switch (s[i])
                {
                    case 't': sb.Append('\t'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case '"': sb.Append('"'); break;
                    case '\\': sb.Append('\\'); break;
                    case 'u':
                    case 'U':
                        int len = s[i] == 'u' ? 4 : 8;
                        int code;
                        if (i + len >= s.Length || !int.TryParse(s.Substring(i + 1, len), System.Globalization.NumberStyles.HexNumber, null, out code))
                        {
                            throw new java.lang.IllegalArgumentException("Illegal Unicode escape sequence: " + s);
                        }
                        sb.Append(char.ConvertFromUtf32(code));
                        i += len;
                        break;
                    default:
                        throw new java.lang.IllegalArgumentException("Unknown escape sequence \\" + s[i] + " in " + s);
                }
            }
            return sb.ToString();
        }
    }
}

namespace org.openrdf.rio.rdfxml
{
    public class RDFXMLParser : org.openrdf.rio.helpers.RDFParserBase
    {
        public RDFXMLParser() : base(org.openrdf.rio.RDFFormat.RDFXML) { }
    }
}

namespace org.openrdf.rio.turtle
{
    public class TurtleParser : org.openrdf.rio.helpers.RDFParserBase
    {
        public TurtleParser() : base(org.openrdf.rio.RDFFormat.TURTLE) { }
    }
}

namespace org.openrdf.rio.trig
{
    public class TriGParser : org.openrdf.rio.helpers.RDFParserBase
    {
        public TriGParser() : base(org.openrdf.rio.RDFFormat.TRIG) { }
    }
}

namespace org.openrdf.rio.trix
{
    public class TriXParser : org.openrdf.rio.helpers.RDFParserBase
    {
        public TriXParser() : base(org.openrdf.rio.RDFFormat.TRIX) { }
    }
}

namespace Stubs
{
    using org.openrdf.rio;

    /// <summary>Parsing through dotNetRDF with Sesame's exception shapes.</summary>
    internal static class RioHelper
    {
        public static void Parse(RDFFormat format, System.IO.TextReader reader, string baseURI, RDFHandler handler)
        {
            // The baseURI is used only for Turtle, N3 and TriG, and only when it is absolute. For
            // RDF/XML and TriX it is never passed on, so relative references such as
            // rdf:about="#x" are not resolved against it as Sesame would resolve them.
            if ((format == RDFFormat.TURTLE || format == RDFFormat.N3 || format == RDFFormat.TRIG) && IsAbsolute(baseURI))
            {
                // dotNetRDF takes no base URI with a handler: declare it in front, on the same line
                reader = new System.IO.StringReader("@base <" + baseURI + "> . " + reader.ReadToEnd());
            }
            // If setRDFHandler was never called, the first call on the null handler throws
            // NullReferenceException, and the catch below rethrows it as HandlerError. Sesame's
            // parsers check for a missing handler and just read the document.
            var adapter = new HandlerAdapter(handler);
            try
            {
                format.Load(adapter, reader);
            }
            catch (Exception e)
            {
                if (adapter.HandlerError != null)
                {
                    ExceptionDispatchInfo.Capture(adapter.HandlerError).Throw();
                }
                if (e is RdfParseException || e is RdfException || e is System.Xml.XmlException || e is FormatException || e is UriFormatException)
                {
                    throw new RDFParseException(e.Message, e);
                }
                if (e is System.IO.IOException)
                {
                    throw new java.io.IOException(e.Message, e);
                }
                throw;
            }
        }

        private static bool IsAbsolute(string uri)
        {
            Uri u;
            return uri != null && Uri.TryCreate(uri, UriKind.Absolute, out u);
        }

        /// <summary>Turns dotNetRDF's handler calls into RDFHandler calls, remembering the handler's own exception.</summary>
        private class HandlerAdapter : BaseRdfHandler
        {
            private readonly RDFHandler handler;

            public Exception HandlerError;

            public HandlerAdapter(RDFHandler handler)
            {
                this.handler = handler;
            }

            public override bool AcceptsAll
            {
                get { return true; }
            }

            private void Call(Action action)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    this.HandlerError = e;
                    throw;
                }
            }

            /// <summary>
            /// handleComment is never called on the RDFHandler, because dotNetRDF's IRdfHandler has
            /// no call for comments. Sesame's Turtle and N-Triples parsers do pass comments on to
            /// the handler.
            /// </summary>
            protected override void StartRdfInternal()
            {
                this.Call(() => this.handler.startRDF());
            }

            protected override void EndRdfInternal(bool ok)
            {
                if (ok)
                {
                    this.Call(() => this.handler.endRDF());
                }
            }

            protected override bool HandleNamespaceInternal(string prefix, Uri namespaceUri)
            {
                this.Call(() => this.handler.handleNamespace(prefix, namespaceUri.OriginalString));
                return true;
            }

            protected override bool HandleBaseUriInternal(Uri baseUri)
            {
                return true;
            }

            protected override bool HandleTripleInternal(Triple t)
            {
                this.Call(() => this.handler.handleStatement(Nodes.ToStatement(t, null)));
                return true;
            }

            protected override bool HandleQuadInternal(Triple t, IRefNode graph)
            {
                this.Call(() => this.handler.handleStatement(Nodes.ToStatement(t, graph)));
                return true;
            }
        }
    }

    internal class BufferedRDFWriterFactory : RDFWriterFactory
    {
        private readonly RDFFormat format;

        public BufferedRDFWriterFactory(RDFFormat format)
        {
            this.format = format;
        }

        public RDFWriter getWriter(java.io.OutputStream output)
        {
            return new BufferedRDFWriter(this.format, new System.IO.StreamWriter(output.Stream, new UTF8Encoding(false)));
        }

        public RDFWriter getWriter(java.io.Writer writer)
        {
            return new BufferedRDFWriter(this.format, writer.TextWriter);
        }
    }

    /// <summary>Collects namespaces and statements, and writes them through dotNetRDF at endRDF.</summary>
    internal class BufferedRDFWriter : RDFWriter
    {
        private readonly RDFFormat format;
        private readonly System.IO.TextWriter writer;
        private readonly List<KeyValuePair<string, string>> namespaces = new List<KeyValuePair<string, string>>();
        private readonly List<org.openrdf.model.Statement> statements = new List<org.openrdf.model.Statement>();

        public BufferedRDFWriter(RDFFormat format, System.IO.TextWriter writer)
        {
            this.format = format;
            this.writer = writer;
        }

        public RDFFormat getRDFFormat()
        {
            return this.format;
        }

        public void startRDF()
        {
        }

        public void handleNamespace(string prefix, string uri)
        {
            this.namespaces.Add(new KeyValuePair<string, string>(prefix, uri));
        }

        public void handleStatement(org.openrdf.model.Statement st)
        {
            this.statements.Add(st);
        }

        /// <summary>
        /// Comments are dropped and nothing is written for them, while Sesame's writers put them in
        /// the output, for Turtle and N-Triples as # lines.
        /// </summary>
        public void handleComment(string comment)
        {
        }

        public void endRDF()
        {
            try
            {
                if (this.format.SupportsContexts)
                {
                    var store = new TripleStore();
                    foreach (var st in this.statements)
                    {
                        IRefNode name = Nodes.ToGraphName(st.getContext());
                        if (!store.HasGraph(name))
                        {
                            var g = new Graph(name);
                            this.AddNamespaces(g);
                            store.Add(g);
                        }
                        store[name].Assert(Nodes.ToTriple(st));
                    }
                    this.format.Save(store, this.writer);
                }
                else
                {
                    var g = new Graph();
                    this.AddNamespaces(g);
                    g.Assert(this.statements.Select(Nodes.ToTriple));
                    this.format.Save(g, this.writer);
                }
                this.writer.Flush();
            }
            catch (RdfOutputException e)
            {
                // Only dotNetRDF's output errors become RDFHandlerException. A failure of the
                // underlying stream, including one during Flush, escapes as the .NET IOException,
                // whereas Sesame's writers wrap I/O errors in RDFHandlerException.
                throw new RDFHandlerException(e.Message, e);
            }
        }

        private void AddNamespaces(IGraph g)
        {
            foreach (var ns in this.namespaces)
            {
                Uri uri;
                if (Uri.TryCreate(ns.Value, UriKind.Absolute, out uri))
                {
                    g.NamespaceMap.AddNamespace(ns.Key, uri);
                }
            }
        }
    }
}
