/*
 * Keeps a most-recently-used list of server URLs in an embedded db4o file under the data storage
 * directory. Each read or write opens the file and closes it in a finally block, so nothing is
 * held open between calls. Reading an empty store seeds it with three default endpoints and reads
 * again. Adding a URL either refreshes the timestamp of a known one or stores a new one, evicting
 * the oldest once the store is full.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Db4objects.Db4o;

namespace SesameWindowsClient.Helpers
{
    public class ServerUrlCache
    {
        /// <summary>
        /// Opens a new container on each call; the caller owns it and must close it, as both
        /// members below do.
        /// </summary>
        private static IObjectContainer GetServerUrlCacheDb()
        {
            return Db4oEmbedded.OpenFile(Db4oEmbedded.NewConfiguration(),
                SesameRepositoryHelper.DataStorageBaseDir + Path.DirectorySeparatorChar + "RecentServerUrls");
        }

        public static List<string> CachedUrls
        {
            get{
                List<string> result = new List<string> ();
                var cache = GetServerUrlCacheDb();
                try
                {

                    var serverUrls = cache.QueryByExample(
                        typeof(ServerUrl));

                    foreach (ServerUrl url in serverUrls)
                    {
                        result.Add(url.Text);
                    }
                }
                finally
                {
                    cache.Close();
                }

                // Seeding runs after the container is closed, because AddToCache opens the same
                // file itself; the recursive read then finds the three stored URLs.
                if (result.Count == 0)
                {
                    AddToCache(
                        "http://localhost:8080/openrdf-sesame",
                        "http://factforge.net/sparql",
                        "http://dbpedia.org/sparql");
                    return CachedUrls;
                }
                return result;
            }
        }

        public static void AddToCache(params string[] urls)
        {
            var cache = GetServerUrlCacheDb();
            try
            {
            foreach (string url in urls)
            {
                    // Queried again for each URL, so entries stored earlier in the same call are
                    // counted and matched.
                    IObjectSet serverUrls = cache.QueryByExample(
                        typeof(ServerUrl));

                    ServerUrl toChange = null;
                    foreach (ServerUrl sUrl in serverUrls)
                    {
                        if (sUrl.Text.Equals(url))
                        {
                            toChange = sUrl;
                            break;
                        }
                    }

                    if (toChange != null)
                    {
                        toChange.LastUsed = DateTime.Now;
                        // Deleted and stored again so the new LastUsed is persisted.
                        cache.Delete(toChange);
                        cache.Store(toChange);
                    }
                    else
                    {
                        var newServerUrl = new ServerUrl();
                        newServerUrl.Text = url;
                        newServerUrl.LastUsed = DateTime.Now;

                        // With 8 entries stored nothing is evicted and the count becomes 9; with 9
                        // stored the oldest is removed first, so the count stays at 9.
                        if (serverUrls.Count > 8)
                        {
                            // The new entry is the starting candidate, so any stored entry with an
                            // earlier LastUsed replaces it.
                            ServerUrl toDelete = newServerUrl;
                            foreach (ServerUrl sUrl in serverUrls)
                            {
                                if (sUrl.LastUsed < toDelete.LastUsed)
                                {
                                    toDelete = sUrl;
                                }
                            }
                            cache.Delete(toDelete);
                        }

                        cache.Store(newServerUrl);
                    }
                    
                }
            }
            finally
            {
                cache.Close();
            }
        }

    }
}
