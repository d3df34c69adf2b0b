// Stands in for OpenLink's Virtuoso Sesame 2 driver (virtuoso.sesame2.driver.VirtuosoRepository) and dotNetRDF's
// VDS.RDF.Storage.VirtuosoManager: no Virtuoso server here, so both keep their data in this process.
using System.Collections.Generic;
using org.openrdf.repository.sail;
using org.openrdf.sail.memory;
using VDS.RDF;
using VDS.RDF.Query.Datasets;
using VDS.RDF.Storage;

namespace virtuoso.sesame2.driver
{
    /// <summary>A repository held in this process: the same url gives the same store while the process runs.</summary>
    public class VirtuosoRepository : SailRepository
    {
        private static readonly Dictionary<string, MemoryStore> stores = new Dictionary<string, MemoryStore>();

        public VirtuosoRepository(string url, string user, string password) : base(Stubs.InProcess.Get(stores, url, () => new MemoryStore())) { }
    }
}

namespace VDS.RDF.Storage
{
    /// <summary>dotNetRDF's InMemoryManager under Virtuoso's name: one store per server/port/database while the process runs.</summary>
    public class VirtuosoManager : InMemoryManager
    {
        private static readonly Dictionary<string, TripleStore> stores = new Dictionary<string, TripleStore>();

        public VirtuosoManager(string server, int port, string db, string user, string password)
            : base(new InMemoryDataset(Stubs.InProcess.Get(stores, server + ":" + port + "/" + db, () => new TripleStore()), true, false))
        {
        }
    }
}
