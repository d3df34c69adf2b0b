/*
 * Drives the main window's Add and Remove tabs the way a user would: each test opens a local
 * repository, fills the tab's controls, clicks its handler and then checks the feedback text, the
 * import history list and the statement counts. The private helpers share the window field and a
 * folder per test instance, so Open has to run before Add, Feedback or History. Open reuses the
 * window when called again, which lets one test switch between repositories and compare their
 * histories. Background imports are awaited on the import worker before any result is read.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SesameWindowsClient.Helpers;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public class AddRemoveDataTests
    {
        /// <summary>
        /// Two triples in the default graph, with the "ex" prefix that AddFileInForeground expects
        /// to find in the namespace table after loading.
        /// </summary>
        const string Ttl = "@prefix ex: <http://example.org/> .\nex:a ex:p \"one\" .\nex:b ex:p ex:a .\n";
        const string G1 = "http://example.org/g1";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test writes its files to a folder of
        /// its own.
        /// </summary>
        readonly string dir = Ui.TempDir();
        MainWindow w;

        /// <summary>
        /// Passes the current window as the first argument, so it only works once Open has set that
        /// window.
        /// </summary>
        T Get<T>(string name) => Ui.Get<T>(w, name);

        /// <summary>
        /// Returns the full path, which the feedback assertions compare with the text the tab
        /// prints.
        /// </summary>
        string File(string name, string content)
        {
            string path = Path.Combine(dir, name);
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        void Open(string id)
        {
            // Keeps the first window for later calls, so opening a second repository happens in
            // that same window and its history list follows the switch.
            w = w ?? Ui.NewWindow();
            Ui.OpenNewLocalRepository(w, id);
        }

        /// <summary>
        /// Sets every field of the Add tab on each call, so no value carries over from an earlier
        /// call. The defaults mean an autodetected format, no context, appending rather than
        /// replacing, and a foreground import.
        /// </summary>
        string Add(string file, string format = "(autodetect)", string context = "", bool replace = false, bool background = false)
        {
            Get<TextBox>("addTabFileTextBox").Text = file;
            Get<ComboBox>("uploadFormatComboBox").SelectedItem = format;
            Get<ComboBox>("addTabContextBox").Text = context;
            Get<CheckBox>("replaceCheckBox").Checked = replace;
            Get<CheckBox>("checkBoxAsyncImport").Checked = background;
            using (new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "addTabUploadButton_Click");
                // For a background import the result comes from the worker. This waits for both an
                // idle worker and the closing "Time elapsed" line, so the feedback read below is
                // complete.
                if (background) Ui.WaitFor(() => !ImportHelper.AsyncWorker.IsBusy && Feedback().Contains("Time elapsed"));
            }
            return Feedback();
        }

        string Feedback() => Get<TextBox>("addFeedbackTextBox").Text;

        string[] History() => Get<ListBox>("listBoxFileImportHistory").Items.Cast<string>().ToArray();

        [Fact]
        public void AddFileInForeground()
        {
            Open("mem");
            string text = Add(File("data.ttl", Ttl), "Turtle");

            // The feedback names the full path that File built.
            Assert.Contains("Adding " + Path.Combine(dir, "data.ttl") + "...", text);
            Assert.Contains("Update complete.", text);
            // 2 is the number of triples in Ttl.
            Assert.Equal(2, Ui.Size());
            Assert.Contains(NamespaceHelper.NamespacesTable.Rows.Cast<System.Data.DataRow>(), r => "ex".Equals(r[0]));
            // Exactly one history entry, starting with the bare file name and a comma.
            Assert.StartsWith("data.ttl, ", History().Single());
        }

        [Fact]
        public void AddFileInBackgroundWithPerformanceCounters()
        {
            Open("mem");
            Ui.ShowTab(w, "addTab");
            Get<CheckBox>("checkBoxAsyncImport").Checked = true;
            // Ticking the counters box must show the counter group, and unticking it at the end
            // must hide it again.
            Get<CheckBox>("checkEnablePC").Checked = true;
            Assert.True(Get<GroupBox>("groupPC").Visible);
            // The format stays on autodetect here.
            string text = Add(File("data.ttl", Ttl), background: true);

            Assert.Contains("Importing 2 statements...", text);
            Assert.Contains("Import operation completed successfully.", text);
            // After completion the processor label ends in a percent sign and the progress bar
            // sits at 100.
            Assert.EndsWith("%", Get<Label>("labelProcessorTime").Text);
            Assert.Equal(100, Get<ProgressBar>("progressBarImport").Value);
            Assert.Equal(2, Ui.Size());
            Get<CheckBox>("checkEnablePC").Checked = false;
            Assert.False(Get<GroupBox>("groupPC").Visible);
        }

        [Fact]
        public void CancelBackgroundImport()
        {
            Open("mem");
            // 50000 one-line N-Triples statements with numbered subjects; at a chunk size of 1000
            // that makes 50 chunks, so the import is still running when the second click comes.
            string big = File("big.nt", string.Concat(Enumerable.Range(0, 50000).Select(i => "<http://example.org/s" + i + "> <http://example.org/p> \"" + i + "\" .\n")));
            Get<NumericUpDown>("numericUdChunkSize").Value = 1000;
            Get<CheckBox>("checkBoxAsyncImport").Checked = true;
            Get<CheckBox>("checkBoxProgressBar").Checked = false;
            Get<TextBox>("addTabFileTextBox").Text = big;
            using (new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "addTabUploadButton_Click");
                // While the import runs, the upload button reads Cancel, and the second click on
                // the same handler asks the import to stop.
                Assert.Equal("Cancel", Get<Button>("addTabUploadButton").Text);
                Ui.Click(w, "addTabUploadButton_Click");
                Ui.WaitFor(() => !ImportHelper.AsyncWorker.IsBusy && Feedback().Contains("Time elapsed"));
            }
            Assert.Contains("Cancelling...", Feedback());
            Assert.Contains("Import operation canceled by user.", Feedback());
            // 0 means that nothing stays in the repository, not even the chunks imported before
            // the cancel.
            Assert.Equal(0, Ui.Size());
        }

        [Fact]
        public void AddFromUrlInForegroundAndBackground()
        {
            Open("mem");
            File("data.ttl", Ttl);
            File("more.nt", "<http://example.org/c> <http://example.org/p> \"two\" .\n");
            int port = Ui.FreePort();
            string url = "http://127.0.0.1:" + port + "/";
            // Python's http.server module serves the test folder on a free port bound to this
            // machine, and the using scope ends it after the checks.
            using (Ui.StartServer(port, "python3", "-m http.server " + port + " --bind 127.0.0.1 -d " + dir))
            {
                Assert.Contains("Import operation completed successfully.", Add(url + "data.ttl"));
                Assert.Equal(2, Ui.Size());
                // more.nt holds one statement, so the count goes from 2 to 3. The background run
                // also reports a chunk size of 500.
                string text = Add(url + "more.nt", background: true);
                Assert.Contains("Chunk size reduced to: 500.", text);
                Assert.Contains("Import operation completed successfully.", text);
                Assert.Equal(3, Ui.Size());
                // A URL with no file behind it gives a read error instead of an import.
                Assert.Contains("Error while reading URL", Add(url + "missing.nt"));
                // URL imports are recorded under their full URL, not just a file name.
                Assert.Contains(History(), h => h.EndsWith(", " + url + "data.ttl"));
            }
        }

        [Theory]
        [InlineData("N-Triples", "d.nt", "<http://example.org/a> <http://example.org/p> \"one\" .")]
        [InlineData("Turtle", "d.ttl", Ttl)]
        [InlineData("RDF/XML", "d.rdf", "<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\"><rdf:Description rdf:about=\"http://example.org/a\"><p xmlns=\"http://example.org/\">one</p></rdf:Description></rdf:RDF>")]
        [InlineData("TriG", "d.trig", "<http://example.org/g> { <http://example.org/a> <http://example.org/p> \"one\" . }")]
        [InlineData("TriX", "d.trix", "<TriX xmlns=\"http://www.w3.org/2004/03/trix/trix-1/\"><graph><triple><uri>http://example.org/a</uri><uri>http://example.org/p</uri><plainLiteral>one</plainLiteral></triple></graph></TriX>")]
        public void FormatPickedByNameOrDetectedByExtension(string format, string name, string content)
        {
            Open("mem");
            string file = File(name, content);
            Assert.Contains("Update complete.", Add(file, format));
            long n = Ui.Size();
            Assert.True(n > 0);
            // The repository is emptied through a direct connection, so the second import starts
            // from zero and its count can equal n.
            var conn = SesameRepositoryHelper.CurrentRepository.getConnection();
            conn.clear();
            conn.close();
            // No format is passed this time, so the second run relies on autodetection from the
            // file extension, in the background.
            Assert.Contains("Importing " + n + " statements...", Add(file, background: true));
            Assert.Equal(n, Ui.Size());
        }

        [Fact]
        public void ContextIsOfferedAndReplaceOnlyReplacesThatContext()
        {
            Open("mem");
            string data = File("data.ttl", Ttl);
            string one = File("one.nt", "<http://example.org/z> <http://example.org/p> \"new\" .\n");
            Assert.Contains("Adding " + data + " to context " + G1, Add(data, context: G1));
            Add(data, context: "http://example.org/g2", background: true);
            // All six context lists must offer the same three entries once both contexts exist.
            // Sorting them first makes the check independent of list order.
            foreach (ComboBox box in new[] { "exportTabContextBox", "removeTabRemoveContextBox", "removeTabClearContextBox", "addTabContextBox", "browseContextBox", "constructTabContextComboBox" }.Select(n => Get<ComboBox>(n)))
            {
                Assert.Equal(new[] { "(entire repository)", G1, "http://example.org/g2" }, box.Items.Cast<string>().OrderBy(s => s));
            }

            // one.nt has one statement, so G1 drops from 2 statements to 1, while g2 keeps its 2.
            Assert.Contains("Replacing data in  context " + G1, Add(one, context: G1, replace: true));
            Assert.Equal(1, Ui.Size(G1));
            Add(one, context: "http://example.org/g2", replace: true, background: true);
            Assert.Equal(1, Ui.Size("http://example.org/g2"));
            // 1 in G1 plus 1 in g2 gives 2; the default graph was never filled in this test.
            Assert.Equal(2, Ui.Size());
        }

        [Fact]
        public void MistakesGiveTheCodesAnswers()
        {
            Open("mem");
            string missing = Path.Combine(dir, "missing.ttl");
            Assert.Contains("File not found: " + missing, Add(missing));
            // The content is valid Turtle, but the .xyz extension matches no format, so
            // autodetection fails.
            Assert.Contains("File format autodetection failed.", Add(File("data.xyz", Ttl)));
            // An unterminated literal follows the valid lines.
            string bad = File("bad.ttl", Ttl + "ex:c ex:p \"broken\n");
            string text = Add(bad);
            Assert.Contains("Error while performing update: ", text);
            Assert.Contains("Aborted.", text);
            text = Add(bad, background: true);
            Assert.Contains("Error occurred. Performing rollback.", text);
            Assert.Contains("Import operation failed with an error: ", text);
            // 0 shows that neither failed run kept the valid triples that came before the broken
            // line.
            Assert.Equal(0, Ui.Size());
        }

        [Fact]
        public void ClearImportHistoryOfThisRepositoryOnly()
        {
            Open("first");
            string data = File("data.ttl", Ttl);
            Add(data);
            Open("second");
            Add(data);
            Add(data, background: true);
            // "second" now has two entries, one from the foreground run and one from the
            // background run.
            Assert.Equal(2, History().Length);

            // The clear acts only on the repository that is open now.
            Ui.Click(w, "buttonImportLogClear_Click");
            Assert.Empty(History());
            Open("first");
            Add(data);
            // The earlier entry for "first" plus the new one gives 2, which shows that clearing
            // "second" left the history of "first" alone.
            Assert.Equal(2, History().Length);
        }

        [Fact]
        public void OpeningALocalRepositoryShowsItsOwnImportHistory()
        {
            Open("first");
            Add(File("a.ttl", Ttl));
            Open("second");
            Add(File("b.ttl", Ttl));
            Open("first");
            // Back on "first", the list holds only its own a.ttl entry.
            Assert.StartsWith("a.ttl, ", History().Single());
        }

        [Fact]
        public void RemoveByPatternAsksTheCountFirst()
        {
            Open("mem");
            // Three statements in the default graph plus one in G1 make 4.
            Add(File("data.ttl", Ttl + "ex:c ex:q \"lit\" .\n"));
            Add(File("g.nt", "<http://example.org/a> <http://example.org/p> \"one\" .\n"), context: G1);
            // Sets the three pattern boxes and the context, clicks Remove with the given answer,
            // and returns the All text of the Dialogs instance for the message checks.
            string Remove(string s, string p, string o, string c = "(entire repository)", DialogResult answer = DialogResult.Yes)
            {
                Get<TextBox>("subjectMatchBox").Text = s;
                Get<TextBox>("predicateMatchBox").Text = p;
                Get<TextBox>("objectMatchBox").Text = o;
                Get<ComboBox>("removeTabRemoveContextBox").SelectedItem = c;
                using (var d = new Dialogs(answer))
                {
                    Ui.Click(w, "removeButton_Click");
                    return d.All;
                }
            }
            // Answering No shows the count of all 4 statements but removes none of them.
            Assert.Contains("This will remove 4 statements", Remove("", "", "", answer: DialogResult.No));
            Assert.Equal(4, Ui.Size());
            // Limited to G1, the pattern removes its one statement, which leaves 3.
            Assert.Contains("This will remove 1 statements", Remove("", "ex:p", "\"one\"", G1));
            Assert.Equal(0, Ui.Size(G1));
            // Only the statement with subject b matches, and this message uses different wording;
            // 2 statements remain.
            Assert.Contains("Pattern matches 1 statements", Remove("<http://example.org/b>", "", ""));
            // Removes the "lit" statement, leaving only ex:a ex:p "one".
            Remove("", "", "\"lit\"");
            Assert.Equal(1, Ui.Size());
            // A literal in the subject or predicate position is refused, and the count stays at 1.
            Assert.Contains("The subject must be a URI or a blank node and the predicate a URI", Remove("\"one\"", "", ""));
            Assert.Contains("The subject must be a URI or a blank node and the predicate a URI", Remove("", "\"one\"", ""));
            Assert.Equal(1, Ui.Size());
            // A QName with a prefix missing from the namespace table is refused as well.
            Assert.Contains("Unknown prefix for QName: zz:a", Remove("zz:a", "", ""));
            Assert.Equal(1, Ui.Size());
        }

        [Fact]
        public void ClearOneContextThenEntireRepository()
        {
            Open("mem");
            string data = File("data.ttl", Ttl);
            Add(data);
            // Two statements in the default graph plus two in G1 make 4.
            Add(data, context: G1);
            ComboBox box = Get<ComboBox>("removeTabClearContextBox");
            box.SelectedItem = G1;
            using (var d = new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "removeTabClearButton_Click");
                Assert.Contains("This will remove all statements from the context <" + G1 + ">", d.All);
            }
            // Clearing G1 leaves the 2 statements of the default graph.
            Assert.Equal(2, Ui.Size());
            // Once G1 is empty it drops out of the list, so the next clear applies to the entire
            // repository and shows the stronger warning.
            Assert.Equal(new[] { "(entire repository)" }, box.Items.Cast<string>());
            using (var d = new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "removeTabClearButton_Click");
                Assert.Contains("This will clear the ENTIRE repository!", d.All);
            }
            Assert.Equal(0, Ui.Size());
        }

        [Theory]
        [InlineData("<http://example.org/a>", "<http://example.org/a>")]
        [InlineData("ex:a", "<http://example.org/a>")]
        [InlineData("\"one\"", "\"one\"")]
        [InlineData("\"one\"@en", "\"one\"@en")]
        [InlineData("\"5\"^^<http://www.w3.org/2001/XMLSchema#int>", "\"5\"^^<http://www.w3.org/2001/XMLSchema#int>")]
        [InlineData("", null)]
        [InlineData("zz:a", "Unknown prefix for QName: zz:a")]
        [InlineData("plain", "Not a legal N-Triples URI: plain")]
        public void GetValueForTextParsesEachForm(string text, string expected)
        {
            w = Ui.NewWindow();
            // The table is reset to just "ex", so "ex:a" expands and "zz" stays unknown.
            NamespaceHelper.NamespacesTable.Clear();
            NamespaceHelper.NamespacesTable.Rows.Add("ex", "http://example.org/");
            string actual;
            try
            {
                object value = Ui.Call(w, "getValueForText", text);
                // A non-null result is printed in N-Triples, so each input form is compared as
                // canonical text.
                actual = value == null ? null : org.openrdf.rio.ntriples.NTriplesUtil.toNTriplesString((org.openrdf.model.Value)value);
            }
            catch (java.lang.IllegalArgumentException e)
            {
                // Parse errors arrive as Java IllegalArgumentExceptions; their message becomes the
                // actual value, so the error rows use the same assertion as the others.
                actual = e.Message;
            }
            Assert.Equal(expected, actual);
        }
    }
}
