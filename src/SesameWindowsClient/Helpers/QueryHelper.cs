/*
 * Runs SPARQL SELECT queries on the current repository and streams the solutions into a result
 * handler. That handler is either a Sesame writer for a chosen result format or the private CSV
 * writer. HandleTupleQuery opens the file and picks the handler, and EvaluateTupleQuery opens and
 * closes the connection around the evaluation. The handler receives the start of the result, each
 * solution and then the end, in that order. A repository must be current before either public
 * method is called.
 */
using System;
using System.IO;
using System.Text;
using org.openrdf.model;
using org.openrdf.query;
using org.openrdf.query.resultio;
using org.openrdf.repository;

namespace SesameWindowsClient.Helpers
{
    public static class QueryHelper
    {
        /// <summary>
        /// Evaluates a SPARQL SELECT query on the current repository and passes the result to the handler
        /// </summary>
        public static void EvaluateTupleQuery(string sparql, TupleQueryResultHandler handler)
        {
            // A new connection is opened for each query and closed in finally, also when the query
            // fails to parse or evaluate.
            RepositoryConnection connection = SesameRepositoryHelper.CurrentRepository.getConnection();
            try
            {
                TupleQuery query = connection.prepareTupleQuery(QueryLanguage.SPARQL, sparql);
                // Evaluation pushes every solution into the handler instead of returning a result
                // object.
                query.evaluate(handler);
            }
            finally
            {
                connection.close();
            }
        }

        /// <summary>
        /// Writes the result of a SPARQL SELECT query to a file
        /// </summary>
        /// <param name="format">result format, null means CSV</param>
        public static void HandleTupleQuery(string sparql, TupleQueryResultFormat format, string fileName)
        {
            try
            {
                if (format != null)
                {
                    // Sesame's writers need a Java output stream; it is closed in finally even
                    // when evaluation fails, which can leave a partly written file.
                    java.io.OutputStream os = new java.io.FileOutputStream(fileName);
                    try
                    {
                        EvaluateTupleQuery(sparql, QueryResultIO.createWriter(format, os));
                    }
                    finally
                    {
                        os.close();
                    }
                }
                else
                {
                    // UTF8Encoding(false) writes UTF-8 without a byte order mark, and append set
                    // to false overwrites an existing file.
                    using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
                    {
                        EvaluateTupleQuery(sparql, new CsvResultWriter(writer));
                    }
                }
            }
            catch (IOException ex)
            {
                // .NET file errors are rethrown as java.io.IOException, so callers catch one
                // exception type for both writers; only the message is kept.
                throw new java.io.IOException(ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new java.io.IOException(ex.Message);
            }
        }

        /// <summary>
        /// Writes a tuple query result as comma separated values, a header line with the binding names first
        /// </summary>
        private class CsvResultWriter : TupleQueryResultHandler
        {
            private readonly TextWriter writer;
            /// <summary>
            /// Set by startQueryResult and used as the column order of every row, so handleSolution
            /// needs startQueryResult to have run first.
            /// </summary>
            private string[] bindingNames;

            public CsvResultWriter(TextWriter writer)
            {
                this.writer = writer;
            }

            public void startQueryResult(java.util.List names)
            {
                bindingNames = new string[names.size()];
                java.util.Iterator it = names.iterator();
                for (int i = 0; it.hasNext(); i++)
                {
                    // Each name's index in the Java list becomes its column.
                    bindingNames[i] = it.next() as string;
                }
                WriteLine(bindingNames);
            }

            public void handleSolution(BindingSet bindingSet)
            {
                string[] fields = new string[bindingNames.Length];
                for (int i = 0; i < bindingNames.Length; i++)
                {
                    Value val = bindingSet.getValue(bindingNames[i]);
                    // Blank nodes are written as _: followed by their ID; other values as their
                    // plain string, so a typed literal loses its datatype.
                    if (val is BNode)
                    {
                        fields[i] = "_:" + (val as BNode).getID();
                    }
                    else if (val != null)
                    {
                        fields[i] = val.stringValue();
                    }
                    else
                    {
                        // An unbound variable gives an empty field, so every row has as many
                        // fields as the header.
                        fields[i] = string.Empty;
                    }
                }
                WriteLine(fields);
            }

            public void endQueryResult()
            {
                // Only flushes; the StreamWriter itself is closed by the using block in
                // HandleTupleQuery.
                writer.Flush();
            }

            private void WriteLine(string[] fields)
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    if (i > 0)
                        writer.Write(",");
                    string field = fields[i];
                    // A field holding a comma, quote or line break is wrapped in quotes with its
                    // quotes doubled, e.g. a,"b" becomes "a,""b""".
                    if (field.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                        field = "\"" + field.Replace("\"", "\"\"") + "\"";
                    writer.Write(field);
                }
                // Every row, the header included, ends with CR LF.
                writer.Write("\r\n");
            }
        }
    }
}
