// Stands in for Ontotext's SwiftOWLIM sail (com.ontotext.trree.owlim_ext.config.OWLIMSailFactory, OWLIMSailSchema):
// a memory store that honours noPersist and storagefolder, with RDFS entailment for any rule set but "empty".
using org.openrdf.model;
using org.openrdf.sail;
using org.openrdf.sail.config;
using org.openrdf.sail.inferencer.fc;
using org.openrdf.sail.memory;

namespace com.ontotext.trree.owlim_ext.config
{
    public static class OWLIMSailSchema
    {
        public const string NAMESPACE = "http://www.ontotext.com/trree/owlim#";
        public static readonly URI repository_type = new ValueFactory().createURI(NAMESPACE, "repository-type");
        public static readonly URI ruleset = new ValueFactory().createURI(NAMESPACE, "ruleset");
        public static readonly URI noPersist = new ValueFactory().createURI(NAMESPACE, "noPersist");
        public static readonly URI storagefolder = new ValueFactory().createURI(NAMESPACE, "storage-folder");
    }

    public class OWLIMSailFactory : SailFactory
    {
        public const string SAIL_TYPE = "swiftowlim:Sail";

        public string getSailType()
        {
            return SAIL_TYPE;
        }

        public Sail getSail(java.util.Map parameters, java.io.File dataDir, Sail baseSail)
        {
            bool noPersist = Stubs.Params.Bool(parameters, OWLIMSailSchema.noPersist, false);
            string folder = Stubs.Params.String(parameters, OWLIMSailSchema.storagefolder, "storage");
            string dir = dataDir == null ? folder : System.IO.Path.Combine(dataDir.getAbsolutePath(), folder);
            var store = new MemoryStore(new java.io.File(dir));
            store.setPersist(!noPersist);
            string rules = Stubs.Params.String(parameters, OWLIMSailSchema.ruleset, "owl-horst");
            // SwiftOWLIM's owl-horst and owl-max rule sets also apply OWL rules such as
            // owl:TransitiveProperty and owl:sameAs, but the RDFS inferencer here never derives
            // those statements.
            return rules == "empty" ? (Sail)store : new ForwardChainingRDFSInferencer(store);
        }
    }
}
