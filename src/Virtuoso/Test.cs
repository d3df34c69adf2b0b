/*
 * Connects to a Virtuoso store through its Sesame driver, runs a SPARQL SELECT of five triples and
 * shows how many rows came back. Errors are shown in a message box, and the connection and
 * repository are released whatever happens.
 */
using System;
using virtuoso.sesame2.driver;
using org.openrdf.query;
using org.openrdf.repository;
using SesameWindowsClient.Helpers;
using System.Windows.Forms;


namespace SesameWindowsClient.Virtuoso
{
    public class Test
    {

        public static void VirtuosoProcess()
        {
            // Both start as null so the finally block can tell which of them were created before a
            // failure.
            RepositoryConnection con = null;
            Repository repository = null;

            try
            {
                
                repository = new VirtuosoRepository("jdbc:virtuoso://localhost:1111", "dba", "dba");

                repository.initialize();

                con = repository.getConnection();

                String queryString = "SELECT ?s ?p ?o WHERE { ?s ?p ?o .} LIMIT 5";
                
                TupleQuery tupleQuery = con.prepareTupleQuery(QueryLanguage.SPARQL, queryString);

                TupleQueryResult result = tupleQuery.evaluate();

                try
                {
                    int i = 0;
                    // LIMIT 5 keeps the result at five rows or fewer, so the 100 cap is never
                    // reached and the message box shows at most 5.
                    while (result.hasNext() && i < 100)
                    {                        
                        result.next();
                        i ++;                        
                    }
                    MessageBox.Show(i.ToString());

                }
                finally
                {
                    // The inner finally closes the result before the outer finally closes the
                    // connection and shuts down the repository.
                    result.close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (con != null)
                    con.close();

                if (repository != null)
                    repository.shutDown();
            }
        }

    }
}
