// Stands in for Sesame 2's SAIL layer: org.openrdf.sail (Sail), org.openrdf.sail.memory (MemoryStore),
// org.openrdf.sail.nativerdf (NativeStore), org.openrdf.sail.inferencer.fc (ForwardChainingRDFSInferencer,
// DirectTypeHierarchyInferencer), org.openrdf.sail.config (SailFactory, SailRegistry), the store config schemas
// and org.openrdf.repository.sail.SailRepository. All stores are one dotNetRDF in-memory store (Stubs.RdfStore).
using System;
using System.Collections.Generic;
using org.openrdf.model;
using org.openrdf.repository;
using Stubs;

namespace org.openrdf.sail
{
    public interface Sail
    {
        void initialize();

        void shutDown();
    }
}

namespace org.openrdf.sail.memory
{
    /// <summary>An in-memory store, persisted in its data folder when persist is set.</summary>
    public class MemoryStore : StoreSail
    {
        private readonly java.io.File dataDir;
        private bool persist;

        public MemoryStore() { }

        public MemoryStore(java.io.File dataDir)
        {
            this.dataDir = dataDir;
        }

        public void setPersist(bool persist) { this.persist = persist; }

        internal override RdfStore CreateStore()
        {
            return new RdfStore(this.persist && this.dataDir != null ? this.dataDir.getAbsolutePath() : null, null);
        }
    }
}

namespace org.openrdf.sail.nativerdf
{
    /// <summary>A store always persisted in its folder, marked there by the file nativerdf.ver.</summary>
    public class NativeStore : StoreSail
    {
        private const string MarkerFileName = "nativerdf.ver";

        private readonly java.io.File dataDir;

        public NativeStore(java.io.File dataDir)
        {
            this.dataDir = dataDir;
        }

        internal override RdfStore CreateStore()
        {
            return new RdfStore(this.dataDir.getAbsolutePath(), MarkerFileName);
        }
    }
}

namespace org.openrdf.sail.inferencer.fc
{
    using org.openrdf.sail;

    /// <summary>RDFS entailment over the base store, seen by reads and queries that include inferred statements.</summary>
    public class ForwardChainingRDFSInferencer : StackedSail
    {
        public ForwardChainingRDFSInferencer(Sail baseSail) : base(baseSail, true) { }
    }

    /// <summary>Plain pass-through stand-in (no direct-type statements are added).</summary>
    public class DirectTypeHierarchyInferencer : StackedSail
    {
        public DirectTypeHierarchyInferencer(Sail baseSail) : base(baseSail, false) { }
    }
}

namespace org.openrdf.sail.memory.config
{
    public static class MemoryStoreSchema
    {
        public const string NAMESPACE = "http://www.openrdf.org/config/sail/memory#";
        public static readonly URI PERSIST = new ValueFactory().createURI(NAMESPACE, "persist");
        public static readonly URI SYNC_DELAY = new ValueFactory().createURI(NAMESPACE, "syncDelay");
    }
}

namespace org.openrdf.sail.nativerdf.config
{
    public static class NativeStoreSchema
    {
        public const string NAMESPACE = "http://www.openrdf.org/config/sail/native#";
        public static readonly URI TRIPLE_INDEXES = new ValueFactory().createURI(NAMESPACE, "tripleIndexes");
    }
}

namespace org.openrdf.sail.config
{
    using org.openrdf.sail;

    /// <summary>Makes a sail of one type from the config parameters (keys are schema URIs).</summary>
    public interface SailFactory
    {
        string getSailType();

        /// <summary>The sail; baseSail is the store below it in the stack (null for a base store).</summary>
        Sail getSail(java.util.Map parameters, java.io.File dataDir, Sail baseSail);
    }

    /// <summary>The sail factories by type; holds the four openrdf types from the start.</summary>
    public class SailRegistry
    {
        private static readonly SailRegistry instance = new SailRegistry();

        private readonly Dictionary<string, SailFactory> factories = new Dictionary<string, SailFactory>();

        private SailRegistry()
        {
            this.add(new MemoryStoreFactory());
            this.add(new NativeStoreFactory());
            this.add(new RdfsInferencerFactory());
            this.add(new DirectTypeInferencerFactory());
        }

        public static SailRegistry getInstance()
        {
            return instance;
        }

        public void add(SailFactory factory)
        {
            lock (this.factories)
            {
                this.factories[factory.getSailType()] = factory;
            }
        }

        /// <summary>The factory for the type, or null.</summary>
        public SailFactory get(string sailType)
        {
            lock (this.factories)
            {
                SailFactory f;
                return sailType != null && this.factories.TryGetValue(sailType, out f) ? f : null;
            }
        }
    }
}

namespace org.openrdf.repository.sail
{
    using org.openrdf.sail;

    /// <summary>A repository over a sail (store stack).</summary>
    public class SailRepository : Repository
    {
        private readonly Sail sail;

        public SailRepository(Sail sail)
        {
            this.sail = sail;
        }

        public void initialize()
        {
            this.sail.initialize();
        }

        public RepositoryConnection getConnection()
        {
            return new SailConnection(((IStoreSail)this.sail).Store);
        }

        public void shutDown()
        {
            this.sail.shutDown();
        }
    }
}

namespace Stubs
{
    using org.openrdf.sail;
    using org.openrdf.sail.config;
    using org.openrdf.sail.inferencer.fc;
    using org.openrdf.sail.memory;
    using org.openrdf.sail.memory.config;
    using org.openrdf.sail.nativerdf;

    /// <summary>A sail that is backed by an RdfStore.</summary>
    internal interface IStoreSail
    {
        RdfStore Store { get; }
    }

    /// <summary>Base of MemoryStore and NativeStore: a sail over an RdfStore of its own, loaded at initialize and saved at shutDown.</summary>
    public abstract class StoreSail : Sail, IStoreSail
    {
        private RdfStore store;

        internal abstract RdfStore CreateStore();

        RdfStore IStoreSail.Store
        {
            get
            {
                this.initialize();
                return this.store;
            }
        }

        public void initialize()
        {
            if (this.store == null)
            {
                this.store = this.CreateStore();
                this.store.Load();
            }
        }

        public void shutDown()
        {
            if (this.store != null)
            {
                this.store.Save();
            }
        }
    }

    /// <summary>Base of the inferencers: a sail over the base sail's store, switching on RDFS entailment there when inferencing.</summary>
    public abstract class StackedSail : Sail, IStoreSail
    {
        private readonly Sail baseSail;
        private readonly bool inferencing;

        internal StackedSail(Sail baseSail, bool inferencing)
        {
            this.baseSail = baseSail;
            this.inferencing = inferencing;
        }

        RdfStore IStoreSail.Store
        {
            get
            {
                RdfStore store = ((IStoreSail)this.baseSail).Store;
                store.Inferencing |= this.inferencing;
                return store;
            }
        }

        public void initialize()
        {
            this.baseSail.initialize();
        }

        public void shutDown()
        {
            this.baseSail.shutDown();
        }
    }

    /// <summary>A connection straight onto an RdfStore.</summary>
    internal class SailConnection : StoreConnection
    {
        private readonly RdfStore store;

        public SailConnection(RdfStore store)
        {
            this.store = store;
        }

        protected override List<Statement> Match(Resource subj, URI pred, Value obj, bool includeInferred, Resource[] contexts)
        {
            return this.store.Match(subj, pred, obj, includeInferred, contexts);
        }

        protected override List<Resource> Contexts() { return this.store.ContextIDs(); }

        protected override void DoAdd(List<Statement> statements) { this.store.Add(statements); }

        protected override void DoRemove(Resource subj, URI pred, Value obj, Resource[] contexts) { this.store.Remove(subj, pred, obj, contexts); }

        protected override List<Namespace> Namespaces() { return this.store.Namespaces(); }

        protected override void DoSetNamespace(string prefix, string name) { this.store.SetNamespace(prefix, name); }

        protected override void DoClearNamespaces() { this.store.ClearNamespaces(); }

        protected override object Evaluate(VDS.RDF.Query.SparqlQuery query, bool includeInferred)
        {
            return this.store.Query(query, includeInferred);
        }

        protected override void Persist()
        {
            this.store.Save();
        }
    }

    /// <summary>Reads config parameters that may be boxed values or strings.</summary>
    internal static class Params
    {
        /// <summary>The value under the key (a Value as its string), or null.</summary>
        private static object Get(java.util.Map parameters, URI key)
        {
            object v = parameters == null ? null : parameters.get(key);
            return v is Value ? ((Value)v).stringValue() : v;
        }

        public static bool Bool(java.util.Map parameters, URI key, bool defaultValue)
        {
            object v = Get(parameters, key);
            return v == null ? defaultValue : Convert.ToBoolean(v);
        }

        public static string String(java.util.Map parameters, URI key, string defaultValue)
        {
            object v = Get(parameters, key);
            return v == null ? defaultValue : v.ToString();
        }
    }

    internal class MemoryStoreFactory : SailFactory
    {
        public string getSailType() { return "openrdf:MemoryStore"; }

        public Sail getSail(java.util.Map parameters, java.io.File dataDir, Sail baseSail)
        {
            var store = new MemoryStore(dataDir);
            store.setPersist(Params.Bool(parameters, MemoryStoreSchema.PERSIST, false));
            return store;
        }
    }

    internal class NativeStoreFactory : SailFactory
    {
        public string getSailType() { return "openrdf:NativeStore"; }

        public Sail getSail(java.util.Map parameters, java.io.File dataDir, Sail baseSail)
        {
            // the triple indexes are not used: one dotNetRDF store serves every pattern
            return new NativeStore(dataDir);
        }
    }

    internal class RdfsInferencerFactory : SailFactory
    {
        public string getSailType() { return "openrdf:ForwardChainingRDFSInferencer"; }

        public Sail getSail(java.util.Map parameters, java.io.File dataDir, Sail baseSail)
        {
            return new ForwardChainingRDFSInferencer(baseSail);
        }
    }

    internal class DirectTypeInferencerFactory : SailFactory
    {
        public string getSailType() { return "openrdf:DirectTypeHierarchyInferencer"; }

        public Sail getSail(java.util.Map parameters, java.io.File dataDir, Sail baseSail)
        {
            return new DirectTypeHierarchyInferencer(baseSail);
        }
    }
}
