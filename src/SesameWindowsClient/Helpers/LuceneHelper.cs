using System;
using System.Collections.Generic;
using System.Linq;
using Lucene.Net.Store;
using Lucene.Net.Documents;
using Lucene.Net.QueryParsers;

namespace SesameWindowsClient
{
    public static class LuceneHelper
    {
        /// <summary>
        /// Builds a fresh in-memory index of the given queries on every call. It returns new Query
        /// objects holding the stored fields and a Score, highest first. Fields that were not
        /// selected are stored but not indexed, so they can be read back but never match. Syntax
        /// errors in the pattern reach the caller from Parse.
        /// </summary>
        public static List<Query> Search(string pattern, List<Query> input, bool SearchInTitle, bool SearchInSPARQL, bool SearchInDescription)
        {
            Directory ramDir = new RAMDirectory();
            Lucene.Net.Analysis.Analyzer analyzer = new Lucene.Net.Analysis.Standard.StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_48);
            Lucene.Net.Index.IndexWriter w = new Lucene.Net.Index.IndexWriter(ramDir, new Lucene.Net.Index.IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer));

            foreach (Query query in input)
            {
                // make a new, empty document
                Document doc = new Document();

                // Add the fields you want to be searchable here.
                Field title = new Field("title", query.Title, Field.Store.YES, SearchInTitle ? Field.Index.ANALYZED : Field.Index.NO);
                Field SPARQL = new Field("SPARQL", query.SPARQL, Field.Store.YES, SearchInSPARQL ? Field.Index.ANALYZED : Field.Index.NO);
                Field description = new Field("description", query.Description, Field.Store.YES, SearchInDescription ? Field.Index.ANALYZED : Field.Index.NO);

                doc.Add(title);
                doc.Add(SPARQL);
                doc.Add(description);

                // Let the writer do its magic!
                w.AddDocument(doc);
            }
            // IndexWriter requires us to explicitly close it when we're done.
            w.Dispose();


            // Now create an Index Searcher. Give it the RAM directory created by the IndexWriter
            Lucene.Net.Search.IndexSearcher searcher = new Lucene.Net.Search.IndexSearcher(Lucene.Net.Index.DirectoryReader.Open(ramDir));

            List<string> fieldsToSearchIn = new List<string>();
            if (SearchInTitle) fieldsToSearchIn.Add("title");
            if (SearchInSPARQL) fieldsToSearchIn.Add("SPARQL");
            if (SearchInDescription) fieldsToSearchIn.Add("description");

            // Create a query parser instance, to parse the query from user's input.

            // Using the analyzer that we used before is important!
            Lucene.Net.QueryParsers.Classic.MultiFieldQueryParser queryParser = new Lucene.Net.QueryParsers.Classic.MultiFieldQueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_48, fieldsToSearchIn.ToArray(), analyzer);

            // Parse the query. If user enters "foo \"comparison operators > "), the query parser might barf with a syntax exception. We're ok with that
            Lucene.Net.Search.Query queryToPerform = queryParser.Parse(pattern);


            // Now, search the collection:
            Lucene.Net.Search.TopDocs hits = searcher.Search(queryToPerform, input.Count + 1);
            // The search above asks for input.Count + 1 hits, more than there are documents, so
            // every match is returned. The +1 also keeps the limit at 1 when the input is empty.
            List<Query> resultQueries = new List<Query>();
            // Build a query object from each resulting index item
            for (int i = 0; i < hits.ScoreDocs.Length; i++)
            {
                // This Query is the application's type. The Lucene query above is written with its
                // full name to keep the two apart.
                Query query = new Query();
                query.Title = searcher.Doc(hits.ScoreDocs[i].Doc).GetField("title").GetStringValue();
                query.SPARQL = searcher.Doc(hits.ScoreDocs[i].Doc).GetField("SPARQL").GetStringValue();
                query.Description = searcher.Doc(hits.ScoreDocs[i].Doc).GetField("description").GetStringValue();
                query.Score = hits.ScoreDocs[i].Score;
                resultQueries.Add(query);
            }

            // Hits already arrive in score order. OrderByDescending is stable, so equal scores
            // keep that order.
            var sortedQueries = resultQueries.OrderByDescending(p => p.Score).ToList<Query>();
            // The writer was disposed before the reader was opened, which commits the documents so
            // the reader can see them. Here the reader goes first, then the directory it reads
            // from, then the analyzer.
            searcher.IndexReader.Dispose();
            ramDir.Dispose();
            analyzer.Dispose();
            return sortedQueries;

        }
    }
}
