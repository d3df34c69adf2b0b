// Stands in for Franz's AllegroGraph Java client (com.franz.agbase.AllegroGraphConnection, AllegroGraph) and its
// Sesame 2 repository (com.franz.ag.repository.AGRepository): no AllegroGraph server here, so the triple stores
// are held in this process by host, port and name.
using System.Collections.Generic;
using org.openrdf.model;
using org.openrdf.repository;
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

        public void disable() { }

        private string Key(string name)
        {
            return this.host + ":" + this.port + "/" + name;
        }

        /// <summary>Opens the store, creating it when it does not exist.</summary>
        public AllegroGraph renew(string name, string directory)
        {
            lock (stores)
            {
                AllegroGraph store;
                if (!stores.TryGetValue(this.Key(name), out store))
                {
                    store = new AllegroGraph(name);
                    stores[this.Key(name)] = store;
                }
                return store;
            }
        }

        /// <summary>Opens an existing store (renew without creating).</summary>
        public AllegroGraph access(string name, string directory)
        {
            lock (stores)
            {
                AllegroGraph store;
                if (!stores.TryGetValue(this.Key(name), out store))
                {
                    throw new org.openrdf.repository.RepositoryException("Triple store " + name + " does not exist");
                }
                return store;
            }
        }

        /// <summary>Makes a new, empty store under the name.</summary>
        public AllegroGraph create(string name, string directory)
        {
            lock (stores)
            {
                var store = new AllegroGraph(name);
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
        private readonly string name;

        internal readonly SailRepository Repository = new SailRepository(new MemoryStore());

        internal AllegroGraph(string name)
        {
            this.name = name;
        }

        public string getName()
        {
            return this.name;
        }
    }
}

namespace com.franz.ag.repository
{
    using com.franz.agbase;

    public class AGRepository : Repository
    {
        private readonly AllegroGraph store;

        public AGRepository(AllegroGraph store)
        {
            this.store = store;
        }

        public void initialize()
        {
            this.store.Repository.initialize();
        }

        public RepositoryConnection getConnection()
        {
            return this.store.Repository.getConnection();
        }

        public ValueFactory getValueFactory()
        {
            return this.store.Repository.getValueFactory();
        }

        public void shutDown()
        {
        }
    }
}
