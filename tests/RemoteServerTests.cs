/*
 * Runs the main window against a live Sesame server that SesameServerFixture starts once per test
 * class. The fixture registers the repository "people" through the SYSTEM repository and loads two
 * named people into one context, and xUnit hands that single fixture to every RemoteServerTests
 * constructor. The tests go through connect, repository choice and the context question, then
 * check status text, combo box contents, dialog texts and the server's log. Send also reads server
 * state directly after the window acts, with null meaning the request failed. Only
 * CreateAndRemoveRepositoryOnServer changes the set of repositories, and it removes the one it
 * adds.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace SesameWindowsClient.Tests
{
    /// <summary>The stand-in Sesame server on a free loopback port, with a log, and one repository "people" holding data.</summary>
    public sealed class SesameServerFixture : IDisposable
    {
        /// <summary>
        /// The base that every Send path is appended to. It ends in the server's context path, so
        /// paths begin at /repositories.
        /// </summary>
        public readonly string Url;
        /// <summary>
        /// Handed to the server at start-up; LoginSendsUserNameToServer reads it to see which user
        /// each request carried.
        /// </summary>
        public readonly string LogFile = Path.Combine(Ui.TempDir(), "server.log");
        /// <summary>
        /// Handle for the started server, released in Dispose once the whole test class is done.
        /// </summary>
        readonly IDisposable process;

        public SesameServerFixture()
        {
            int port = Ui.FreePort();
            process = Ui.StartSesameServer(port, LogFile);
            Url = "http://localhost:" + port + "/openrdf-sesame";

            // The repository configuration is posted as quads into SYSTEM first, so the data load
            // below targets a repository that is already configured.
            Send("POST", "/repositories/SYSTEM/statements", "application/n-quads",
                "_:r <http://www.openrdf.org/config/repository#repositoryID> \"people\" _:c .\n"
                + "_:r <http://www.w3.org/2000/01/rdf-schema#label> \"People\" _:c .\n");
            // The context is passed as an escaped IRI in angle brackets, so all loaded statements
            // land in graph g1. The open test later expects exactly that one context next to
            // "(entire repository)", and the two named people give the two-row SELECT results.
            Send("POST", "/repositories/people/statements?context=" + Uri.EscapeDataString("<http://example.org/g1>"), "text/turtle",
                "@prefix foaf: <http://xmlns.com/foaf/0.1/> . @prefix ex: <http://example.org/> .\n"
                + "ex:alice a foaf:Person ; foaf:name \"Alice\" . ex:bob a foaf:Person ; foaf:name \"Bob\" .\n");
        }

        /// <summary>An HTTP request to the server; null when it can't be reached.</summary>
        public string Send(string method, string path, string contentType, string body)
        {
            try
            {
                using (var client = new WebClient())
                {
                    // With no body the request is a plain GET whatever method says; the removal
                    // test relies on this to read a repository size.
                    if (body == null)
                    {
                        return client.DownloadString(Url + path);
                    }
                    // The content type is set only for uploads, where it tells the server how to
                    // parse the body.
                    client.Headers[HttpRequestHeader.ContentType] = contentType;
                    return client.UploadString(Url + path, method, body);
                }
            }
            catch (WebException)
            {
                // WebClient throws WebException both for unreachable hosts and for error status
                // codes, so a size request for a removed repository also comes back as null.
                return null;
            }
        }

        public void Dispose()
        {
            process.Dispose();
        }
    }

    /// <summary>
    /// Each test builds its own window but shares the one fixture server, so all tests read the
    /// same "people" data.
    /// </summary>
    public class RemoteServerTests : IClassFixture<SesameServerFixture>
    {
        readonly SesameServerFixture server;

        public RemoteServerTests(SesameServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Returns texts as the box displays them through GetItemText, so assertions compare
        /// against strings like "people - People" rather than the item objects.
        /// </summary>
        static string[] Items(MainWindow w, string comboBox)
        {
            ComboBox box = Ui.Get<ComboBox>(w, comboBox);
            return box.Items.Cast<object>().Select(box.GetItemText).ToArray();
        }

        /// <summary>Types the URL with "Sesame" selected and presses "connect".</summary>
        MainWindow Connect(Action<MainWindow> before = null)
        {
            MainWindow w = Ui.NewWindow();
            Ui.Get<RadioButton>(w, "radioButtonSesame").Checked = true;
            Ui.Get<ComboBox>(w, "serverURLBox").Text = server.Url;
            // The caller's setup runs after the URL is typed but before connect, so options such
            // as credentials are in place for the first request.
            before?.Invoke(w);
            Ui.Click(w, "serverURLOKButton_Click");
            return w;
        }

        /// <summary>Selects the repository and presses "open", answering the context question.</summary>
        static Dialogs Open(MainWindow w, string display, DialogResult answer)
        {
            ComboBox box = Ui.Get<ComboBox>(w, "repositoryComboBox");
            // Finds the item by its displayed text; a name that is not listed gives index -1,
            // which leaves nothing selected.
            box.SelectedIndex = Array.IndexOf(Items(w, "repositoryComboBox"), display);
            using (var d = new Dialogs(answer))
            {
                Ui.Click(w, "connectButton_Click");
                // The Dialogs object is returned after its using block has ended, and callers
                // still read d.All and d.Texts afterwards.
                return d;
            }
        }

        [Fact]
        public void ConnectListOpenAndQueryRemoteRepository()
        {
            MainWindow w = Connect();

            Assert.Equal("Connected to server: " + server.Url, Ui.Status(w));
            Assert.Contains("people - People", Items(w, "repositoryComboBox"));
            // SYSTEM exists on the server but must stay out of the repository list.
            Assert.DoesNotContain(Items(w, "repositoryComboBox"), i => i.StartsWith("SYSTEM"));
            Assert.Contains(server.Url, Items(w, "serverURLBox"));

            Dialogs d = Open(w, "people - People", DialogResult.Yes);
            // Answering Yes to the context question must tick fetchContextsCheckBox and fill the
            // export context list with g1.
            Assert.StartsWith("Load contexts?", d.All);
            Assert.True(Ui.Get<CheckBox>(w, "fetchContextsCheckBox").Checked);
            Assert.Equal("Successfully connected to repository people at " + server.Url, Ui.Status(w));
            // ex comes from the prefix declared in the fixture's Turtle upload and is read back
            // from the repository on open.
            Assert.Equal("http://example.org/", NamespaceHelper.NamespacesDictionary["ex"]);
            Assert.Equal(new[] { "(entire repository)", "http://example.org/g1" }, Items(w, "exportTabContextBox"));

            // foaf is not declared in the query text, so the namespace table supplies it. ORDER BY
            // fixes the order of the two rows.
            Assert.Equal(new[] { "\"Alice\"", "\"Bob\"" }, Ui.Select(w, "SELECT ?name WHERE { ?s foaf:name ?name } ORDER BY ?name"));

            // Every named subject matches, so the second person's IRI must appear in the
            // constructed text.
            Ui.Get<TextBox>(w, "constructQueryTextBox").Text = "CONSTRUCT { ?s a ex:Named } WHERE { ?s foaf:name ?n }";
            Ui.Click(w, "evaluateConstructQueryButton_Click");
            Assert.Contains("<http://example.org/bob>", Ui.Get<TextBox>(w, "constructQueryResultBox").Text);
        }

        [Fact]
        public void GroundSelectWithoutMatchGivesNoRows()
        {
            MainWindow w = Connect();
            Open(w, "people - People", DialogResult.No);
            using (var d = new Dialogs(DialogResult.OK))
            {
                // A ground pattern binds no variables. When no triple matches, the result must be
                // empty rather than one empty row, and no dialog may appear.
                Assert.Empty(Ui.Select(w, "SELECT * WHERE { ex:alice foaf:knows ex:bob }"));
                Assert.Empty(d.Texts);
            }
            Assert.StartsWith("0 query results", w.selectQueryResultLabel.Text);
        }

        [Fact]
        public void ContextsAreNotFetchedWhenTheQuestionIsAnsweredNo()
        {
            MainWindow w = Connect();
            Open(w, "people - People", DialogResult.No);

            Assert.False(Ui.Get<CheckBox>(w, "fetchContextsCheckBox").Checked);
            Assert.Equal(new[] { "(entire repository)" }, Items(w, "exportTabContextBox"));
        }

        [Fact]
        public void CreateAndRemoveRepositoryOnServer()
        {
            MainWindow w = Connect();
            Ui.Get<TextBox>(w, "newIdTextBox").Text = "made";
            Ui.Get<TextBox>(w, "newTitleTextBox").Text = "Made";
            Ui.Get<ComboBox>(w, "newRepTypeComboBox").SelectedItem = "Sesame Memory Store";
            using (var d = new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "newRepCreateButton_Click");
                Assert.Equal("Success: repository 'made' added succesfully", d.All);
            }
            Assert.Contains("made - Made", Items(w, "repositoryComboBox"));
            // A fresh memory store answers its size request with the plain text "0".
            Assert.Equal("0", server.Send("GET", "/repositories/made/size", null, null));

            ComboBox removal = Ui.Get<ComboBox>(w, "repRemovalComboBox");
            removal.SelectedIndex = Array.IndexOf(Items(w, "repRemovalComboBox"), "made - Made");
            using (var d = new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "repRemoveButton_Click");
                Assert.EndsWith("Success: repository 'made - Made' removed succesfully", d.All);
            }
            Assert.DoesNotContain("made - Made", Items(w, "repositoryComboBox"));
            // After removal the size request fails, so Send returns null.
            Assert.Null(server.Send("GET", "/repositories/made/size", null, null));
        }

        [Fact]
        public void QuerySparqlEndpoint()
        {
            // Endpoint mode takes the repository URL itself, so connect needs no repository picked
            // from a list.
            MainWindow w = Ui.NewWindow();
            Ui.Get<RadioButton>(w, "radioButtonSPARQLendpoint").Checked = true;
            Ui.Get<ComboBox>(w, "serverURLBox").Text = server.Url + "/repositories/people";
            Ui.Click(w, "serverURLOKButton_Click");
            Ui.Click(w, "connectButton_Click");
            Assert.StartsWith("Successfully connected to repository", Ui.Status(w));

            TextBox query = Ui.Get<TextBox>(w, "selectQueryTextBox");
            query.Text = "SELECT ?name WHERE { ?s foaf:name ?name }";
            // The query uses foaf without declaring it, and the generate button must prepend its
            // PREFIX line.
            Ui.Click(w, "buttonGenerateNS_Click");
            Assert.StartsWith("PREFIX foaf: <http://xmlns.com/foaf/0.1/>", query.Text);
            Ui.Click(w, "evaluateSelectQueryButton_Click");
            Assert.Equal(2, Ui.Rows(Ui.Get<DataGridView>(w, "queryResultGridView")).Length);

            Assert.True(Ui.Get<TabPage>(w, "selectQueryTab").Enabled);
            // An endpoint connection allows querying only. The add, remove, export and explore
            // tabs stay disabled, and the tab name serves as the assertion message.
            foreach (string tab in new[] { "addTab", "removeTab", "exportTab", "exploreTab" })
            {
                Assert.False(Ui.Get<TabPage>(w, tab).Enabled, tab);
            }
        }

        [Fact]
        public void LoginSendsUserNameToServer()
        {
            MainWindow w = Connect(x =>
            {
                // Credentials are set in Connect's hook, so the very first request, the repository
                // listing, already carries them.
                Ui.Get<CheckBox>(x, "credentialsCheckbox").Checked = true;
                Ui.Get<TextBox>(x, "usernameTextBox").Text = "alice";
                Ui.Get<TextBox>(x, "passwordTextBox").Text = "secret";
            });
            Open(w, "people - People", DialogResult.Yes);

            // Both the listing on connect and the namespace read on open must appear in the log
            // with the typed user name.
            string log = File.ReadAllText(server.LogFile);
            Assert.Contains("GET /openrdf-sesame/repositories (user: alice)", log);
            Assert.Contains("GET /openrdf-sesame/repositories/people/namespaces (user: alice)", log);
        }

        [Theory]
        [InlineData("DOWN", "Communication problem: Could not connect to server: ")]
        [InlineData("", "Communication problem: Please provide a valid Sesame server URL")]
        [InlineData("http://localhost/sparql", "Repository type check: Usually repository URIs that end with 'sparql' are of type SPARQL.")]
        public void ConnectMistakesGiveTheirMessage(string url, string message)
        {
            MainWindow w = Ui.NewWindow();
            Ui.Get<RadioButton>(w, "radioButtonSesame").Checked = true;
            // "DOWN" is replaced by a URL on the port from Ui.FreePort, and the expected message
            // is the could-not-connect one. The empty string gives the invalid-URL message, and a
            // URL ending in sparql gives the repository type warning.
            Ui.Get<ComboBox>(w, "serverURLBox").Text = url == "DOWN" ? "http://localhost:" + Ui.FreePort() + "/openrdf-sesame" : url;
            using (var d = new Dialogs(DialogResult.Cancel))
            {
                Ui.Click(w, "serverURLOKButton_Click");
                // Each mistake must raise exactly one dialog, which Cancel answers.
                Assert.Single(d.Texts);
                Assert.StartsWith(message, d.All);
            }
        }

        [Fact]
        public void RecentUrlsAreKeptAcrossRestartsAtMostNine()
        {
            MainWindow w = Ui.NewWindow();
            Ui.Get<RadioButton>(w, "radioButtonSPARQLendpoint").Checked = true;
            using (new Dialogs(DialogResult.Yes))
            {
                // Ten distinct endpoint URLs are entered one after another, each confirmed with
                // the OK button.
                for (int i = 1; i <= 10; i++)
                {
                    Ui.Get<ComboBox>(w, "serverURLBox").Text = "http://h" + i + ".example.org/sparql";
                    Ui.Click(w, "serverURLOKButton_Click");
                }
            }

            // a restart begins with no repository open, over the same data folder
            MainWindow restarted = Ui.NewWindow(Helpers.SesameRepositoryHelper.DataStorageBaseDir);
            string[] urls = Items(restarted, "serverURLBox");
            // Only nine survive. With h1 to h10 entered, the earliest one, h1, is dropped, leaving
            // h2 to h10, which Range(2, 9) builds.
            Assert.Equal(9, urls.Length);
            // Both sides are sorted, so the test does not fix the order in which the list shows
            // them.
            Assert.Equal(Enumerable.Range(2, 9).Select(i => "http://h" + i + ".example.org/sparql").OrderBy(u => u), urls.OrderBy(u => u));
            restarted.Dispose();
        }
    }
}
