/*
 * Opens an AllegroGraph server connection and returns a Sesame-style repository for one store,
 * picked by how the caller asks to reach it: access, create, renew or replace.
 */
using com.franz.agbase;
using com.franz.ag.repository;
using SesameWindowsClient.Definitions;

namespace SesameWindowsClient.AG
{
    public static class AllegroGraphHelper
    {
        public static org.openrdf.repository.Repository GetRepository(
            string url,
            int port,
            string repositoryID,
            AccessType accessType)
        {
            AllegroGraphConnection conn = new AllegroGraphConnection();
            conn.setPort(port);
            conn.setHost(url);
            conn.enable();
            // Passed as the location argument to each store call below.
            string host = ".";
            AllegroGraph ags = null;
            switch (accessType)
            {
                // Access and Renew both call renew.
                case AccessType.Access:
                    ags =conn.renew(repositoryID, host);
                    break;
                case AccessType.Create:
                    ags = conn.create(repositoryID, host);
                    break;
                case AccessType.Renew:
                    ags = conn.renew(repositoryID, host);
                    break;
                case AccessType.Replace:
                    ags = conn.replace(repositoryID, host);
                    break;
            }
            // An AccessType outside the four cases leaves ags null, and that null is still
            // wrapped.
            return new AGRepository(ags);
        }
    }
}
