/*
 * Covers the Construct Query and Export tabs on a fresh local memory repository filled from TriG.
 * Construct results are parsed back into a separate memory repository to count their statements,
 * then saved, added or removed with confirmation answers given in advance. Exports run on the
 * export worker, and each check waits for the closing "Time elapsed" line in the tab's text box.
 * It then reads the written file back and compares counts, progress lines and the cancel path.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using org.openrdf.model;
using org.openrdf.repository;
using org.openrdf.rio;
using SesameWindowsClient.Helpers;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public class ConstructExportTests
    {
        /// <summary>
        /// Three statements in the default graph and two in G1, five in all.
        /// </summary>
        const string Data = "@prefix ex: <http://example.org/> .\n{ ex:a ex:p ex:b . ex:b ex:p ex:c . ex:c ex:q \"lit\" . }\n"
            + "<http://example.org/g1> { ex:x ex:p ex:y . ex:y ex:q \"in g1\" . }\n";
        /// <summary>
        /// Three statements use ex:p: a to b and b to c in the default graph, and x to y in G1. The
        /// query rewrites each of them with ex:r.
        /// </summary>
        const string Query = "CONSTRUCT { ?s <http://example.org/r> ?o } WHERE { ?s <http://example.org/p> ?o }";
        const string G1 = "http://example.org/g1";
        const string G2 = "http://example.org/g2";

        /// <summary>A new window on a new local memory repository holding the TriG data, as created and opened by the user.</summary>
        static MainWindow Open(string trig)
        {
            MainWindow w = Ui.NewWindow();
            Ui.OpenNewLocalRepository(w, "r9");
            // Every test starts from its own new window and repository, all under the same
            // repository id.
            Ui.Load(RDFFormat.TRIG, trig);
            return w;
        }

        /// <summary>Statements read back from text in the format, with their contexts.</summary>
        static Repository Read(string text, RDFFormat format)
        {
            // A separate memory store, so the output is parsed on its own and its count can't mix
            // with the app's repository; contexts present in the text are kept.
            var r = new org.openrdf.repository.sail.SailRepository(new org.openrdf.sail.memory.MemoryStore());
            r.initialize();
            RepositoryConnection c = r.getConnection();
            c.add(new java.io.StringReader(text), "", format, new Resource[0]);
            c.close();
            return r;
        }

        static TextBox Construct(MainWindow w, string format, string query = Query)
        {
            Ui.Get<ComboBox>(w, "constructQueryFormatBox").SelectedItem = format;
            Ui.Get<TextBox>(w, "constructQueryTextBox").Text = query;
            Ui.Click(w, "evaluateConstructQueryButton_Click");
            return Ui.Get<TextBox>(w, "constructQueryResultBox");
        }

        [Theory]
        [InlineData("Turtle", "@prefix ex: <http://example.org/>", true)]
        [InlineData("RDF/XML", "<rdf:RDF", false)]
        public void ConstructQueryShowsResultInChosenFormat(string format, string marker, bool f5)
        {
            MainWindow w = Open(Data);
            TextBox result = Construct(w, format);
            if (f5)
            {
                // Clears the result and runs the query again with F5 on the Construct tab, so only
                // the shortcut can have filled the box.
                result.Clear();
                Ui.ShowTab(w, "constructQueryTab");
                Ui.Press(w, Keys.F5);
            }

            Assert.Contains(marker, result.Text);
            // The 3 results come from the three ex:p statements, counting the one in G1.
            Assert.Equal(3, Ui.Size(Read(result.Text, RDFFormat.valueOf(format))));
            Assert.True(Ui.Get<Button>(w, "addResultButton").Enabled);
        }

        [Fact]
        public void SaveConstructResultWritesFileWithFormatExtension()
        {
            MainWindow w = Open(Data);
            string text = Construct(w, "RDF/XML").Text;
            string dir = Ui.TempDir();
            // The name is given without an extension, and the file is expected as result.rdf.
            Ui.SaveAs(Path.Combine(dir, "result"), () => Ui.Click(w, "saveButton_Click"));

            string file = Path.Combine(dir, "result.rdf");
            Assert.Equal(text, File.ReadAllText(file));
            new System.Xml.XmlDocument().Load(file); // a well-formed XML file: its declared encoding is the one written
        }

        [Theory]
        [InlineData("(entire repository)", "to the repository!")]
        [InlineData("http://example.org/g2", "to the context <http://example.org/g2> !")]
        public void AddAndRemoveConstructResult(string context, string question)
        {
            MainWindow w = Open(Data);
            Construct(w, "N-Triples");
            ComboBox contexts = Ui.Get<ComboBox>(w, "constructTabContextComboBox");
            string target = context.StartsWith("(") ? null : G2;

            using (var d = new Dialogs(DialogResult.No))
            {
                contexts.Text = context;
                Ui.Click(w, "addResultButton_Click");
                // Answering No leaves the repository at 5 statements.
                Assert.Equal("Confirm add operation: This will add the result of the query " + question + " Do you wish to proceed?", d.All);
            }
            Assert.Equal(5, Ui.Size());
            using (var d = new Dialogs(DialogResult.Yes))
            {
                contexts.Text = context;
                Ui.Click(w, "addResultButton_Click");
            }
            // The Yes answer adds the 3 results, for 8 in all.
            Assert.Equal(8, Ui.Size());
            // Into G2 the 3 results stand alone; without a context, 3 default statements plus 3
            // added ones give 6.
            Assert.Equal(target == G2 ? 3 : 6, Ui.Size(target));
            // G2 appears in the context list only once it holds statements.
            Assert.Equal(target == G2, contexts.Items.Contains(G2));

            using (var d = new Dialogs(DialogResult.Yes))
            {
                contexts.Text = context;
                Ui.Click(w, "removeResultButton_Click");
                Assert.Contains("Confirm remove operation: This will remove the result of the query from", d.All);
            }
            // Removing the result brings the count back to 5 and leaves G1's 2 statements
            // untouched.
            Assert.Equal(5, Ui.Size());
            Assert.Equal(2, Ui.Size(G1));
        }

        [Fact]
        public void MalformedConstructQueryShowsSyntaxError()
        {
            MainWindow w = Open(Data);
            using (var d = new Dialogs())
            {
                TextBox result = Construct(w, "Turtle", "CONSTRUCT { ?s ?p } WHERE { ?s ?p ?o ");
                // Waits up to 5 for the error message; the result box must stay empty.
                Ui.WaitFor(() => d.Texts.Count > 0, 5);
                Assert.StartsWith("SPARL syntax error: ", d.All);
                Assert.Equal("", result.Text);
            }
        }

        static TextBox Export(MainWindow w, string format, string context, string file)
        {
            Ui.Get<ComboBox>(w, "exportFormatBox").SelectedItem = format;
            Ui.Get<ComboBox>(w, "exportTabContextBox").SelectedItem = context;
            Ui.Get<TextBox>(w, "exportTabFileTextBox").Text = file;
            Ui.Click(w, "exportButton_Click");
            TextBox box = Ui.Get<TextBox>(w, "exportTextBox");
            // Returns once the log box ends with its "Time elapsed" line.
            Ui.WaitFor(() => box.Text.Contains("Time elapsed"));
            return box;
        }

        [Theory]
        [InlineData("TriG", "(entire repository)", 5)]
        [InlineData("N-Triples", "(entire repository)", 5)]
        [InlineData("TriX", "http://example.org/g1", 2)]
        [InlineData("Turtle", "http://example.org/g1", 2)]
        public void ExportWritesFileThatReadsBackTheSameStatements(string format, string context, int count)
        {
            MainWindow w = Open(Data);
            RDFFormat rdf = RDFFormat.valueOf(format);
            // The file extension comes from the format's default, so the read-back below can parse
            // it in the same format.
            string file = Path.Combine(Ui.TempDir(), "export." + rdf.getDefaultFileExtension());

            TextBox box = Export(w, format, context, file);

            Assert.Contains("Export started ...", box.Text);
            Assert.Contains("Statements exported: " + count + ".", box.Text);
            Assert.Contains("Export operation completed successfully.", box.Text);
            // After completion the button reads Export again.
            Assert.Equal("Export", Ui.Get<Button>(w, "exportButton").Text);
            Repository back = Read(File.ReadAllText(file), rdf);
            Assert.Equal(count, Ui.Size(back));
            if (format == "TriX") Assert.Equal(2, Ui.Size(back, G1)); // the context is kept by formats that have one
        }

        [Fact]
        public void ExportWithoutFileNameWarns()
        {
            MainWindow w = Open(Data);
            using (var d = new Dialogs())
            {
                Ui.Get<TextBox>(w, "exportTabFileTextBox").Text = "";
                Ui.Click(w, "exportButton_Click");
                Ui.WaitFor(() => d.Texts.Count > 0, 5);
                Assert.Equal("Export file not specified: You need to enter a valid file location for the exported file.", d.All);
            }
            // An idle worker shows that no export was started.
            Assert.False(ExportHelper.AsyncWorker.IsBusy);
        }

        [Fact]
        public void ExportListenerCountsEveryTenThousandAndCancelStopsIt()
        {
            var big = new StringBuilder();
            for (int i = 0; i < 20000; i++) big.Append("<http://example.org/s" + i + "> <http://example.org/p> \"" + i + "\" .\n");
            MainWindow w = Open(big.ToString());
            string file = Path.Combine(Ui.TempDir(), "big.nt");

            TextBox box = Export(w, "N-Triples", "(entire repository)", file);
            // Progress is reported at every 10000 statements, so 20000 statements give two
            // progress lines.
            Assert.Contains("10000 statements exported.", box.Text);
            Assert.Contains("20000 statements exported.", box.Text);
            Assert.Contains("Statements exported: 20000.", box.Text);

            Ui.Get<TextBox>(w, "exportTabFileTextBox").Text = file;
            Ui.Click(w, "exportButton_Click");
            // During the run the button reads Cancel, and the same handler then stops the export.
            Assert.Equal("Cancel", Ui.Get<Button>(w, "exportButton").Text);
            Ui.Click(w, "exportButton_Click");
            Ui.WaitFor(() => box.Text.Contains("Time elapsed"));
            Assert.Contains("Cancelling...", box.Text);
            Assert.Contains("Aborted. Stop signal received. Number of statements exported: ", box.Text);
            Assert.Contains("Export operation canceled by user.", box.Text);
            // This only holds if the second run's log replaces the first run's, and the cancelled
            // run never prints the final count.
            Assert.DoesNotContain("Statements exported: 20000.", box.Text);
        }
    }
}
