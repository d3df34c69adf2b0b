// Local repositories: create each type, list, open, keep across restarts, open from disk, remove.
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SesameWindowsClient.Helpers;
using Xunit;
using RT = SesameWindowsClient.Definitions.RepositoryType;

namespace SesameWindowsClient.Tests
{
    /// <summary>
    /// Each test that uses a window gets its own from Ui.NewWindow over a fresh temporary data
    /// folder, so the repository lists start empty and no test sees another's repositories.
    /// Ui.NewWindow also closes the current repository and the previous window first.
    /// </summary>
    public class LocalRepositoryTests
    {
        /// <summary>
        /// One subclass triple and one type triple. A store without inference answers the rdf:type
        /// query with only ex:rex ex:Dog, while a store with RDFS entailment also derives ex:rex
        /// ex:Animal; the tests use this to tell the two apart.
        /// </summary>
        const string Data = "@prefix ex: <http://example.org/> .\n@prefix rdfs: <http://www.w3.org/2000/01/rdf-schema#> .\n"
            + "ex:Dog rdfs:subClassOf ex:Animal .\nex:rex a ex:Dog .\n";

        /// <summary>
        /// Checks the local radio button, then pumps the message loop once so any work the change
        /// queues is done before the caller reads the local combo boxes.
        /// </summary>
        static MainWindow LocalWindow(string dataFolder = null)
        {
            MainWindow w = Ui.NewWindow(dataFolder);
            Ui.Get<RadioButton>(w, "localRepositoryRadioButton").Checked = true;
            Application.DoEvents();
            return w;
        }

        static string Listed(MainWindow w, string combo)
        {
            // Plain string items, such as the "(no repositories found)" placeholder, stand as they
            // are; other items are read through their Id member by reflection. For example, two
            // repositories give "mem1;nat1".
            return string.Join(";", Ui.Get<ComboBox>(w, combo).Items.Cast<object>()
                .Select(o => o is string ? (string)o : Ui.Get<string>(o, "Id")));
        }

        /// <summary>Runs the rdf:type query on the SPARQL EVALUATE tab; the grid's rows as "s o".</summary>
        static string Types(MainWindow w)
        {
            // ORDER BY ?o fixes the row order so the joined string can be compared exactly. With
            // inference this gives "ex:rex ex:Animal;ex:rex ex:Dog", since Animal sorts before
            // Dog.
            return string.Join(";", Ui.Select(w, "SELECT ?s ?o WHERE { ?s <http://www.w3.org/1999/02/22-rdf-syntax-ns#type> ?o } ORDER BY ?o"));
        }

        /// <summary>
        /// Reads DataStorageBaseDir at call time, so it must run after the window under test has
        /// set the data folder; after a restart it points into the reused folder.
        /// </summary>
        static string RepositoryDir(string id)
        {
            return Path.Combine(SesameRepositoryHelper.DataStorageBaseDir, "repositories", id);
        }

        [Fact]
        public void CreateListAndOpenEachRepositoryType()
        {
            MainWindow w = LocalWindow();
            // A fresh data folder lists only the placeholder string, not an empty list.
            Assert.Equal("(no repositories found)", Listed(w, "localRepComboBox"));

            // One id per repository type constant. This array's order is also the order both lists
            // are expected to show, because the expected ids string is built from it.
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
            // d.All holds every text collected so far, so each Contains check also sees earlier
            // messages; it still tests its own creation because the message names the id.
            using (var d = new Dialogs(DialogResult.OK))
            {
                foreach (string[] t in types)
                {
                    Ui.CreateLocalRepository(w, t[0], t[1]);
                    Assert.Contains("repository '" + t[0] + "' added succesfully", d.All);
                }
            }
            string ids = string.Join(";", types.Select(t => t[0]));
            // Creating a repository must refresh both the connect list and the removal list.
            Assert.Equal(ids, Listed(w, "localRepComboBox"));
            Assert.Equal(ids, Listed(w, "repRemovalComboBox"));

            foreach (string[] t in types)
            {
                Ui.OpenLocalRepository(w, t[0]);
                Assert.Equal("Successfully connected to local repository " + t[0], Ui.Status(w));
                // AddTurtle imports in the foreground and answers Yes, so the data is in the store
                // before Types queries it.
                Ui.AddTurtle(w, Data);
                string rows = Types(w);
                // RDFS entailment only where the type stacks an inferencer (or OWLIM's rules)
                bool infers = t[1].Contains("RDFS") || t[0] == "owl1";
                Assert.Equal(infers ? "ex:rex ex:Animal;ex:rex ex:Dog" : "ex:rex ex:Dog", rows);
                // Disconnects so the next iteration opens its repository with none open.
                Ui.Click(w, "localDisconnectButton_Click");
            }
        }

        [Fact]
        public void RepositoriesKeepTheirDataAndNamespacesAcrossARestart()
        {
            MainWindow w = LocalWindow();
            using (new Dialogs(DialogResult.OK))
            {
                Ui.CreateLocalRepository(w, "mem1", RT.MEM_RDF);
                Ui.CreateLocalRepository(w, "nat1", RT.NATIVE);
            }
            foreach (string id in new[] { "mem1", "nat1" })
            {
                Ui.OpenLocalRepository(w, id);
                Ui.AddTurtle(w, Data);
            }
            // Keeps the data folder before closing, so the next window can start over it as a
            // program restart would.
            string dataFolder = SesameRepositoryHelper.DataStorageBaseDir;
            w.Close();

            // a new start over the same data folder: a new local repository manager
            w = LocalWindow(dataFolder);
            // Both repositories are found again by the new repository manager, in creation order.
            Assert.Equal("mem1;nat1", Listed(w, "localRepComboBox"));
            foreach (string id in new[] { "mem1", "nat1" })
            {
                Ui.OpenLocalRepository(w, id);
                // Neither type infers, so only the stored type triple comes back; this holds for
                // the memory store as well as the native one.
                Assert.Equal("ex:rex ex:Dog", Types(w));
                // The ex prefix from the Turtle must reappear in the shared namespace table after
                // the reopened repository is loaded.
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
                Ui.CreateLocalRepository(w, "nat1", RT.NATIVE);
            }
            Ui.OpenLocalRepository(w, "nat1");
            Ui.AddTurtle(w, Data);
            Ui.Click(w, "localDisconnectButton_Click");
            // The copy lives outside the repository manager's folder, and its name contains
            // spaces.
            string copy = Path.Combine(Ui.TempDir(), "copy of nat1");
            Directory.CreateDirectory(copy);
            // Directory.GetFiles is not recursive, so only the top-level files of the store are
            // copied.
            foreach (string f in Directory.GetFiles(RepositoryDir("nat1")))
            {
                File.Copy(f, Path.Combine(copy, Path.GetFileName(f)));
            }

            // Choosing the disk option enables the disk group and disables the repository manager
            // group.
            Ui.Get<RadioButton>(w, "rbuttonFromDisk").Checked = true;
            Assert.True(Ui.Get<GroupBox>(w, "groupBoxLocalDiskRepo").Enabled);
            Assert.False(Ui.Get<GroupBox>(w, "groupBoxLocalRepoManager").Enabled);
            using (var d = new Dialogs(DialogResult.OK))
            {
                // Pointing at the manager's own folder for nat1 is refused with a message pointing
                // to the repository manager, and no repository is left open.
                Ui.Get<TextBox>(w, "textBoxDiskRepository").Text = RepositoryDir("nat1");
                Ui.Click(w, "localConnectButton_Click");
                Assert.Contains("You can load this repository through the repository manager", d.All);
                Assert.Null(SesameRepositoryHelper.CurrentRepository);
            }

            Ui.Get<TextBox>(w, "textBoxDiskRepository").Text = copy;
            Ui.Click(w, "localConnectButton_Click");
            // The id is whatever the window gives a repository opened from disk; the test only
            // reads it back.
            string id = SesameRepositoryHelper.CurrentRepositoryID;
            Assert.Equal("Successfully connected to local repository from disk: " + id, Ui.Status(w));
            Assert.Equal("ex:rex ex:Dog", Types(w));

            Ui.AddTurtle(w, "<http://example.org/tom> a <http://example.org/Cat> .\n");
            // The history shows exactly one entry: the import just made into the copied store.
            Assert.Equal(1, Ui.Get<ListBox>(w, "listBoxFileImportHistory").Items.Count);
            // the id names the import log file in the data folder
            Assert.DoesNotContain("/", id);
            // The import log sits directly in the data folder, named by the id followed by
            // "ImportLog".
            Assert.True(File.Exists(Path.Combine(SesameRepositoryHelper.DataStorageBaseDir, id + "ImportLog")));
        }

        [Fact]
        public void RemoveARepositoryAndTheOpenOne()
        {
            MainWindow w = LocalWindow();
            using (new Dialogs(DialogResult.OK))
            {
                Ui.CreateLocalRepository(w, "dt1", RT.MEM_RDFS_DT);
                Ui.CreateLocalRepository(w, "natrdfs", RT.NATIVE_RDFS);
                Ui.CreateLocalRepository(w, "keep", RT.MEM_RDF);
            }
            foreach (string id in new[] { "dt1", "natrdfs" })
            {
                Ui.OpenLocalRepository(w, id);
                Ui.AddTurtle(w, Data);
                // Each import leaves an import log file whose name ImportHelper derives from the
                // id.
                Assert.True(File.Exists(ImportHelper.GenerateImportLogName(id)));
            }

            // natrdfs stays open while both are removed
            ComboBox removal = Ui.Get<ComboBox>(w, "repRemovalComboBox");
            foreach (string id in new[] { "dt1", "natrdfs" })
            {
                // Removal list items are matched by their Id member through reflection.
                removal.SelectedItem = removal.Items.Cast<object>().First(o => Ui.Get<string>(o, "Id") == id);
                using (var d = new Dialogs(DialogResult.Yes))
                {
                    Ui.Click(w, "repRemoveButton_Click");
                    // Removing the open repository shows a different confirmation text from
                    // removing a closed one.
                    Assert.Contains(id == "natrdfs" ? "delete your CURRENT repository" : "delete this repository", d.All);
                    Assert.Contains("removed succesfully", d.All);
                }
                // Removal deletes both the import log and the repository folder.
                Assert.False(File.Exists(ImportHelper.GenerateImportLogName(id)));
                Assert.False(Directory.Exists(RepositoryDir(id)));
            }
            // Removing the open repository also closes it, and the status label reports this.
            Assert.Null(SesameRepositoryHelper.CurrentRepository);
            Assert.Equal("Repository closed", Ui.Status(w));
            // Only the untouched repository remains in both lists.
            Assert.Equal("keep", Listed(w, "localRepComboBox"));
            Assert.Equal("keep", Listed(w, "repRemovalComboBox"));
        }

        [Fact]
        public void CreateRejectsAnInvalidIdAndWarnsBeforeOverwriting()
        {
            MainWindow w = LocalWindow();
            using (var d = new Dialogs(DialogResult.OK))
            {
                Ui.CreateLocalRepository(w, "bad id", RT.MEM_RDF);
                // An invalid id yields exactly one error box and no success message.
                Assert.Equal(new[] { "Error: Invalid repository id 'bad id'" }, d.Texts);
                Ui.CreateLocalRepository(w, "mem1", RT.MEM_RDF);
            }
            // Answering No to the overwrite warning must leave the existing repository as it is.
            using (var d = new Dialogs(DialogResult.No))
            {
                Ui.CreateLocalRepository(w, "mem1", RT.NATIVE);
                // Only the warning appears; no creation or success box follows the No.
                Assert.Single(d.Texts);
                Assert.StartsWith("Repository id 'mem1' already exists!: This will overwrite", d.All);
            }
            Assert.Equal("mem1", Listed(w, "localRepComboBox"));
            // mem1's config.ttl still has no NativeStore, so the memory configuration was not
            // overwritten.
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
            // The cases show that letters, digits, hyphen, underscore and dot are accepted, while
            // a space, a slash, the empty string and "SYSTEM" are refused.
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
            // "missing" is a path absent from the temporary folder, "file" is the Turtle file
            // written there, and "empty" is the temporary folder itself, which holds only that
            // file. "memorystore" is replaced below by a persisted memory repository's folder.
            string path = kind == "empty" ? dir : Path.Combine(dir, kind);
            if (kind == "memorystore")
            {
                // a persisted memory store's folder holds data but no native store marker
                using (new Dialogs(DialogResult.OK))
                {
                    Ui.CreateLocalRepository(w, "mem1", RT.MEM_RDF);
                }
                Ui.OpenLocalRepository(w, "mem1");
                Ui.AddTurtle(w, Data);
                Ui.Click(w, "localDisconnectButton_Click");
                path = RepositoryDir("mem1");
            }
            Ui.Get<RadioButton>(w, "rbuttonFromDisk").Checked = true;
            Ui.Get<TextBox>(w, "textBoxDiskRepository").Text = path;
            using (var d = new Dialogs(DialogResult.OK))
            {
                Ui.Click(w, "localConnectButton_Click");
                // StartsWith works because each collected text is "caption: text", and this box is
                // the first one shown.
                Assert.StartsWith(message, d.All);
            }
            // A rejected path must leave no repository open.
            Assert.Null(SesameRepositoryHelper.CurrentRepository);
        }
    }
}
