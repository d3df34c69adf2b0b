/*
 * Defines the SKOS core namespace and the URIs of the concept, scheme, top concept, label,
 * definition, broader and narrower terms, each built once from SesameRepositoryHelper's shared
 * value factory.
 */
using org.openrdf.model;
using SesameWindowsClient.Helpers;

namespace SesameWindowsClient.Definitions
{
    /// <summary>
    /// The SKOS core vocabulary terms used by the hierarchy explorer.
    /// </summary>
    public static class SKOS
    {
        public const string NAMESPACE = "http://www.w3.org/2004/02/skos/core#";

        /// <summary>
        /// Each URI is the namespace plus a local name, e.g. CONCEPT is NAMESPACE followed by
        /// Concept.
        /// </summary>
        public static readonly URI CONCEPT = SesameRepositoryHelper.ValueFactory.createURI(NAMESPACE, "Concept");
        public static readonly URI CONCEPT_SCHEME = SesameRepositoryHelper.ValueFactory.createURI(NAMESPACE, "ConceptScheme");
        public static readonly URI HAS_TOP_CONCEPT = SesameRepositoryHelper.ValueFactory.createURI(NAMESPACE, "hasTopConcept");
        public static readonly URI PREFLABEL = SesameRepositoryHelper.ValueFactory.createURI(NAMESPACE, "prefLabel");
        public static readonly URI DEFINITION = SesameRepositoryHelper.ValueFactory.createURI(NAMESPACE, "definition");
        public static readonly URI BROADER = SesameRepositoryHelper.ValueFactory.createURI(NAMESPACE, "broader");
        public static readonly URI NARROWER = SesameRepositoryHelper.ValueFactory.createURI(NAMESPACE, "narrower");
    }
}
