/*
 * Collects the names of all registered RDF formats once, in the static constructor, and hands out
 * copies of that list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using java.io;
using java.lang;
using org.openrdf.repository;
using org.openrdf.repository.config;
using StringBuilder = System.Text.StringBuilder;

namespace SesameWindowsClient.Definitions
{
    public class RDFFormatList
    {
        private static List<String> _formats;
        static RDFFormatList()
        {
            _formats = new List<string>();

            java.util.Iterator it = org.openrdf.rio.RDFFormat.values().iterator();
            while (it.hasNext())
            {
                System.String name = ((org.openrdf.rio.RDFFormat)it.next()).getName();
                _formats.Add(name);   
            }
        }

        public static List<String> Formats
        {
            get {
                // A new list per call, so callers can change theirs without altering the shared
                // one.
                return new List<String>(_formats);
            }
        }
    }

}
