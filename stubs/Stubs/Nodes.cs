// Not a stand-in itself: converts between the stand-in Sesame values (org.openrdf.model) and dotNetRDF nodes.
using System;
using org.openrdf.model;
using VDS.RDF;

namespace Stubs
{
    internal static class Nodes
    {
        private const string XsdString = "http://www.w3.org/2001/XMLSchema#string";
        private const string RdfLangString = org.openrdf.model.vocabulary.RDF.NAMESPACE + "langString";

        private static readonly INodeFactory factory = new NodeFactory();

        public static INode ToNode(Value v)
        {
            return ToNode(factory, v);
        }

        public static INode ToNode(INodeFactory f, Value v)
        {
            if (v == null)
            {
                return null;
            }
            if (v is URI)
            {
                return f.CreateUriNode(new Uri(v.stringValue(), UriKind.Absolute));
            }
            if (v is BNode)
            {
                return f.CreateBlankNode(((BNode)v).getID());
            }
            var literal = (Literal)v;
            if (literal.getLanguage() != null)
            {
                return f.CreateLiteralNode(literal.getLabel(), literal.getLanguage());
            }
            if (literal.getDatatype() != null)
            {
                return f.CreateLiteralNode(literal.getLabel(), new Uri(literal.getDatatype().stringValue()));
            }
            return f.CreateLiteralNode(literal.getLabel());
        }

        public static Value ToValue(INode n)
        {
            switch (n)
            {
                case null:
                    return null;
                case IUriNode u:
                    return new URI(u.Uri.OriginalString);
                case IBlankNode b:
                    return new BNode(b.InternalID);
                case ILiteralNode l:
                    if (!string.IsNullOrEmpty(l.Language))
                    {
                        return new Literal(l.Value, l.Language, null);
                    }
                    string dt = l.DataType == null ? null : l.DataType.OriginalString;
                    return new Literal(l.Value, null, dt == null || dt == XsdString || dt == RdfLangString ? null : new URI(dt));
                default:
                    throw new org.openrdf.query.QueryEvaluationException("Unsupported RDF term: " + n);
            }
        }

        public static IRefNode ToGraphName(Resource context)
        {
            return (IRefNode)ToNode(context);
        }

        public static Resource ToContext(IRefNode graphName)
        {
            return (Resource)ToValue(graphName);
        }

        public static Statement ToStatement(Triple t, IRefNode graph)
        {
            return new Statement((Resource)ToValue(t.Subject), (URI)ToValue(t.Predicate), ToValue(t.Object), ToContext(graph));
        }

        public static Triple ToTriple(Statement st)
        {
            return new Triple(ToNode(st.getSubject()), ToNode(st.getPredicate()), ToNode(st.getObject()));
        }
    }
}
