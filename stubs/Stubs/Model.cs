// Stands in for Sesame 2's org.openrdf.OpenRDFException, the org.openrdf.model value classes, value factory and
// RDF/RDFS vocabulary, and info.aduna.lang.FileFormat.
using System;

namespace org.openrdf
{
    public class OpenRDFException : java.lang.Exception
    {
        public OpenRDFException(string message) : base(message) { }

        public OpenRDFException(string message, Exception cause) : base(message, cause) { }
    }
}

namespace info.aduna.lang
{
    /// <summary>A named file format with its MIME type and file extensions.</summary>
    public abstract class FileFormat
    {
        private readonly string name;
        private readonly string mimeType;
        private readonly string[] extensions;

        protected FileFormat(string name, string mimeType, params string[] extensions)
        {
            this.name = name;
            this.mimeType = mimeType;
            this.extensions = extensions;
        }

        public string getName()
        {
            return this.name;
        }

        public string getDefaultMIMEType()
        {
            return this.mimeType;
        }

        /// <summary>
        /// If there are no extensions, the indexing throws IndexOutOfRangeException, where Aduna's
        /// FileFormat returns null instead.
        /// </summary>
        public string getDefaultFileExtension()
        {
            return this.extensions[0];
        }

        public bool hasFileExtension(string extension)
        {
            return Array.Exists(this.extensions, e => string.Equals(e, extension, StringComparison.OrdinalIgnoreCase));
        }

        public override string ToString()
        {
            return this.name + " (mimeTypes=" + this.mimeType + "; ext=" + string.Join(", ", this.extensions) + ")";
        }
    }
}

namespace org.openrdf.model
{
    /// <summary>An RDF value (URI, blank node or literal). Values compare by value.</summary>
    public abstract class Value
    {
        public abstract string stringValue();

        public bool equals(object o)
        {
            return this.Equals(o);
        }
    }

    public abstract class Resource : Value
    {
    }

    public class URI : Resource
    {
        private readonly string uri;
        private readonly int localIndex;

        /// <summary>
        /// A string with no '#', '/' or ':' gets a local index of 0 here, so its namespace is empty
        /// and its local name is the whole string. Sesame's URIImpl throws IllegalArgumentException
        /// for such a string.
        /// </summary>
        internal URI(string uri)
        {
            this.uri = uri;
            int i = uri.LastIndexOf('#');
            if (i < 0)
            {
                i = uri.LastIndexOf('/');
            }
            if (i < 0)
            {
                i = uri.LastIndexOf(':');
            }
            this.localIndex = i + 1;
        }

        public override string stringValue()
        {
            return this.uri;
        }

        public string getNamespace()
        {
            return this.uri.Substring(0, this.localIndex);
        }

        public string getLocalName()
        {
            return this.uri.Substring(this.localIndex);
        }

        public override bool Equals(object obj)
        {
            var other = obj as URI;
            return other != null && other.uri == this.uri;
        }

        /// <summary>
        /// The hash comes from .NET string hashing, so it does not match the Java String.hashCode
        /// value that Sesame's URIImpl returns for the same URI.
        /// </summary>
        public override int GetHashCode()
        {
            return this.uri.GetHashCode();
        }

        public override string ToString()
        {
            return this.uri;
        }
    }

    public class BNode : Resource
    {
        private readonly string id;

        internal BNode(string id)
        {
            this.id = id;
        }

        public string getID()
        {
            return this.id;
        }

        public override string stringValue()
        {
            return this.id;
        }

        public override bool Equals(object obj)
        {
            var other = obj as BNode;
            return other != null && other.id == this.id;
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode() ^ 0x5bd1e995;
        }

        public override string ToString()
        {
            return "_:" + this.id;
        }
    }

    public class Literal : Value
    {
        private readonly string label;
        private readonly string language;
        private readonly URI datatype;

        internal Literal(string label, string language, URI datatype)
        {
            this.label = label;
            this.language = string.IsNullOrEmpty(language) ? null : language;
            this.datatype = this.language == null ? datatype : null;
        }

        public string getLabel()
        {
            return this.label;
        }

        /// <summary>The language tag, or null.</summary>
        public string getLanguage()
        {
            return this.language;
        }

        /// <summary>The datatype, or null for a plain literal.</summary>
        public URI getDatatype()
        {
            return this.datatype;
        }

        public override string stringValue()
        {
            return this.label;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Literal;
            return other != null && other.label == this.label
                && string.Equals(other.language, this.language, StringComparison.OrdinalIgnoreCase)
                && Equals(other.datatype, this.datatype);
        }

        public override int GetHashCode()
        {
            return this.label.GetHashCode();
        }

        public override string ToString()
        {
            return org.openrdf.rio.ntriples.NTriplesUtil.toNTriplesString(this);
        }
    }

    /// <summary>A statement, optionally with its context. Equality ignores the context, as in Sesame.</summary>
    public class Statement
    {
        private readonly Resource subject;
        private readonly URI predicate;
        private readonly Value obj;
        private readonly Resource context;

        internal Statement(Resource subject, URI predicate, Value obj, Resource context)
        {
            this.subject = subject;
            this.predicate = predicate;
            this.obj = obj;
            this.context = context;
        }

        public Resource getSubject()
        {
            return this.subject;
        }

        public URI getPredicate()
        {
            return this.predicate;
        }

        public Value getObject()
        {
            return this.obj;
        }

        public Resource getContext()
        {
            return this.context;
        }

        public override bool Equals(object o)
        {
            var other = o as Statement;
            return other != null && other.subject.Equals(this.subject) && other.predicate.Equals(this.predicate) && other.obj.Equals(this.obj);
        }

        public override int GetHashCode()
        {
            return (this.subject.GetHashCode() * 31 + this.predicate.GetHashCode()) * 31 + this.obj.GetHashCode();
        }

        public override string ToString()
        {
            return "(" + this.subject + ", " + this.predicate + ", " + this.obj + ")" + (this.context != null ? " [" + this.context + "]" : "");
        }
    }

    /// <summary>A namespace declaration (prefix and namespace name).</summary>
    public class Namespace
    {
        private readonly string prefix;
        private readonly string name;

        public Namespace(string prefix, string name)
        {
            this.prefix = prefix;
            this.name = name;
        }

        public string getPrefix()
        {
            return this.prefix;
        }

        public string getName()
        {
            return this.name;
        }

        public override string ToString()
        {
            return this.prefix + " :: " + this.name;
        }
    }

    /// <summary>Creates values and statements.</summary>
    public class ValueFactory
    {
        public URI createURI(string uri)
        {
            if (uri == null || uri.IndexOf(':') < 1)
            {
                throw new java.lang.IllegalArgumentException("Not a valid (absolute) URI: " + uri);
            }
            return new URI(uri);
        }

        public URI createURI(string ns, string localName)
        {
            return this.createURI(ns + localName);
        }

        public BNode createBNode(string id)
        {
            return new BNode(id);
        }

        public Literal createLiteral(string label)
        {
            return new Literal(label, null, null);
        }

        public Literal createLiteral(string label, string language)
        {
            return new Literal(label, language, null);
        }

        public Literal createLiteral(string label, URI datatype)
        {
            return new Literal(label, null, datatype);
        }

        public Statement createStatement(Resource subject, URI predicate, Value obj)
        {
            return new Statement(subject, predicate, obj, null);
        }

        public Statement createStatement(Resource subject, URI predicate, Value obj, Resource context)
        {
            return new Statement(subject, predicate, obj, context);
        }
    }
}

namespace org.openrdf.model.vocabulary
{
    using org.openrdf.model;

    public static class RDF
    {
        public const string NAMESPACE = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
        public static readonly URI TYPE = new ValueFactory().createURI(NAMESPACE, "type");
    }

    public static class RDFS
    {
        public const string NAMESPACE = "http://www.w3.org/2000/01/rdf-schema#";
        public static readonly URI LABEL = new ValueFactory().createURI(NAMESPACE, "label");
        public static readonly URI RESOURCE = new ValueFactory().createURI(NAMESPACE, "Resource");
        public static readonly URI SUBCLASSOF = new ValueFactory().createURI(NAMESPACE, "subClassOf");
    }
}
