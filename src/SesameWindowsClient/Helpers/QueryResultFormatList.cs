/*
 * Maps the names of the registered tuple query result formats to their format objects, built once
 * in the static constructor. Formats lists those names with "CSV" appended, and GetFormatForName
 * turns a selected name back into a format object.
 */
using System;
using System.Collections.Generic;
using org.openrdf.rio;
using info.aduna.lang;
using org.openrdf.query.resultio;

namespace SesameWindowsClient.Definitions
{
    public class QueryResultFormatList
    {
        private static Dictionary<string, TupleQueryResultFormat> formats;

        static QueryResultFormatList()
        {
            formats = new Dictionary<string, TupleQueryResultFormat>();

            java.util.Iterator it = TupleQueryResultFormat.values().iterator();
            while (it.hasNext())
            {
                TupleQueryResultFormat format = it.next() as TupleQueryResultFormat;
                // Dictionary.Add throws on a repeated name, which here would fail the type
                // initializer.
                formats.Add(format.getName(), format);
            }
        }

        public static List<String> Formats
        {
            get
            {
                List<String> list = new List<string>();
                foreach (var item in formats)
                {
                    list.Add(item.Key);
                }
                // Added after the registered names, so GetFormatForName returns null for "CSV"
                // unless the registry itself has that name.
                list.Add("CSV");
                return list;
            }
        }

        /// <summary>
        /// Returns null for any name missing from the map, so callers must handle null.
        /// </summary>
        public static TupleQueryResultFormat GetFormatForName(String formatName)
        {
            if (formats.ContainsKey(formatName))
            {
                return formats[formatName];
            }
            else return null;
        }

    }

}
