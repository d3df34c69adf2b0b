using System;
using System.IO;
using System.Linq;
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
        const string Data = "@prefix ex: <http://example.org/> .\n{ ex:a ex:p ex:b . ex:b ex:p ex:c . ex:c ex:q \"lit\" . }\n"
            + "<http://example.org/g1> { ex:x ex:p ex:y . ex:y ex:q \"in g1\" . }\n";
        const string Query = "CONSTRUCT { ?s <http://example.org/r> ?o } WHERE { ?s <http://example.org/p> ?o }";
        static readonly Resource[] All = new Resource[0];
        static readonly Resource[] G1 = { SesameRepositoryHelper.ValueFactory.createURI("http://example.org/g1") };
        static readonly Resource[] G2 = { SesameRepositoryHelper.ValueFactory.createURI("http://example.org/g2") };

        /// <summary>A new window on a new local memory repository holding the TriG data, as created and opened by the user.</summary>
        static MainWindow Open(string trig)
        {
            MainWindow w = Ui.NewWindow();
            using (var d = new Dialogs())
            {
                Ui.Get<RadioButton>(w, "localRepositoryRadioButton").Checked = true;
                Ui.Get<TextBox>(w, "newIdTextBox").Text = "r9";
                Ui.Get<TextBox>(w, "newTitleTextBox").Text = "test";
                Ui.Get<ComboBox>(w, "newRepTypeComboBox").SelectedItem = "Sesame Memory Store";
                Ui.Click(w, "newRepCreateButton_Click");
                Ui.Click(w, "localConnectButton_Click");
            }
            RepositoryConnection c = SesameRepositoryHelper.CurrentRepository.getConnection();
            c.add(new java.io.StringReader(trig), "", RDFFormat.TRIG, All);
            c.close();
            ContextHelper.RefreshContexts();
            NamespaceHelper.RefreshNamespacesTable();
            return w;
        }

        static long Size(Repository repository, params Resource[] contexts)
        {
            RepositoryConnection c = repository.getConnection();
            try
            {
                return c.size(contexts);
            }
            finally
            {
                c.close();
            }
        }

        static long Size(params Resource[] contexts)
        {
            return Size(SesameRepositoryHelper.CurrentRepository, contexts);
        }

        /// <summary>Statements read back from text or a file in the format, with their contexts.</summary>
        static Repository Read(object source, RDFFormat format)
        {
            var r = new org.openrdf.repository.sail.SailRepository(new org.openrdf.sail.memory.MemoryStore());
            r.initialize();
            RepositoryConnection c = r.getConnection();
            if (source is string) c.add(new java.io.StringReader((string)source), "", format, All);
            else c.add((java.io.File)source, "", format, All);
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
                result.Clear();
                Ui.Get<TabControl>(w, "mainWindowTabControl").SelectedTab = Ui.Get<TabPage>(w, "constructQueryTab");
                Ui.Call(w, "MainWindow_KeyDown", w, new KeyEventArgs(Keys.F5));
            }

            Assert.Contains(marker, result.Text);
            Assert.Equal(3, Size(Read(result.Text, RDFFormat.valueOf(format)), All));
            Assert.True(Ui.Get<Button>(w, "addResultButton").Enabled);
        }

        [Fact]
        public void SaveConstructResultWritesFileWithFormatExtension()
        {
            MainWindow w = Open(Data);
            string text = Construct(w, "RDF/XML").Text;
            string dir = Ui.TempDir();
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "Save As");
                if (f == null) return;
                timer.Stop();
                Controls(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(dir, "result");
                Controls(f).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
            Ui.Click(w, "saveButton_Click");
            timer.Dispose();

            string file = Path.Combine(dir, "result.rdf");
            Assert.Equal(text, File.ReadAllText(file));
            new System.Xml.XmlDocument().Load(file); // a well-formed XML file: its declared encoding is the one written
        }

        static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }

        [Theory]
        [InlineData("(entire repository)", "to the repository!")]
        [InlineData("http://example.org/g2", "to the context <http://example.org/g2> !")]
        public void AddAndRemoveConstructResult(string context, string question)
        {
            MainWindow w = Open(Data);
            Construct(w, "N-Triples");
            ComboBox contexts = Ui.Get<ComboBox>(w, "constructTabContextComboBox");
            Resource[] target = context.StartsWith("(") ? new Resource[] { null } : G2;

            using (var d = new Dialogs(DialogResult.No))
            {
                contexts.Text = context;
                Ui.Click(w, "addResultButton_Click");
                Assert.Equal("Confirm add operation: This will add the result of the query " + question + " Do you wish to proceed?", d.All);
            }
            Assert.Equal(5, Size(All));
            using (var d = new Dialogs(DialogResult.Yes))
            {
                contexts.Text = context;
                Ui.Click(w, "addResultButton_Click");
            }
            Assert.Equal(8, Size(All));
            Assert.Equal(target == G2 ? 3 : 6, Size(target));
            Assert.Equal(target == G2, contexts.Items.Contains("http://example.org/g2"));

            using (var d = new Dialogs(DialogResult.Yes))
            {
                contexts.Text = context;
                Ui.Click(w, "removeResultButton_Click");
                Assert.Contains("Confirm remove operation: This will remove the result of the query from", d.All);
            }
            Assert.Equal(5, Size(All));
            Assert.Equal(2, Size(G1));
        }

        [Fact]
        public void MalformedConstructQueryShowsSyntaxError()
        {
            MainWindow w = Open(Data);
            using (var d = new Dialogs())
            {
                TextBox result = Construct(w, "Turtle", "CONSTRUCT { ?s ?p } WHERE { ?s ?p ?o ");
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
            string file = Path.Combine(Ui.TempDir(), "export." + rdf.getDefaultFileExtension());

            TextBox box = Export(w, format, context, file);

            Assert.Contains("Export started ...", box.Text);
            Assert.Contains("Statements exported: " + count + ".", box.Text);
            Assert.Contains("Export operation completed successfully.", box.Text);
            Assert.Equal("Export", Ui.Get<Button>(w, "exportButton").Text);
            Repository back = Read(new java.io.File(file), rdf);
            Assert.Equal(count, Size(back, All));
            if (format == "TriX") Assert.Equal(2, Size(back, G1)); // the context is kept by formats that have one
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
            Assert.Contains("10000 statements exported.", box.Text);
            Assert.Contains("20000 statements exported.", box.Text);
            Assert.Contains("Statements exported: 20000.", box.Text);

            Ui.Get<TextBox>(w, "exportTabFileTextBox").Text = file;
            Ui.Click(w, "exportButton_Click");
            Assert.Equal("Cancel", Ui.Get<Button>(w, "exportButton").Text);
            Ui.Click(w, "exportButton_Click");
            Ui.WaitFor(() => box.Text.Contains("Time elapsed"));
            Assert.Contains("Cancelling...", box.Text);
            Assert.Contains("Aborted. Stop signal received. Number of statements exported: ", box.Text);
            Assert.Contains("Export operation canceled by user.", box.Text);
            Assert.DoesNotContain("Statements exported: 20000.", box.Text);
        }
    }
}
