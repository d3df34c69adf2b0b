/*
 * Turns an ASK query into a SELECT * query with LIMIT 1 and answers whether the repository returns
 * at least one row. It also adds PREFIX lines for namespace-table prefixes that the query does not
 * declare itself.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Addins;
using org.openrdf.query;
using org.openrdf.repository;
using SPARQLPlugin;

[assembly: Addin("SparqlAsk", "1.0")]
[assembly: AddinName("SPARQL ASK")]
[assembly: AddinDescription("ASK: answers True when the query pattern (ASK { ... } or ASK WHERE { ... }, PREFIX lines allowed) has at least one match in the open repository, False otherwise. Prefixes of the namespace table may be used without PREFIX lines.")]
[assembly: AddinDependency("SesameWindowsClient", "2.0")]

namespace SparqlAskAddin
{
    /// <summary>
    /// Runs the query text as a SPARQL ASK query, through a SELECT with LIMIT 1
    /// </summary>
    [Extension]
    public class AskCommand : ISparqlCommand
    {
        public string Name
        {
            get { return "ASK"; }
        }

        public object Run(Dictionary<string, string> namespaces, Repository repo, object[] input)
        {
            // Only the first ASK is replaced, together with an optional WHERE and regardless of
            // case, so ASK { ... } and ASK WHERE { ... } both become SELECT * WHERE { ... }.
            Regex ask = new Regex(@"\bASK\s*(WHERE\b)?", RegexOptions.IgnoreCase);
            // input[0] must be the query string; e.g. "ask {?s ?p ?o}" becomes "SELECT * WHERE {?s
            // ?p ?o} LIMIT 1".
            string query = ask.Replace((string)input[0], "SELECT * WHERE ", 1) + " LIMIT 1";

            string prefixes = string.Empty;
            foreach (KeyValuePair<string, string> ns in namespaces)
            {
                // Prefixes the query already declares are skipped, so no prefix is declared twice.
                if (!Regex.IsMatch(query, @"PREFIX\s+" + Regex.Escape(ns.Key) + ":", RegexOptions.IgnoreCase))
                    prefixes += "PREFIX " + ns.Key + ": <" + ns.Value + ">\r\n";
            }

            RepositoryConnection connection = repo.getConnection();
            try
            {
                TupleQueryResult result = connection.prepareTupleQuery(QueryLanguage.SPARQL, prefixes + query).evaluate();
                // One row is enough for True.
                bool answer = result.hasNext();
                result.close();
                return answer;
            }
            finally
            {
                // Runs even when preparing or evaluating the query throws.
                connection.close();
            }
        }
    }
}
