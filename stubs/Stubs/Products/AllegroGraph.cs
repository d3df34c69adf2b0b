// Stands in for Franz's AllegroGraph Java client (com.franz.agbase.AllegroGraphConnection, AllegroGraph) and its
// Sesame 2 repository (com.franz.ag.repository.AGRepository): no AllegroGraph server here, so the triple stores
// are held in this process by host, port and name.
using System.Collections.Generic;
using org.openrdf.repository.sail;
using org.openrdf.sail.memory;

namespace com.franz.agbase
{
    public class AllegroGraphConnection
    {
        private static readonly Dictionary<string, AllegroGraph> stores = new Dictionary<string, AllegroGraph>();

        private string host = "localhost";
        private int port = 4567;

        public void setPort(int port) { this.port = port; }

        public void setHost(string host) { this.host = host; }

        public void enable() { }

        private string Key(string name)
        {
            return this.host + ":" + this.port + "/" + name;
        }

        /// <summary>Opens the store, creating it when it does not exist.</summary>
        public AllegroGraph renew(string name, string directory)
        {
            return Stubs.InProcess.Get(stores, this.Key(name), () => new AllegroGraph());
        }

        /// <summary>Makes a new, empty store under the name.</summary>
        public AllegroGraph create(string name, string directory)
        {
            lock (stores)
            {
                var store = new AllegroGraph();
                stores[this.Key(name)] = store;
                return store;
            }
        }

        /// <summary>Empties the store (creating it when it does not exist).</summary>
        public AllegroGraph replace(string name, string directory)
        {
            return this.create(name, directory);
        }
    }

    /// <summary>A triple store held in this process.</summary>
    public class AllegroGraph
    {
        internal readonly MemoryStore Store = new MemoryStore();

        internal AllegroGraph() { }
    }
}

namespace com.franz.ag.repository
{
    using com.franz.agbase;

    /// <summary>A repository over the store (its shutDown saves nothing: the store is kept in memory only).</summary>
    public class AGRepository : SailRepository
    {
        public AGRepository(AllegroGraph store) : base(store.Store) { }
    }
}
