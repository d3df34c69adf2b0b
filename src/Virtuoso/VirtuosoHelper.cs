/*
 * Builds a Sesame repository for a Virtuoso server, either through Virtuoso's own Sesame driver or
 * through dotNetRDF's Virtuoso manager behind a Sesame adapter.
 */
using virtuoso.sesame2.driver;

namespace SesameWindowsClient.Virtuoso
{
    public static class VirtuosoHelper
    {
        public static org.openrdf.repository.Repository GetRepository(
            string url,
            int port,
            string database,
            string username,
            string password,
            bool isMemory)
        {
            org.openrdf.repository.Repository rep = null;
            // The driver branch connects to "url:port" and does not use database.
            if (isMemory)
            {
                rep = new VirtuosoRepository(
                    url + ":" + port,
                    username,
                    password);
            }
            else
            {
                // Only this branch passes database along with the other connection values.
                VDS.RDF.Storage.VirtuosoManager manager = 
                    new VDS.RDF.Storage.VirtuosoManager(url, port, database, username, password);
                rep = new VDS.RDF.Interop.Sesame.DotNetRdfGenericRepository(manager);
            }
            return rep;
        }
    }
}
