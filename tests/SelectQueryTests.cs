/*
 * Tests SELECT handling in the main window against a local memory repository that Open fills with
 * 45 people. The tests cover evaluation into the grid, rendering of result terms, removal and
 * generation of PREFIX lines, error messages, paged result windows, saving in four file formats
 * and an ASK add-in. Every test except the ClearNSFromQuery theory calls Open for a new window and
 * repository and then drives it through controls, keys and button handlers.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public class SelectQueryTests
    {
        // a window with the local memory repository "foaf" open: 45 people, p1 knows two more
        static MainWindow Open()
        {
            MainWindow w = Ui.NewWindow();
            Ui.OpenNewLocalRepository(w, "foaf");
            string ttl = "@prefix foaf: <http://xmlns.com/foaf/0.1/> .\n@prefix ex: <http://example.org/people/> .\n";
            for (int i = 1; i <= 45; i++)
                ttl += "ex:p" + i + " a foaf:Person ; foaf:name \"Person " + i + "\" .\n";
            // p1 gets two more statements, knowing an outside IRI and a blank node that has its
            // own name, so the data holds 45×2+3 = 93 statements, and the blank node is the only
            // blank subject.
            ttl += "ex:p1 foaf:knows <http://other.org/x> , [ foaf:name \"Anon\" ] .\n";
            Ui.Load(org.openrdf.rio.RDFFormat.TURTLE, ttl);
            return w;
        }

        static TextBox Query(MainWindow w)
        {
            return Ui.Get<TextBox>(w, "selectQueryTextBox");
        }

        [Fact]
        public void EvaluateShowsResultInGridWithRepositoryPrefixes()
        {
            MainWindow w = Open();
            // The typed PREFIX line must vanish on evaluation. The filter keeps p1's four
            // statements (type, name, two knows) plus the blank node's name, giving the 5 results
            // checked below.
            Query(w).Text = "PREFIX old: <http://old.org/>\r\nSELECT ?s ?p ?o WHERE { ?s ?p ?o FILTER(?s = ex:p1 || isBlank(?s)) }";
            Ui.Press(w, Keys.F5);

            // "Repository defined": typed PREFIX lines are dropped, the namespace table's are used
            Assert.Equal("SELECT ?s ?p ?o WHERE { ?s ?p ?o FILTER(?s = ex:p1 || isBlank(?s)) }", Query(w).Text);
            Assert.Matches(@"^5 query results \(took \d+ ms\)$", w.selectQueryResultLabel.Text);
            // Columns are joined with '|'. IRIs whose namespace is in the table show prefixed, and
            // all others show in angle brackets.
            string[] rows = Ui.Rows(w.queryResultGridView, "|");
            Assert.Contains("ex:p1|<http://www.w3.org/1999/02/22-rdf-syntax-ns#type>|foaf:Person", rows);
            Assert.Contains("ex:p1|foaf:name|\"Person 1\"", rows);
            Assert.Contains("ex:p1|foaf:knows|<http://other.org/x>", rows);
            // The blank node's label is generated, so only its "_:" start and the rest of the row
            // are checked.
            Assert.Contains(rows, r => r.StartsWith("_:") && r.EndsWith("|foaf:name|\"Anon\""));
        }

        [Fact]
        public void CreateDataTableRendersPrefixedNamesElseNTriples()
        {
            MainWindow w = Open();
            // One value per rendering case: a prefixable IRI, an IRI under the ex namespace whose
            // remainder holds a slash, an IRI outside the table, a language literal, an integer, a
            // literal with an escaped quote, and UNDEF.
            Query(w).Text = "SELECT ?v WHERE { VALUES ?v { ex:p1 <http://example.org/people/a/b> <http://other.org/x> \"Al\"@en 42 \"a\\\"b\" UNDEF } }";
            Ui.Click(w, "evaluateSelectQueryButton_Click");

            // Only the first value gets a prefixed name. The integer keeps its full datatype, the
            // quote stays escaped, and UNDEF shows as an empty cell.
            Assert.Equal(new[] { "ex:p1", "<http://example.org/people/a/b>", "<http://other.org/x>", "\"Al\"@en",
                "\"42\"^^<http://www.w3.org/2001/XMLSchema#integer>", "\"a\\\"b\"", "" }, Ui.Rows(w.queryResultGridView));
        }

        [Theory]
        [InlineData("PREFIX old: <http://old.org/>\nSELECT ?s", "SELECT ?s")]
        [InlineData("# all\n  select * { ?s ?p ?o }", "select * { ?s ?p ?o }")]
        public void ClearNSFromQueryKeepsTheQueryFromSelectOn(string query, string expected)
        {
            // Everything before the select keyword goes, in either case: PREFIX lines, comments
            // and leading spaces.
            Assert.Equal(expected, Ui.NewWindow().ClearNSFromQuery(query));
        }

        [Fact]
        public void QueryMistakesGetTheirMessages()
        {
            MainWindow w = Open();
            using (var d = new Dialogs(DialogResult.OK))
            {
                // Three mistakes in a row: a triple pattern missing its object, an empty query,
                // and a valid query of the wrong form. Each must give exactly one dialog, in this
                // order.
                Query(w).Text = "SELECT ?s WHERE { ?s ?p }";
                Ui.Click(w, "evaluateSelectQueryButton_Click");
                Query(w).Text = "";
                Ui.Click(w, "evaluateSelectQueryButton_Click");
                Query(w).Text = "ASK { ?s ?p ?o }";
                Ui.Click(w, "evaluateSelectQueryButton_Click");

                Assert.Equal(3, d.Texts.Count);
                Assert.StartsWith("SPARL syntax error: ", d.Texts[0]);
                Assert.Equal(": Empty query!", d.Texts[1]);
                Assert.Equal("Error executing query: An error while executing the query: \r\n\r\nQuery is not a SPARQL SELECT query.", d.Texts[2]);
            }
        }

        [Fact]
        public void GroundPatternWithoutMatchGivesNoRows()
        {
            MainWindow w = Open();
            using (var d = new Dialogs(DialogResult.OK))
            {
                // The ground pattern that holds gives one row, the one that doesn't hold gives
                // none, and neither raises a dialog.
                Assert.Single(Ui.Select(w, "SELECT * WHERE { ex:p1 a foaf:Person }"));
                Assert.Empty(Ui.Select(w, "SELECT * WHERE { ex:p1 foaf:knows ex:p2 }"));
                Assert.Empty(d.Texts);
            }
            Assert.StartsWith("0 query results", w.selectQueryResultLabel.Text);
        }

        [Fact]
        public void GenerateNamespacesInsertsMissingPrefixLines()
        {
            MainWindow w = Open();
            // In user-supplied mode the typed PREFIX lines are kept, unlike the repository-defined
            // mode in the first test.
            Ui.Get<RadioButton>(w, "cboxNSUserSupplied").Checked = true;
            string query = "PREFIX ex: <http://example.org/people/>\r\nSELECT ?n ?r WHERE { ex:p2 foaf:name ?n OPTIONAL { ?r dbpedia2:x ?n } }";
            Query(w).Text = query;
            // F6 puts lines for foaf and dbpedia2, which the query uses undeclared, ahead of the
            // existing text. ex is already declared and gets no second line.
            Ui.Press(w, Keys.F6);

            string expected = "PREFIX foaf: <http://xmlns.com/foaf/0.1/>\r\nPREFIX dbpedia2: <http://dbpedia.org/property/>\r\n" + query;
            Assert.Equal(expected, Query(w).Text);
            // A second run must leave the text unchanged, because prefixes that are already
            // declared are not added again.
            Ui.Click(w, "buttonGenerateNS_Click");
            Assert.Equal(expected, Query(w).Text);

            Ui.Press(w, Keys.F5);
            // The OPTIONAL part never matches, so the second column is empty after the '|'.
            Assert.Equal(new[] { "\"Person 2\"|" }, Ui.Rows(w.queryResultGridView, "|"));
        }

        [Fact]
        public void GenerateNamespacesSkipsUnknownPrefixesAndColonsInStringsIrisAndComments()
        {
            MainWindow w = Open();
            // Every colon here must be left alone: zz has no known namespace, foaf:b sits in a
            // string, SKOS:z is inside an IRI, and dbpedia2:x is in a comment.
            string query = "SELECT * WHERE { ?s zz:p \"foaf:b\", <http://x.org/SKOS:z> } # dbpedia2:x";
            Query(w).Text = query;
            w.GenerateNamespaces();
            Assert.Equal(query, Query(w).Text);
        }

        [Fact]
        public void NewWindowShowsResultPageByPage()
        {
            MainWindow w = Open();
            ComboBox pageSize = Ui.Get<ComboBox>(w, "comboBoxPageCount");
            Ui.Get<RadioButton>(w, "radioButtonLoadResultInNewWindow").Checked = true;
            Assert.True(pageSize.Visible);

            foreach (int size in new[] { 10, 20 })
            {
                pageSize.SelectedItem = size.ToString();
                Query(w).Text = "SELECT ?p ?n WHERE { ?p a foaf:Person ; foaf:name ?n }";
                Ui.Click(w, "evaluateSelectQueryButton_Click");

                // Single demands exactly one result window, so each one is closed before the next
                // page size is tried.
                QueryResultWindow rw = Application.OpenForms.OfType<QueryResultWindow>().Single();
                // Ceiling division gives the page count. At 10 per page (45+9)/10 = 5 pages, and
                // at 20 per page 64/20 = 3. The last page holds 45 % size rows, which is 5 in both
                // cases.
                int pages = (45 + size - 1) / size;
                for (int page = 1; page <= pages; page++)
                {
                    Assert.Equal("Page " + page + " of " + pages + " (45 query results)", Ui.Get<Label>(rw, "labelPage").Text);
                    Assert.Equal(page < pages ? size : 45 % size, Ui.Get<DataGridView>(rw, "gridView").RowCount);
                    Assert.Equal(page < pages, Ui.Get<Button>(rw, "buttonNext").Enabled);
                    if (page < pages)
                        Ui.Click(rw, "buttonNext_Click");
                }
                // Steps back to page 1, where Previous must be disabled.
                for (int page = pages; page > 1; page--)
                    Ui.Click(rw, "buttonPrevious_Click");
                Assert.StartsWith("Page 1 of ", Ui.Get<Label>(rw, "labelPage").Text);
                Assert.False(Ui.Get<Button>(rw, "buttonPrevious").Enabled);
                rw.Close();
            }

            // The page size box shows only when results go to a new window.
            Ui.Get<RadioButton>(w, "radioButtonLoadResultInCurrentWindow").Checked = true;
            Assert.False(pageSize.Visible);
        }

        [Fact]
        public void SaveResultWritesEachFormatAndCsv()
        {
            MainWindow w = Open();
            string dir = Ui.TempDir();
            Ui.Get<RadioButton>(w, "radioButtonOutputResultToFile").Checked = true;
            Query(w).Text = "SELECT ?p ?n WHERE { ?p foaf:name ?n FILTER(?n = \"Person 7\") }";
            // Holds triples of format name as listed, proposed file extension, and text the file
            // must contain for the single matching row, Person 7.
            string[] expected =
            {
                "SPARQL/XML", "srx", "<uri>http://example.org/people/p7</uri>",
                "SPARQL/JSON", "srj", "\"value\": \"http://example.org/people/p7\"",
                "TSV", "tsv", "?p\t?n\n<http://example.org/people/p7>\t\"Person 7\"",
                "CSV", "csv", "p,n\r\nhttp://example.org/people/p7,Person 7\r\n",
            };
            ComboBox formats = Ui.Get<ComboBox>(w, "queryResultFileFormatComboBox");
            // The combo box must list exactly the four names, in order, taken from every third
            // entry of expected.
            Assert.Equal(Enumerable.Range(0, 4).Select(i => expected[3 * i]), formats.Items.Cast<string>());

            for (int i = 0; i < expected.Length; i += 3)
            {
                formats.SelectedItem = expected[i];
                string file = Path.Combine(dir, "result" + i);
                string proposed = Ui.SaveAs(file, () => Ui.Click(w, "evaluateSelectQueryButton_Click"));
                Assert.Equal("MyQueryResult." + expected[i + 1], proposed);
                // Line endings are normalised to \n before the check, except for CSV, whose
                // expected text keeps \r\n.
                Assert.Contains(expected[i + 2], File.ReadAllText(file).Replace("\r\n", expected[i] == "CSV" ? "\r\n" : "\n"));
                // The status text names the file by its bare name.
                Assert.EndsWith("saved to file: result" + i, Ui.Status(w));
            }
        }

        [Fact]
        public void AskAddinIsFoundThroughMonoAddinsAndRuns()
        {
            // dropped into the "addins" folder beside the program, as README says
            string addins = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "addins");
            Directory.CreateDirectory(addins);
            // The add-in is copied before Open, so the window built there finds it; the third
            // argument overwrites a copy left by an earlier run.
            File.Copy(Ui.CheckoutFile("examples/SparqlAskAddin/bin/Debug/net48/SparqlAskAddin.dll"), Path.Combine(addins, "SparqlAskAddin.dll"), true);

            MainWindow w = Open();
            ComboBox evaluate = Ui.Get<ComboBox>(w, "comboBoxEvaluate");
            // With the add-in found, the evaluate box offers ASK next to SELECT and the add-in
            // panel is visible.
            Assert.Equal(new[] { "SELECT", "ASK" }, evaluate.Items.Cast<string>());
            Assert.True(Ui.Get<Panel>(w, "panelAddins").Visible);

            evaluate.SelectedItem = "ASK";
            using (var d = new Dialogs(DialogResult.OK))
            {
                Query(w).Text = "ASK { ?p foaf:name \"Person 7\" }";
                Ui.Click(w, "evaluateSelectQueryButton_Click");
                Query(w).Text = "ASK WHERE { ?p foaf:name \"Nobody\" }";
                Ui.Click(w, "evaluateSelectQueryButton_Click");
                Ui.Click(w, "buttonAddinDescription_Click");

                // Dialog texts arrive in order: the true ASK, then the false ASK, then the
                // add-in's description.
                Assert.Equal("Result: True", d.Texts[0]);
                Assert.Equal("Result: False", d.Texts[1]);
                Assert.StartsWith("SPARQL ASK 1.0: ASK: answers True when the query pattern", d.Texts[2]);
            }
        }
    }
}
