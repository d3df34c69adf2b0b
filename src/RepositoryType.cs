/*
 * Defines repository store kinds as human-readable label constants and exposes a list of the
 * supported ones.
 */
using System;
using System.Collections.Generic;

namespace SesameWindowsClient.Definitions
{
    public class RepositoryType
    {
        /// <summary>
        /// Each value is a full descriptive label, and that same string is what SupportedTypes
        /// hands out.
        /// </summary>
        public const string MEM_RDF = "Sesame Memory Store";
        public const string MEM_RDFS = "Sesame Memory Store + RDFS reasoning";
        public const string MEM_RDFS_DT = "Sesame Memory Store + RDFS + DirectType reasoning";
        public const string NATIVE = "Sesame Native Store";
        public const string NATIVE_RDFS = "Sesame Native Store + RDFS reasoning";
        public const string NATIVE_RDFS_DT = "Sesame Native Store + RDFS + DirectType reasoning";

        public const string VIRTUOSO = "Virtuoso Store";

        public const string SWIFTOWLIM="Ontotext SwiftOWLIM - Memory store + OWL Reasoning - v3.4.3012";

        /// <summary>
        /// The list holds seven of the eight constants, with VIRTUOSO left out.
        /// </summary>
        public static List<string> SupportedTypes
        {
            get
            {
                // A new list is built on every read, so a caller that modifies it does not change
                // what later reads return.
                return new List<string> { 
                    MEM_RDF, 
                    MEM_RDFS, 
                    MEM_RDFS_DT, 
                    NATIVE, 
                    NATIVE_RDFS, 
                    NATIVE_RDFS_DT, 
                    SWIFTOWLIM
                    };
            }

        }
    }
}
