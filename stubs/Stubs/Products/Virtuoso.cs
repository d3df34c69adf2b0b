// Stands in for OpenLink's Virtuoso Sesame 2 driver (virtuoso.sesame2.driver.VirtuosoRepository) and dotNetRDF's
// VDS.RDF.Storage.VirtuosoManager: no Virtuoso server here, so both keep their data in this process.
using System.Collections.Generic;
using org.openrdf.model;
using org.openrdf.repository;
using org.openrdf.repository.sail;
using org.openrdf.sail.memory;
using VDS.RDF;
using VDS.RDF.Query.Datasets;
using VDS.RDF.Storage;

namespace virtuoso.sesame2.driver
{
    /// <summary>A repository held in this process: the same url gives the same store while the process runs.</summary>
    public class VirtuosoRepository : Repository
    {
        private static readonly Dictionary<string, SailRepository> stores = new Dictionary<string, SailRepository>();

        private readonly SailRepository repository;

        public VirtuosoRepository(string url, string user, string password)
        {
            lock (stores)
            {
                if (!stores.TryGetValue(url, out this.repository))
                {
                    this.repository = new SailRepository(new MemoryStore());
                    stores[url] = this.repository;
                }
            }
        }

        public void initialize()
        {
            this.repository.initialize();
        }

        public RepositoryConnection getConnection()
        {
            return this.repository.getConnection();
        }

        public ValueFactory getValueFactory()
        {
            return this.repository.getValueFactory();
        }

        public void shutDown()
        {
        }
    }
}

namespace VDS.RDF.Storage
{
    /// <summary>dotNetRDF's InMemoryManager under Virtuoso's name: one store per server/port/database while the process runs.</summary>
    public class VirtuosoManager : InMemoryManager
    {
        private static readonly Dictionary<string, TripleStore> stores = new Dictionary<string, TripleStore>();

        public VirtuosoManager(string server, int port, string db, string user, string password)
            : base(new InMemoryDataset(GetStore(server + ":" + port + "/" + db), true, false))
        {
        }

        private static TripleStore GetStore(string key)
        {
            lock (stores)
            {
                TripleStore store;
                if (!stores.TryGetValue(key, out store))
                {
                    store = new TripleStore();
                    stores[key] = store;
                }
                return store;
            }
        }
    }
}
