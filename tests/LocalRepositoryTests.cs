// Local repositories: create each type, list, open, keep across restarts, open from disk, remove (issue 4).
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SesameWindowsClient.Helpers;
using Xunit;
using RT = SesameWindowsClient.Definitions.RepositoryType;

namespace SesameWindowsClient.Tests
{
    public class LocalRepositoryTests
    {
        const string Data = "@prefix ex: <http://example.org/> .\n@prefix rdfs: <http://www.w3.org/2000/01/rdf-schema#> .\n"
            + "ex:Dog rdfs:subClassOf ex:Animal .\nex:rex a ex:Dog .\n";
        const string TypeQuery = "SELECT ?s ?o WHERE { ?s <http://www.w3.org/1999/02/22-rdf-syntax-ns#type> ?o } ORDER BY ?o";

        static MainWindow LocalWindow()
        {
            MainWindow w = Ui.NewWindow();
            Ui.Get<RadioButton>(w, "localRepositoryRadioButton").Checked = true;
            Application.DoEvents();
            return w;
        }

        static void Create(MainWindow w, string id, string type)
        {
            Ui.Get<TextBox>(w, "newIdTextBox").Text = id;
            Ui.Get<TextBox>(w, "newTitleTextBox").Text = "title " + id;
            Ui.Get<ComboBox>(w, "newRepTypeComboBox").SelectedItem = type;
            Ui.Click(w, "newRepCreateButton_Click");
        }

        static string Listed(MainWindow w, string combo)
        {
            return string.Join(";", Ui.Get<ComboBox>(w, combo).Items.Cast<object>()
                .Select(o => o is string ? (string)o : Ui.Get<string>(o, "Id")));
        }

        static void Open(MainWindow w, string id)
        {
            Ui.Get<RadioButton>(w, "rbuttonLocalFromRepManager").Checked = true;
            ComboBox list = Ui.Get<ComboBox>(w, "localRepComboBox");
            list.SelectedItem = list.Items.Cast<object>().First(o => Ui.Get<string>(o, "Id") == id);
            Ui.Click(w, "localConnectButton_Click");
        }

        /// <summary>Adds a Turtle file through the "Add data" tab (synchronous import), answering its confirmation.</summary>
        static void AddTurtle(MainWindow w, string turtle)
        {
            string file = Path.Combine(Ui.TempDir(), "data.ttl");
            File.WriteAllText(file, turtle);
            Ui.Get<CheckBox>(w, "checkBoxAsyncImport").Checked = false;
            Ui.Get<TextBox>(w, "addTabFileTextBox").Text = file;
            using (new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "addTabUploadButton_Click");
            }
        }

        /// <summary>Runs the rdf:type query on the SPARQL EVALUATE tab; the grid's rows as "s o".</summary>
        static string Types(MainWindow w)
        {
            Ui.Get<TextBox>(w, "selectQueryTextBox").Text = TypeQuery;
            Ui.Click(w, "evaluateSelectQueryButton_Click");
            DataTable t = (DataTable)Ui.Get<DataGridView>(w, "queryResultGridView").DataSource;
            return string.Join(";", t.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
        }

        static string Status(MainWindow w)
        {
            return Ui.Get<ToolStripStatusLabel>(w, "connectionStatusLabel").Text;
        }

        static string RepositoryDir(string id)
        {
            return Path.Combine(SesameRepositoryHelper.DataStorageBaseDir, "repositories", id);
        }

        [Fact]
        public void CreateListAndOpenEachRepositoryType()
        {
            MainWindow w = LocalWindow();
            Assert.Equal("(no repositories found)", Listed(w, "localRepComboBox"));

            var types = new[]
            {
                new[] { "mem1", RT.MEM_RDF },
                new[] { "rdfs1", RT.MEM_RDFS },
                new[] { "dt1", RT.MEM_RDFS_DT },
                new[] { "nat1", RT.NATIVE },
                new[] { "natrdfs", RT.NATIVE_RDFS },
                new[] { "natdt", RT.NATIVE_RDFS_DT },
                new[] { "owl1", RT.SWIFTOWLIM },
            };
            using (var d = new Dialogs(DialogResult.OK))
            {
                foreach (string[] t in types)
                {
                    Create(w, t[0], t[1]);
                    Assert.Contains("repository '" + t[0] + "' added succesfully", d.All);
                }
            }
            string ids = string.Join(";", types.Select(t => t[0]));
            Assert.Equal(ids, Listed(w, "localRepComboBox"));
            Assert.Equal(ids, Listed(w, "repRemovalComboBox"));

            foreach (string[] t in types)
            {
                Open(w, t[0]);
                Assert.Equal("Successfully connected to local repository " + t[0], Status(w));
                AddTurtle(w, Data);
                string rows = Types(w);
                // RDFS entailment only where the type stacks an inferencer (or OWLIM's rules)
                bool infers = t[1].Contains("RDFS") || t[0] == "owl1";
                Assert.Equal(infers ? "ex:rex ex:Animal;ex:rex ex:Dog" : "ex:rex ex:Dog", rows);
                Ui.Click(w, "localDisconnectButton_Click");
            }
        }

        [Fact]
        public void RepositoriesKeepTheirDataAndNamespacesAcrossARestart()
        {
            MainWindow w = LocalWindow();
            using (new Dialogs(DialogResult.OK))
            {
                Create(w, "mem1", RT.MEM_RDF);
                Create(w, "nat1", RT.NATIVE);
            }
            foreach (string id in new[] { "mem1", "nat1" })
            {
                Open(w, id);
                AddTurtle(w, Data);
            }
            string dataFolder = SesameRepositoryHelper.DataStorageBaseDir;
            w.Close();

            // a new start over the same data folder: a new local repository manager
            SesameRepositoryHelper.DataStorageBaseDir = dataFolder;
            w = new MainWindow();
            w.Show();
            Ui.Get<RadioButton>(w, "localRepositoryRadioButton").Checked = true;
            Application.DoEvents();
            Assert.Equal("mem1;nat1", Listed(w, "localRepComboBox"));
            foreach (string id in new[] { "mem1", "nat1" })
            {
                Open(w, id);
                Assert.Equal("ex:rex ex:Dog", Types(w));
                Assert.Contains(NamespaceHelper.NamespacesTable.Rows.Cast<DataRow>(),
                    r => (string)r["Prefix"] == "ex" && (string)r["Namespace"] == "http://example.org/");
                Ui.Click(w, "localDisconnectButton_Click");
            }
        }

        [Fact]
        public void OpenACopiedNativeStoreFromDiskAndKeepItsImportLog()
        {
            MainWindow w = LocalWindow();
            using (new Dialogs(DialogResult.OK))
            {
                Create(w, "nat1", RT.NATIVE);
            }
            Open(w, "nat1");
            AddTurtle(w, Data);
            Ui.Click(w, "localDisconnectButton_Click");
            string copy = Path.Combine(Ui.TempDir(), "copy of nat1");
            Directory.CreateDirectory(copy);
            foreach (string f in Directory.GetFiles(RepositoryDir("nat1")))
            {
                File.Copy(f, Path.Combine(copy, Path.GetFileName(f)));
            }

            Ui.Get<RadioButton>(w, "rbuttonFromDisk").Checked = true;
            Assert.True(Ui.Get<GroupBox>(w, "groupBoxLocalDiskRepo").Enabled);
            Assert.False(Ui.Get<GroupBox>(w, "groupBoxLocalRepoManager").Enabled);
            using (var d = new Dialogs(DialogResult.OK))
            {
                Ui.Get<TextBox>(w, "textBoxDiskRepository").Text = RepositoryDir("nat1");
                Ui.Click(w, "localConnectButton_Click");
                Assert.Contains("You can load this repository through the repository manager", d.All);
                Assert.Null(SesameRepositoryHelper.CurrentRepository);
            }

            Ui.Get<TextBox>(w, "textBoxDiskRepository").Text = copy;
            Ui.Click(w, "localConnectButton_Click");
            string id = SesameRepositoryHelper.CurrentRepositoryID;
            Assert.Equal("Successfully connected to local repository from disk: " + id, Status(w));
            Assert.Equal("ex:rex ex:Dog", Types(w));

            AddTurtle(w, "<http://example.org/tom> a <http://example.org/Cat> .\n");
            Assert.Equal(1, Ui.Get<ListBox>(w, "listBoxFileImportHistory").Items.Count);
            // the id names the import log file in the data folder
            Assert.DoesNotContain("/", id);
            Assert.True(File.Exists(Path.Combine(SesameRepositoryHelper.DataStorageBaseDir, id + "ImportLog")));
        }

        [Fact]
        public void RemoveARepositoryAndTheOpenOne()
        {
            MainWindow w = LocalWindow();
            using (new Dialogs(DialogResult.OK))
            {
                Create(w, "dt1", RT.MEM_RDFS_DT);
                Create(w, "natrdfs", RT.NATIVE_RDFS);
                Create(w, "keep", RT.MEM_RDF);
            }
            foreach (string id in new[] { "dt1", "natrdfs" })
            {
                Open(w, id);
                AddTurtle(w, Data);
                Assert.True(File.Exists(ImportHelper.GenerateImportLogName(id)));
            }

            // natrdfs stays open while both are removed
            ComboBox removal = Ui.Get<ComboBox>(w, "repRemovalComboBox");
            foreach (string id in new[] { "dt1", "natrdfs" })
            {
                removal.SelectedItem = removal.Items.Cast<object>().First(o => Ui.Get<string>(o, "Id") == id);
                using (var d = new Dialogs(DialogResult.Yes))
                {
                    Ui.Click(w, "repRemoveButton_Click");
                    Assert.Contains(id == "natrdfs" ? "delete your CURRENT repository" : "delete this repository", d.All);
                    Assert.Contains("removed succesfully", d.All);
                }
                Assert.False(File.Exists(ImportHelper.GenerateImportLogName(id)));
                Assert.False(Directory.Exists(RepositoryDir(id)));
            }
            Assert.Null(SesameRepositoryHelper.CurrentRepository);
            Assert.Equal("Repository closed", Status(w));
            Assert.Equal("keep", Listed(w, "localRepComboBox"));
            Assert.Equal("keep", Listed(w, "repRemovalComboBox"));
        }

        [Fact]
        public void CreateRejectsAnInvalidIdAndWarnsBeforeOverwriting()
        {
            MainWindow w = LocalWindow();
            using (var d = new Dialogs(DialogResult.OK))
            {
                Create(w, "bad id", RT.MEM_RDF);
                Assert.Equal(new[] { "Error: Invalid repository id 'bad id'" }, d.Texts);
                Create(w, "mem1", RT.MEM_RDF);
            }
            using (var d = new Dialogs(DialogResult.No))
            {
                Create(w, "mem1", RT.NATIVE);
                Assert.Single(d.Texts);
                Assert.StartsWith("Repository id 'mem1' already exists!: This will overwrite", d.All);
            }
            Assert.Equal("mem1", Listed(w, "localRepComboBox"));
            Assert.DoesNotContain("NativeStore", File.ReadAllText(Path.Combine(RepositoryDir("mem1"), "config.ttl")));
        }

        [Theory]
        [InlineData("mem1", true)]
        [InlineData("my-repo_2.0", true)]
        [InlineData("bad id", false)]
        [InlineData("a/b", false)]
        [InlineData("", false)]
        [InlineData("SYSTEM", false)]
        public void RepositoryIdRule(string id, bool valid)
        {
            Assert.Equal(valid, SesameRepositoryHelper.VerifyRepositoryId(id));
        }

        [Theory]
        [InlineData("missing", "File not found: The file does not exist")]
        [InlineData("file", "Not a folder: Not a folder")]
        [InlineData("empty", "Not a native store: Not a native store")]
        [InlineData("memorystore", "Not a native store: Not a native store")]
        public void OpenFromDiskNeedsANativeStoreFolder(string kind, string message)
        {
            MainWindow w = LocalWindow();
            string dir = Ui.TempDir();
            File.WriteAllText(Path.Combine(dir, "file"), Data);
            string path = kind == "empty" ? dir : Path.Combine(dir, kind);
            if (kind == "memorystore")
            {
                // a persisted memory store's folder holds data but no native store marker
                using (new Dialogs(DialogResult.OK))
                {
                    Create(w, "mem1", RT.MEM_RDF);
                }
                Open(w, "mem1");
                AddTurtle(w, Data);
                Ui.Click(w, "localDisconnectButton_Click");
                path = RepositoryDir("mem1");
            }
            Ui.Get<RadioButton>(w, "rbuttonFromDisk").Checked = true;
            Ui.Get<TextBox>(w, "textBoxDiskRepository").Text = path;
            using (var d = new Dialogs(DialogResult.OK))
            {
                Ui.Click(w, "localConnectButton_Click");
                Assert.StartsWith(message, d.All);
            }
            Assert.Null(SesameRepositoryHelper.CurrentRepository);
        }
    }
}
