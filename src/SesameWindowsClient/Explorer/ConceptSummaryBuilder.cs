using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using org.openrdf.model;
using org.openrdf.model.vocabulary;
using org.openrdf.repository;
using org.openrdf.rio.ntriples;
using SesameWindowsClient.Definitions;
using SesameWindowsClient.Helpers;

namespace SesameWindowsClient.Explorer
{
    /// <summary>
    /// Builds the summary table of the class or concept selected in the hierarchy explorer.
    /// </summary>
    public static class ConceptSummaryBuilder
    {
        private static readonly URI RDFS_COMMENT =
            SesameRepositoryHelper.ValueFactory.createURI("http://www.w3.org/2000/01/rdf-schema#", "comment");

        /// <summary>
        /// Returns the statements about the node's resource as a table of property and value,
        /// its labels and descriptions first.
        /// </summary>
        /// <param name="node">tree node; its Name holds the URI of the class or concept</param>
        /// <param name="showSkosHierarchy">true when the SKOS hierarchy is shown</param>
        /// <param name="context">the context to look in, null for the entire repository</param>
        public static DataTable CreateSummary(TreeNode node, bool showSkosHierarchy, URI context)
        {
            DataTable summary = new DataTable();
            summary.Columns.Add("Property");
            summary.Columns.Add("Value");

            List<URI> firstProperties;
            if (showSkosHierarchy)
            {
                firstProperties = new List<URI> { SKOS.PREFLABEL, SKOS.DEFINITION };
            }
            else
            {
                firstProperties = new List<URI> { RDFS.LABEL, RDFS_COMMENT };
            }

            URI subject = SesameRepositoryHelper.ValueFactory.createURI(node.Name);
            List<Statement> statements = new List<Statement>();

            RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
            try
            {
                RepositoryResult result;
                if (context != null)
                {
                    result = conn.getStatements(subject, null, null, false, context);
                }
                else
                {
                    result = conn.getStatements(subject, null, null, false);
                }
                while (result.hasNext())
                {
                    statements.Add(result.next() as Statement);
                }
                result.close();
            }
            finally
            {
                conn.close();
            }

            // labels and descriptions first, then the other statements in repository order
            foreach (URI property in firstProperties)
            {
                foreach (Statement s in statements)
                {
                    if (property.Equals(s.getPredicate()))
                    {
                        summary.Rows.Add(GetDisplayText(s.getPredicate()), GetDisplayText(s.getObject()));
                    }
                }
            }
            foreach (Statement s in statements)
            {
                if (!firstProperties.Contains(s.getPredicate()))
                {
                    summary.Rows.Add(GetDisplayText(s.getPredicate()), GetDisplayText(s.getObject()));
                }
            }

            return summary;
        }

        /// <summary>
        /// A URI is shown as prefix:localName when its namespace has a prefix, any other value in N-Triples form.
        /// </summary>
        private static string GetDisplayText(Value value)
        {
            URI uri = value as URI;
            if (uri != null && NamespaceHelper.ReverseNamespacesDictionary.ContainsKey(uri.getNamespace()))
            {
                return NamespaceHelper.ReverseNamespacesDictionary[uri.getNamespace()] + ":" + uri.getLocalName();
            }
            return NTriplesUtil.toNTriplesString(value);
        }
    }
}
