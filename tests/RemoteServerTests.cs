using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace SesameWindowsClient.Tests
{
    /// <summary>The stand-in Sesame server on a free loopback port, with a log, and one repository "people" holding data.</summary>
    public sealed class SesameServerFixture : IDisposable
    {
        public readonly string Url;
        public readonly string LogFile = Path.Combine(Ui.TempDir(), "server.log");
        readonly Process process;

        public SesameServerFixture()
        {
            int port = FreePort();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "SesameServer")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string exe = Path.Combine(root, "stubs", "SesameServer", "bin", "Debug", "net48", "SesameServer.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port " + port + " --log \"" + LogFile + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process.BeginOutputReadLine();
            Url = "http://localhost:" + port + "/openrdf-sesame";
            Ui.WaitFor(() => Send("GET", "/protocol", null, null) != null, 20);

            Send("POST", "/repositories/SYSTEM/statements", "application/n-quads",
                "_:r <http://www.openrdf.org/config/repository#repositoryID> \"people\" _:c .\n"
                + "_:r <http://www.w3.org/2000/01/rdf-schema#label> \"People\" _:c .\n");
            Send("POST", "/repositories/people/statements?context=" + Uri.EscapeDataString("<http://example.org/g1>"), "text/turtle",
                "@prefix foaf: <http://xmlns.com/foaf/0.1/> . @prefix ex: <http://example.org/> .\n"
                + "ex:alice a foaf:Person ; foaf:name \"Alice\" . ex:bob a foaf:Person ; foaf:name \"Bob\" .\n");
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>An HTTP request to the server; null when it can't be reached.</summary>
        public string Send(string method, string path, string contentType, string body)
        {
            try
            {
                using (var client = new WebClient())
                {
                    if (body == null)
                    {
                        return client.DownloadString(Url + path);
                    }
                    client.Headers[HttpRequestHeader.ContentType] = contentType;
                    return client.UploadString(Url + path, method, body);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    public class RemoteServerTests : IClassFixture<SesameServerFixture>
    {
        readonly SesameServerFixture server;

        public RemoteServerTests(SesameServerFixture server)
        {
            this.server = server;
        }

        static string Status(MainWindow w)
        {
            return Ui.Get<ToolStripStatusLabel>(w, "connectionStatusLabel").Text;
        }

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
            before?.Invoke(w);
            Ui.Click(w, "serverURLOKButton_Click");
            return w;
        }

        /// <summary>Selects the repository and presses "open", answering the context question.</summary>
        static Dialogs Open(MainWindow w, string display, DialogResult answer)
        {
            ComboBox box = Ui.Get<ComboBox>(w, "repositoryComboBox");
            box.SelectedIndex = Array.IndexOf(Items(w, "repositoryComboBox"), display);
            using (var d = new Dialogs(answer))
            {
                Ui.Click(w, "connectButton_Click");
                return d;
            }
        }

        [Fact]
        public void ConnectListOpenAndQueryRemoteRepository()
        {
            MainWindow w = Connect();

            Assert.Equal("Connected to server: " + server.Url, Status(w));
            Assert.Contains("people - People", Items(w, "repositoryComboBox"));
            Assert.DoesNotContain(Items(w, "repositoryComboBox"), i => i.StartsWith("SYSTEM"));
            Assert.Contains(server.Url, Items(w, "serverURLBox"));

            Dialogs d = Open(w, "people - People", DialogResult.Yes);
            Assert.StartsWith("Load contexts?", d.All);
            Assert.Equal("Successfully connected to repository people at " + server.Url, Status(w));
            Assert.Equal("http://example.org/", NamespaceHelper.NamespacesDictionary["ex"]);
            Assert.Contains("http://example.org/g1", Items(w, "exportTabContextBox"));

            Ui.Get<TextBox>(w, "selectQueryTextBox").Text = "SELECT ?name WHERE { ?s foaf:name ?name } ORDER BY ?name";
            Ui.Click(w, "evaluateSelectQueryButton_Click");
            DataGridView grid = Ui.Get<DataGridView>(w, "queryResultGridView");
            Assert.Equal(new[] { "\"Alice\"", "\"Bob\"" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));

            Ui.Get<TextBox>(w, "constructQueryTextBox").Text = "CONSTRUCT { ?s a ex:Named } WHERE { ?s foaf:name ?n }";
            Ui.Click(w, "evaluateConstructQueryButton_Click");
            Assert.Contains("<http://example.org/bob>", Ui.Get<TextBox>(w, "constructQueryResultBox").Text);
        }

        [Theory]
        [InlineData(DialogResult.Yes, true)]
        [InlineData(DialogResult.No, false)]
        public void ContextsAreFetchedOnlyWhenTheQuestionIsAnsweredYes(DialogResult answer, bool fetched)
        {
            MainWindow w = Connect();
            Open(w, "people - People", answer);

            Assert.Equal(fetched, Ui.Get<CheckBox>(w, "fetchContextsCheckBox").Checked);
            Assert.Equal(fetched, Items(w, "exportTabContextBox").Contains("http://example.org/g1"));
            Assert.Equal("(entire repository)", Items(w, "exportTabContextBox")[0]);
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
            Assert.Equal("0", server.Send("GET", "/repositories/made/size", null, null));

            ComboBox removal = Ui.Get<ComboBox>(w, "repRemovalComboBox");
            removal.SelectedIndex = Array.IndexOf(Items(w, "repRemovalComboBox"), "made - Made");
            using (var d = new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "repRemoveButton_Click");
                Assert.EndsWith("Success: repository 'made - Made' removed succesfully", d.All);
            }
            Assert.DoesNotContain("made - Made", Items(w, "repositoryComboBox"));
            Assert.Null(server.Send("GET", "/repositories/made/size", null, null));
        }

        [Fact]
        public void QuerySparqlEndpoint()
        {
            MainWindow w = Ui.NewWindow();
            Ui.Get<RadioButton>(w, "radioButtonSPARQLendpoint").Checked = true;
            Ui.Get<ComboBox>(w, "serverURLBox").Text = server.Url + "/repositories/people";
            Ui.Click(w, "serverURLOKButton_Click");
            Ui.Click(w, "connectButton_Click");
            Assert.StartsWith("Successfully connected to repository", Status(w));

            TextBox query = Ui.Get<TextBox>(w, "selectQueryTextBox");
            query.Text = "SELECT ?name WHERE { ?s foaf:name ?name }";
            Ui.Click(w, "buttonGenerateNS_Click");
            Assert.StartsWith("PREFIX foaf: <http://xmlns.com/foaf/0.1/>", query.Text);
            Ui.Click(w, "evaluateSelectQueryButton_Click");
            Assert.Equal(2, Ui.Get<DataGridView>(w, "queryResultGridView").Rows.Count);

            Assert.True(Ui.Get<TabPage>(w, "selectQueryTab").Enabled);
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
                Ui.Get<CheckBox>(x, "credentialsCheckbox").Checked = true;
                Ui.Get<TextBox>(x, "usernameTextBox").Text = "alice";
                Ui.Get<TextBox>(x, "passwordTextBox").Text = "secret";
            });
            Open(w, "people - People", DialogResult.Yes);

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
            Ui.Get<ComboBox>(w, "serverURLBox").Text = url == "DOWN" ? "http://localhost:" + SesameServerFixture.FreePort() + "/openrdf-sesame" : url;
            using (var d = new Dialogs(DialogResult.Cancel))
            {
                Ui.Click(w, "serverURLOKButton_Click");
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
                for (int i = 1; i <= 10; i++)
                {
                    Ui.Get<ComboBox>(w, "serverURLBox").Text = "http://h" + i + ".example.org/sparql";
                    Ui.Click(w, "serverURLOKButton_Click");
                }
            }

            // a restart begins with no repository open, over the same data folder
            Helpers.SesameRepositoryHelper.CloseCurrentRepository();
            MainWindow restarted = new MainWindow();
            string[] urls = Items(restarted, "serverURLBox");
            Assert.Equal(9, urls.Length);
            Assert.Equal(Enumerable.Range(2, 9).Select(i => "http://h" + i + ".example.org/sparql").OrderBy(u => u), urls.OrderBy(u => u));
            restarted.Dispose();
        }
    }
}
