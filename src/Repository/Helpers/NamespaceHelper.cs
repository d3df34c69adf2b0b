/*
 * Keeps one shared set of namespace data: a two-column table of prefix and namespace rows, a
 * prefix-to-URI dictionary and a URI-to-prefix dictionary. RefreshNamespacesTable clears all
 * three, then reloads them from the current repository's connection. It adds each namespace
 * through AddNamespaceToTable, which writes the table and both dictionaries together.
 * RefreshNamespaceDictionaries goes the other way and rebuilds the dictionaries from the table
 * alone, for example after the table's rows have changed. GetNamespaceForPrefix reads none of this
 * state; it is a fixed lookup of well-known prefixes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using org.openrdf.model;
using org.openrdf.repository;
using SesameWindowsClient.Helpers;
using VDS.RDF.Interop.Sesame;

namespace SesameWindowsClient
{
    public static class NamespaceHelper
    {
        /// <summary>
        /// Column 0 holds the prefix and column 1 the namespace URI. RefreshNamespaceDictionaries
        /// reads the columns by these indexes.
        /// </summary>
        private static readonly DataTable namespacesTable;
        /// <summary>
        /// Cleared at the start of each reload and set back to true in its finally block.
        /// </summary>
        private static Boolean namespaceTableInitialized;

        private static readonly Dictionary<String, String> namespacesDictionary;
        /// <summary>
        /// A URI maps to a single prefix, so AddNamespaceToTable keeps only the latest prefix seen
        /// for a URI.
        /// </summary>
        private static readonly Dictionary<String, String> reverseNamespacesDictionary;

        /// <summary>
        /// reverseNamespacesDictionary is a mapping from each namespace URI to prefix
        /// </summary>
        public static Dictionary<String, String> ReverseNamespacesDictionary
        {
            get
            {
                return reverseNamespacesDictionary;
            }
        }

        /// <summary>
        /// namespacesDictionary is a mapping from prefix to namespace URI
        /// </summary>
        public static Dictionary<String, String> NamespacesDictionary
        {
            get
            {
                return namespacesDictionary;
            }
        }

        /// <summary>
        /// namespacesTable is a table of prefixes
        /// Prefix,Namespace
        /// </summary>
        public static DataTable NamespacesTable
        {
            get
            {
                return namespacesTable;
            }
        }

        public static Boolean NamespacesTableInitialized
        {
            get
            {
                return namespaceTableInitialized;
            }
        }

        /// <summary>
        /// Fills NamespacesDictionary and ReverseNamespacesDictionary with the values from NamespacesTable
        /// </summary>
        public static void RefreshNamespaceDictionaries()
        {
            // Both dictionaries are emptied first, so their new contents come only from the
            // table's current rows.
            NamespacesDictionary.Clear();
            ReverseNamespacesDictionary.Clear();

            String prefix, ns;
            foreach (DataRow row in NamespacesTable.Rows)
            {
                // Detached rows and rows with a DBNull prefix or namespace cell are skipped, not
                // treated as errors.
                if (!DataRowState.Detached.Equals(row.RowState) && !row.IsNull(0) && !row.IsNull(1))
                {// We can't access the contents of deleted row.
                    prefix = String.Empty;
                    ns = String.Empty;
                    if (row[0] != null)
                    {
                        prefix = row[0] as String;
                    }
                    if (row[1] != null)
                    {
                        ns = row[1] as String;
                    }
                    // Rows with an empty prefix take neither branch and are silently dropped. Rows
                    // (a, U1) and (a, U2) throw "Duplicate prefix" on the second row; rows (a, U)
                    // and (b, U) throw "Duplicate namespace". After a throw, the dictionaries keep
                    // only the rows read before the failing one.
                    if (!String.Empty.Equals(prefix) && !NamespacesDictionary.ContainsKey(prefix))
                    {
                        if (ReverseNamespacesDictionary.ContainsKey(ns))
                        {
                            throw new SesameWindowsClientException("Duplicate namespace '" + ns + "'");
                        }
                        NamespacesDictionary.Add(prefix, ns);
                        ReverseNamespacesDictionary.Add(ns, prefix);
                    }
                    else if (!String.Empty.Equals(prefix))
                    {
                        throw new SesameWindowsClientException("Duplicate prefix '" + prefix + "'");
                    }
                }
            }
        }

        /// <summary>
        /// Columns are added in this order so that row indexes 0 and 1 mean prefix and namespace
        /// everywhere else in the class.
        /// </summary>
        static NamespaceHelper()
        {
            namespacesTable = new DataTable();
            namespaceTableInitialized = false;
            namespacesDictionary = new Dictionary<String, String>();
            reverseNamespacesDictionary = new Dictionary<String, String>();

            NamespacesTable.Columns.Add("Prefix");
            NamespacesTable.Columns.Add("Namespace");
        }

        /// <summary>
        /// Get the namespaces from the repository and add them to the table
        /// </summary>
        public static void RefreshNamespacesTable()
        {
            // Returns before anything is cleared, so the table, both dictionaries and the
            // initialized flag keep their earlier values.
            if (SesameRepositoryHelper.CurrentRepository is DotNetRdfGenericRepository)
                return; // Namespaces are already handled by dotNetRDF IGenericSesameRepository

            namespaceTableInitialized = false;
            NamespacesTable.Clear();
            NamespacesDictionary.Clear();
            ReverseNamespacesDictionary.Clear();

            // With no current repository, the table and dictionaries stay empty and the flag stays
            // false, because this return comes before the try block.
            if (SesameRepositoryHelper.CurrentRepository == null)
                return;

            // This connection is closed in the finally block, whether loading succeeds or throws.
            RepositoryConnection connection = SesameRepositoryHelper.CurrentRepository.getConnection();

            try
            {
                RepositoryResult iterator = connection.getNamespaces();

                while (iterator.hasNext())
                {
                    Namespace myNamespace = iterator.next() as Namespace;

                    String prefix = myNamespace.getPrefix();
                    String name = myNamespace.getName();

                    // When the repository reports a prefix twice, the first one wins, because
                    // AddNamespaceToTable ignores prefixes it already holds.
                    AddNamespaceToTable(prefix, name);
                }

                iterator.close();
            }
            catch (Exception e)
            {
                // Namespaces added before the error stay in the table and dictionaries, so the
                // result can be a partial list.
                MessageBox.Show("Unable to load namespaces due to the following error:" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                connection.close();
                // Runs even after an error, so a true value means a load attempt finished, not
                // that every namespace was read.
                namespaceTableInitialized = true;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the prefix is already present. Adding (a, U) then
        /// (b, U) gives a→U and b→U forward, only U→b in reverse, and two table rows. Running
        /// RefreshNamespaceDictionaries on that table would then throw "Duplicate namespace".
        /// </summary>
        public static Boolean AddNamespaceToTable(String prefix, String name)
        {
            Boolean added = false;
            if (!NamespacesDictionary.ContainsKey(prefix))
            {
                NamespacesDictionary.Add(prefix, name);
                if (ReverseNamespacesDictionary.ContainsKey(name))
                {
                    ReverseNamespacesDictionary.Remove(name);
                }
                ReverseNamespacesDictionary.Add(name, prefix);
                Object[] namespaceItems = new Object[] { prefix, name };

                NamespacesTable.Rows.Add(namespaceItems);

                added = true;
            }

            return added;
        }

        /// <summary>
        /// Provides "official" namespace for some well known prefixes
        /// </summary>
        /// <param name="prefix">Prefix</param>
        /// <returns>URI</returns>
        public static String GetNamespaceForPrefix(String prefix)
        {
            // The input is lowercased and trimmed, so " FOAF " matches "foaf". A null prefix
            // throws a NullReferenceException here.
            prefix = prefix.ToLower().Trim();

            switch (prefix)
            {
                case "bbc-pont": return "http://purl.org/ontology/po/";
                case "dbp-ont": return "http://dbpedia.org/ontology/";
                case "dbp-prop": return "http://dbpedia.org/property/";
                case "dbpedia": return "http://dbpedia.org/resource/";
                case "dbtune": return "http://dbtune.org/bbc/peel/work/";
                case "dc-term": return "http://purl.org/dc/terms/";
                case "factbook": return "http://www.daml.org/2001/12/factbook/factbook-ont#";
                case "fb": return "http://rdf.freebase.com/ns/";
                case "ff": return "http://factforge.net/";
                case "foaf": return "http://xmlns.com/foaf/0.1/";
                case "geo-ont": return "http://www.geonames.org/ontology#";
                case "geo-pos": return "http://www.w3.org/2003/01/geo/wgs84_pos#";
                case "geonames": return "http://sws.geonames.org/";
                case "gr": return "http://purl.org/goodrelations/v1#";
                case "lingvoj": return "http://www.lingvoj.org/ontology#";
                case "music-ont": return "http://purl.org/ontology/mo/";
                case "nytimes": return "http://data.nytimes.com/";
                case "oasis": return "http://psi.oasis-open.org/iso/639/#";
                case "om": return "http://www.ontotext.com/owlim/";
                case "opencyc": return "http://sw.opencyc.org/concept/";
                case "opencyc-en": return "http://sw.opencyc.org/2008/06/10/concept/en/";
                case "ot": return "http://www.ontotext.com/";
                case "owl": return "http://www.w3.org/2002/07/owl#";
                case "protonkm": return "http://proton.semanticweb.org/2005/04/protonkm#";
                case "protons": return "http://proton.semanticweb.org/2005/04/protons#";
                case "protont": return "http://proton.semanticweb.org/2005/04/protont#";
                case "protonu": return "http://proton.semanticweb.org/2005/04/protonu#";
                case "rdf": return "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
                case "rdfs": return "http://www.w3.org/2000/01/rdf-schema#";
                case "skos": return "http://www.w3.org/2004/02/skos/core#";
                case "sw-vocab": return "http://www.w3.org/2003/06/sw-vocab-status/ns#";
                case "ub": return "http://www.lehigh.edu/~zhp2/2004/0401/univ-bench.owl#";
                case "umbel": return "http://umbel.org/umbel#";
                case "umbel-ac": return "http://umbel.org/umbel/ac/";
                case "umbel-en": return "http://umbel.org/umbel/ne/wikipedia/";
                case "umbel-sc": return "http://umbel.org/umbel/sc/";
                case "wordn-sc": return "http://www.w3.org/2006/03/wn/wn20/schema/";
                case "wordnet": return "http://www.w3.org/2006/03/wn/wn20/instances/";
                case "wordnet16": return "http://xmlns.com/wordnet/1.6/";
                case "xsd": return "http://www.w3.org/2001/XMLSchema#";
                case "yago": return "http://mpii.de/yago/resource/";
                // Not official - just examples, some prefixes first use are case sensitive so namespace needs to be changed from default to "http://dbpedia.org/property/" to work.
                case "dbpedia2": return "http://dbpedia.org/property/";

                // Unknown prefixes give an empty string rather than null, so callers should test
                // for String.Empty.
                default: return String.Empty;
            }
        }
    }
}
