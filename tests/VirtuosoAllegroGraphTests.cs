/*
 * Tests remote connections to Virtuoso through its Sesame interop and to AllegroGraph from the
 * main window. RemoteWindow picks the connection type, then Open types a server, optionally a
 * repository name, connects and asserts success. The shared Turtle holds five statements, two of
 * them about rex, so Count moves between 0, 5 and 3 as data is added and rex is removed from
 * context g1. Server and store names include a new GUID.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SesameWindowsClient.Helpers;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public class VirtuosoAllegroGraphTests
    {
        const string Turtle = "@prefix ex: <http://example.org/> . @prefix rdfs: <http://www.w3.org/2000/01/rdf-schema#> .\n"
            + "ex:Animal a rdfs:Class . ex:Dog a rdfs:Class ; rdfs:subClassOf ex:Animal . ex:rex a ex:Dog ; rdfs:label \"Rex\" .\n";
        const string G1 = "http://example.org/g1";

        static MainWindow RemoteWindow(string type)
        {
            MainWindow w = Ui.NewWindow();
            Ui.Get<RadioButton>(w, "remoteConnectionRadioButton").Checked = true;
            Ui.Get<RadioButton>(w, type).Checked = true;
            // DoEvents lets the queued messages from the radio button changes run before the test
            // reads the option controls.
            Application.DoEvents();
            return w;
        }

        static void Open(MainWindow w, string server, string repository)
        {
            Ui.Get<ComboBox>(w, "serverURLBox").Text = server;
            Ui.Click(w, "serverURLOKButton_Click");
            // A null repository leaves the repository box as the server step left it.
            if (repository != null)
            {
                Ui.Get<ComboBox>(w, "repositoryComboBox").Text = repository;
            }
            Ui.Click(w, "connectButton_Click");
            Assert.StartsWith("Successfully connected to repository", Ui.Status(w));
        }

        static int Count(MainWindow w)
        {
            // COUNT comes back as one cell such as "5"^^ followed by the datatype. Splitting on
            // '"' gives "", "5" and the rest, so item 1 is the number.
            return int.Parse(Ui.Select(w, "SELECT (COUNT(*) AS ?n) WHERE { ?s ?p ?o }").Single().Split('"')[1]);
        }

        /// <summary>
        /// Targets every statement with subject rex in context g1 and answers Yes to the
        /// confirmation. Callers read the confirmation text, which states how many statements go.
        /// </summary>
        static Dialogs RemoveRex(MainWindow w)
        {
            Ui.Get<TextBox>(w, "subjectMatchBox").Text = "<http://example.org/rex>";
            Ui.Get<ComboBox>(w, "removeTabRemoveContextBox").Text = G1;
            using (var d = new Dialogs(DialogResult.Yes))
            {
                Ui.Click(w, "removeButton_Click");
                return d;
            }
        }

        [Fact]
        public void VirtuosoMemoryAddIntoContextQueryBrowseAndRemove()
        {
            MainWindow w = RemoteWindow("radioButtonVirtuosoSesame");
            // Memory access needs no port, so the port box is disabled.
            Ui.Get<ComboBox>(w, "comboBoxVirtuosoAccessTypes").SelectedItem = "Memory";
            Assert.False(Ui.Get<TextBox>(w, "textBoxVirtuosoServerPort").Enabled);
            Open(w, "virt-" + Guid.NewGuid().ToString("N"), null);
            // The store gets this fixed ID even though no repository name was given.
            Assert.Equal("MyVirtuosoMemoryStore", SesameRepositoryHelper.CurrentRepositoryID);

            Assert.Contains("The context must start with 'http://'", Ui.AddTurtle(w, Turtle, "g1").All);
            Assert.Equal(0, Count(w));
            Ui.AddTurtle(w, Turtle, G1);
            Assert.Contains(G1, Ui.Get<ComboBox>(w, "addTabContextBox").Items.Cast<object>());
            string[] rows = Ui.Select(w, "SELECT ?s ?g WHERE { GRAPH ?g { ?s <http://www.w3.org/2000/01/rdf-schema#label> ?o } }");
            // Only rex has a label, so there is one row. Graph g1 shows as ex:g1 because it lies
            // in the ex namespace.
            Assert.Equal(new[] { "ex:rex ex:g1" }, rows);

            // The class view builds the tree from subClassOf, with Animal at the root and Dog as
            // its only child.
            Ui.Get<RadioButton>(w, "classRadioButton").Checked = true;
            TreeNode animal = Ui.Get<TreeView>(w, "treeView1").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Animal", animal.Text);
            Assert.Equal("Dog", animal.Nodes.Cast<TreeNode>().Single().Text);

            // rex has two statements, its type and its label, so removing them leaves 3 of 5.
            Assert.Contains("This will remove 2 statements", RemoveRex(w).All);
            Assert.Equal(3, Count(w));
        }

        [Fact]
        public void VirtuosoExistingDatabaseAddQueryRemoveKeepsNamespacesTable()
        {
            MainWindow w = RemoteWindow("radioButtonVirtuosoSesame");
            // Existing is the default access type, and it needs a port.
            Assert.Equal("Existing", Ui.Get<ComboBox>(w, "comboBoxVirtuosoAccessTypes").Text);
            Assert.True(Ui.Get<TextBox>(w, "textBoxVirtuosoServerPort").Enabled);
            Open(w, "virt-" + Guid.NewGuid().ToString("N"), "mydb");
            Assert.IsType<VDS.RDF.Interop.Sesame.DotNetRdfGenericRepository>(SesameRepositoryHelper.CurrentRepository);
            Assert.Equal("Successfully connected to repository mydb", Ui.Status(w));

            // the store keeps no namespaces: the table keeps the user's own
            Ui.Click(w, "rdfButton_Click");
            Ui.AddTurtle(w, Turtle, G1);
            // The test looks for rdf in the first column of each table row.
            Assert.Contains(NamespaceHelper.NamespacesTable.Rows.Cast<DataRow>(), r => "rdf".Equals(r[0]));

            Assert.Equal(5, Count(w));
            Assert.Contains("This will remove 2 statements", RemoveRex(w).All);
            // Dog is the only subclass, and its statement stays in g1 after rex's two are removed.
            Assert.Equal(new[] { "<http://example.org/Dog>" }, Ui.Select(w, "SELECT ?s WHERE { GRAPH <" + G1 + "> { ?s <http://www.w3.org/2000/01/rdf-schema#subClassOf> ?o } }"));
            Assert.Equal(3, Count(w));
        }

        [Fact]
        public void AllegroGraphCreateCloseAccessRenewReplace()
        {
            MainWindow w = RemoteWindow("radioButtonAllegroGraph");
            Assert.True(Ui.Get<GroupBox>(w, "groupBoxAGOptions").Visible);
            Assert.Equal("4567", Ui.Get<TextBox>(w, "textBoxAGport").Text);
            ComboBox access = Ui.Get<ComboBox>(w, "comboBoxAGAccessType");
            Assert.Equal("Access", access.Text);
            string name = "agtest-" + Guid.NewGuid().ToString("N");

            // Create makes the store empty, also when it holds data; Access and Renew keep the data; Replace empties it
            foreach (var step in new[] { Tuple.Create("Create", 0), Tuple.Create("Access", 5), Tuple.Create("Renew", 5),
                Tuple.Create("Create", 0), Tuple.Create("Replace", 0) })
            {
                // Each step reopens the same store name. The second Create must empty a store that
                // holds the first Create's five statements, and Replace must empty the data the
                // second Create added.
                access.SelectedItem = step.Item1;
                Open(w, "localhost", name);
                Assert.Equal("Successfully connected to repository " + name, Ui.Status(w));
                Assert.Equal(step.Item2, Count(w));
                if (step.Item1 == "Create")
                {
                    Ui.AddTurtle(w, Turtle);
                    Assert.Equal(5, Count(w));
                }
                // Each step ends disconnected, so the next Open starts with no repository open.
                Ui.Click(w, "disconnectButton_Click");
            }
        }

        [Theory]
        [InlineData("Existing", DialogResult.No, true, false)]
        [InlineData("Existing", DialogResult.Yes, true, true)]
        [InlineData("Memory", DialogResult.No, false, true)]
        public void VirtuosoServerUrlWithColonWarnsForExistingOnly(string accessType, DialogResult answer, bool warned, bool listed)
        {
            MainWindow w = RemoteWindow("radioButtonVirtuosoSesame");
            Ui.Get<ComboBox>(w, "comboBoxVirtuosoAccessTypes").SelectedItem = accessType;
            // The URL's scheme contains a ':', which triggers the warning only for Existing
            // access.
            Ui.Get<ComboBox>(w, "serverURLBox").Text = "http://localhost";
            using (var d = new Dialogs(answer))
            {
                Ui.Click(w, "serverURLOKButton_Click");
                // No stops connecting before the repository is listed, and Yes goes on. Memory
                // access shows no warning and lists the repository.
                Assert.Equal(warned, d.All.Contains("Token ':' has been detected!"));
            }
            // listed means the repository box ends up with exactly one item.
            Assert.Equal(listed, Ui.Get<ComboBox>(w, "repositoryComboBox").Items.Count == 1);
        }
    }
}
