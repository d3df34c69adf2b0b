using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SesameWindowsClient.Helpers;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public class NamespaceHierarchyTests
    {
        /// <summary>
        /// The parsed prefixes become the store's namespaces: ex, rdfs, owl and skos.
        /// </summary>
        const string Prefixes = "@prefix ex: <http://example.org/onto#> . @prefix rdfs: <http://www.w3.org/2000/01/rdf-schema#> . "
            + "@prefix owl: <http://www.w3.org/2002/07/owl#> . @prefix skos: <http://www.w3.org/2004/02/skos/core#> .\n";

        const string Data = Prefixes
            + "ex:Animal rdfs:subClassOf rdfs:Resource ; rdfs:label \"Tier\"@de, \"Animal\"@en ; rdfs:comment \"Living being\" .\n"
            + "ex:Mammal rdfs:subClassOf ex:Animal ; rdfs:label \"Mammal\" .\n"
            + "ex:Dog rdfs:subClassOf ex:Mammal ; rdfs:label \"Dog\"@en-GB . ex:rex a ex:Dog .\n"
            + "ex:scheme a skos:ConceptScheme ; rdfs:label \"Colours\" ; skos:hasTopConcept ex:colour .\n"
            + "ex:colour skos:prefLabel \"couleur\"@fr, \"colour\"@en ; skos:narrower ex:red .\n"
            + "ex:red skos:prefLabel \"red\" . ex:crimson skos:broader ex:red ; skos:prefLabel \"crimson\"@en-US .\n";

        const string G1 = Prefixes
            + "ex:Fish rdfs:subClassOf rdfs:Resource ; rdfs:label \"Fish\"@en . ex:Salmon rdfs:subClassOf ex:Fish .\n"
            + "ex:shapes a skos:ConceptScheme ; rdfs:label \"Shapes\" ; skos:hasTopConcept ex:round .\n";

        /// <summary>Creates a (persisted) memory repository on the repository tab, opens it and loads the data (g1 into
        /// http://example.org/g1).</summary>
        static MainWindow Open(string data, string g1 = null)
        {
            MainWindow w = Ui.NewWindow();
            // NewWindow gives a fresh data folder, so "onto" is always created anew.
            Ui.OpenNewLocalRepository(w, "onto");
            Ui.Load(org.openrdf.rio.RDFFormat.TURTLE, data);
            if (g1 != null)
            {
                Ui.Load(org.openrdf.rio.RDFFormat.TURTLE, g1, "http://example.org/g1");
            }
            return w;
        }

        static Dictionary<string, string> StoreNamespaces()
        {
            var result = new Dictionary<string, string>();
            var conn = SesameRepositoryHelper.CurrentRepository.getConnection();
            var it = conn.getNamespaces();
            while (it.hasNext())
            {
                var ns = it.next() as org.openrdf.model.Namespace;
                result[ns.getPrefix()] = ns.getName();
            }
            conn.close();
            return result;
        }

        /// <summary>The rows of the table behind the namespaces grid (Mono's bound grid may lag a row behind it).</summary>
        static List<string> Rows(DataGridView grid)
        {
            // The grid must be bound to the shared table; the rows are then read from the table.
            Assert.Same(NamespaceHelper.NamespacesTable, grid.DataSource);
            return NamespaceHelper.NamespacesTable.Rows.Cast<DataRow>().Select(r => r[0] + "=" + r[1]).ToList();
        }

        /// <summary>A value typed into a cell of the namespaces grid, then the grid's CellEndEdit.</summary>
        static void EditCell(MainWindow w, string prefix, int column, string value)
        {
            // Changes the table cell directly, then runs the handler the grid's CellEndEdit would.
            NamespaceHelper.NamespacesTable.Rows.Cast<DataRow>().First(r => prefix.Equals(r[0]))[column] = value;
            Ui.Click(w, "namespace_Changed");
        }

        /// <summary>Opens the Browse Hierarchy tab and picks "Class hierarchy" or "SKOS hierarchy"; returns the tree.</summary>
        static TreeView Browse(MainWindow w, string radio)
        {
            Ui.ShowTab(w, "exploreTab");
            Ui.Get<RadioButton>(w, radio).Checked = true;
            Application.DoEvents();
            return Ui.Get<TreeView>(w, "treeView1");
        }

        static string Texts(TreeNodeCollection nodes)
        {
            // Nests children as "Text (child, child)"; a collapsed node shows only the children
            // already loaded.
            return string.Join(", ", nodes.Cast<TreeNode>().Select(n => n.Nodes.Count == 0 ? n.Text : n.Text + " (" + Texts(n.Nodes) + ")"));
        }

        [Fact]
        public void NamespaceTableEditsAreStoredAndKeptAfterCloseAndOpen()
        {
            MainWindow w = Open(Data);
            Ui.ShowTab(w, "namespacesTab");
            var grid = Ui.Get<DataGridView>(w, "namespacesGridView");
            Assert.Contains("ex=http://example.org/onto#", Rows(grid));

            foreach (string button in new[] { "rdfButton", "rdfsButton", "owlButton", "xsdButton", "foafButton", "dcButton", "skosButton" })
            {
                Ui.Click(w, button + "_Click");
            }
            Assert.Equal("http://purl.org/dc/elements/1.1/", StoreNamespaces()["dc"]);
            // Four prefixes from the data plus rdf, xsd, foaf and dc from the buttons; the rdfs,
            // owl and skos buttons add nothing new: 4 + 4 = 8.
            Assert.Equal(8, StoreNamespaces().Count);
            EditCell(w, "foaf", 1, "http://xmlns.com/foaf/0.2/");
            // Delete marks the row; the events let the handlers write the change to the store.
            NamespaceHelper.NamespacesTable.Rows.Cast<DataRow>().First(r => "dc".Equals(r[0])).Delete();
            Application.DoEvents();

            var expected = new[] { "ex=http://example.org/onto#", "rdf=http://www.w3.org/1999/02/22-rdf-syntax-ns#",
                "rdfs=http://www.w3.org/2000/01/rdf-schema#", "owl=http://www.w3.org/2002/07/owl#", "xsd=http://www.w3.org/2001/XMLSchema#",
                "foaf=http://xmlns.com/foaf/0.2/", "skos=http://www.w3.org/2004/02/skos/core#" };
            Assert.Equal(expected.OrderBy(x => x), StoreNamespaces().Select(p => p.Key + "=" + p.Value).OrderBy(x => x));

            Ui.Click(w, "localDisconnectButton_Click");
            // Disconnecting empties the shared table.
            Assert.Empty(Rows(grid));
            Ui.OpenLocalRepository(w, "onto");
            // Reopening reads the namespaces back from the store.
            Assert.Equal(expected.OrderBy(x => x), Rows(grid).OrderBy(x => x));
        }

        [Theory]
        [InlineData(0, "ex", "Duplicate prefix 'ex'")]
        [InlineData(1, "http://example.org/onto#", "Duplicate namespace 'http://example.org/onto#'")]
        public void DuplicateInNamespaceTableGivesErrorMessage(int column, string value, string message)
        {
            MainWindow w = Open(Data);
            using (var d = new Dialogs(DialogResult.OK))
            {
                EditCell(w, "skos", column, value);
                // The error box can appear after Click returns; WaitFor pumps until the timer has
                // answered it.
                Ui.WaitFor(() => d.Texts.Count > 0);
                Assert.Contains("Error updating namespaces: " + message, d.All);
            }
        }

        [Fact]
        public void BlankNamespaceRowIsLeftOutAndDoesNotEndTheProgram()
        {
            MainWindow w = Open(Data);
            var stored = StoreNamespaces();

            // Mono's grid commits its empty row with DBNull cells
            NamespaceHelper.NamespacesTable.Rows.Add(NamespaceHelper.NamespacesTable.NewRow());
            // The handler must skip the empty row and leave store and dictionary unchanged.
            Ui.Click(w, "namespace_Changed");

            Assert.Equal(stored, StoreNamespaces());
            Assert.Equal(stored, NamespaceHelper.NamespacesDictionary);
        }

        [Fact]
        public void ClassTreeShowsTopClassesExpandsAndFollowsContext()
        {
            MainWindow w = Open(Data, G1);
            var tree = Browse(w, "classRadioButton");
            // A class shows one level of children until it is expanded; rdf:type objects such as
            // skos:ConceptScheme count as top classes.
            Assert.Equal("Animal (Mammal), Fish (Salmon), ConceptScheme", Texts(tree.Nodes));

            tree.Nodes[0].Expand();
            Application.DoEvents();
            Assert.Equal("Animal (Mammal (Dog)), Fish (Salmon), ConceptScheme", Texts(tree.Nodes));

            var contexts = Ui.Get<ComboBox>(w, "browseContextBox");
            contexts.SelectedItem = "http://example.org/g1";
            Application.DoEvents();
            // Only classes used within g1 remain.
            Assert.Equal("Fish (Salmon), ConceptScheme", Texts(tree.Nodes));
            contexts.SelectedItem = "(entire repository)";
            Application.DoEvents();
            Assert.Equal("Animal (Mammal), Fish (Salmon), ConceptScheme", Texts(tree.Nodes));
        }

        [Fact]
        public void SkosTreeShowsSchemesTopConceptsAndNarrowerAndFollowsContext()
        {
            MainWindow w = Open(Data, G1);
            var tree = Browse(w, "skosRadioButton");
            // Schemes carry "[CS]" and their rdfs:label.
            Assert.Equal("[CS] Colours (colour), [CS] Shapes (round)", Texts(tree.Nodes));

            tree.Nodes[0].Expand();
            tree.Nodes[0].Nodes[0].Expand();
            Application.DoEvents();
            // crimson sits under red through its skos:broader, the inverse of narrower.
            Assert.Equal("[CS] Colours (colour (red (crimson))), [CS] Shapes (round)", Texts(tree.Nodes));

            Ui.Get<ComboBox>(w, "browseContextBox").SelectedItem = "http://example.org/g1";
            Application.DoEvents();
            Assert.Equal("[CS] Shapes (round)", Texts(tree.Nodes));
        }

        [Fact]
        public void SkosTreeLeavesOutBlankNodeAndLiteralConcepts()
        {
            // The blank and literal narrowers and the blank broader are all dropped; the
            // unlabelled scheme shows its local name.
            MainWindow w = Open(Prefixes + "ex:scheme a skos:ConceptScheme ; skos:hasTopConcept ex:colour .\n"
                + "ex:colour skos:narrower ex:red, [ skos:prefLabel \"anon\" ], \"lit\" . [] skos:broader ex:colour .");
            var tree = Browse(w, "skosRadioButton");
            tree.Nodes[0].Expand();
            Application.DoEvents();
            Assert.Equal("[CS] scheme (colour (red))", Texts(tree.Nodes));
        }

        [Fact]
        public void SelectingClassFillsSummaryLabelsFirst()
        {
            MainWindow w = Open(Prefixes + "ex:Animal rdfs:subClassOf rdfs:Resource ; owl:versionInfo \"1\" ; rdfs:comment \"Living being\" ; rdfs:label \"Animal\" .");
            var tree = Browse(w, "classRadioButton");
            tree.SelectedNode = tree.Nodes[0];
            Application.DoEvents();

            Assert.Equal("Animal", Ui.Get<Control>(w, "explorerSelectionBox").Text);
            var summary = (DataTable)Ui.Get<DataGridView>(w, "dataGridView1").DataSource;
            // Label, comment and subClassOf come first, other properties after.
            Assert.Equal(new[] { "rdfs:label | \"Animal\"", "rdfs:comment | \"Living being\"", "rdfs:subClassOf | rdfs:Resource", "owl:versionInfo | \"1\"" },
                summary.Rows.Cast<DataRow>().Select(r => r[0] + " | " + r[1]));
        }

        /// <summary>
        /// Cases: parent rdfs:Resource or owl:Thing marks a top class; a self-subclass is not its
        /// own child; a blank subclass is dropped; owl:Class and rdfs:Class as types add no node.
        /// </summary>
        [Theory]
        [InlineData("ex:A rdfs:subClassOf rdfs:Resource . ex:B rdfs:subClassOf ex:A .", "A (B)")]
        [InlineData("ex:A rdfs:subClassOf owl:Thing .", "A")]
        [InlineData("ex:x a ex:A . ex:y a ex:B . ex:B rdfs:subClassOf ex:A .", "A (B)")]
        [InlineData("ex:B rdfs:subClassOf ex:A . ex:A rdfs:subClassOf ex:A .", "A (B)")]
        [InlineData("ex:B rdfs:subClassOf ex:A . [] rdfs:subClassOf ex:A .", "A (B)")]
        [InlineData("ex:x a owl:Class . ex:y a rdfs:Class . ex:A rdfs:subClassOf owl:Thing .", "A")]
        public void TopClassRules(string data, string tree)
        {
            MainWindow w = Open(Prefixes + data);
            Assert.Equal(tree, Texts(Browse(w, "classRadioButton").Nodes));
        }

        /// <summary>
        /// An English label wins, tag case and region ignored; an untagged label is accepted;
        /// otherwise the local name; skos:prefLabel is not used for classes.
        /// </summary>
        [Theory]
        [InlineData("rdfs:label \"Tier\"@de, \"Animal\"@en", "Animal")]
        [InlineData("rdfs:label \"Animal\"@EN-GB", "Animal")]
        [InlineData("rdfs:label \"Animal\"", "Animal")]
        [InlineData("rdfs:label \"Tier\"@de", "A")]
        [InlineData("rdfs:label ex:Other", "A")]
        [InlineData("skos:prefLabel \"Animal\"", "A")]
        public void LabelChoiceInConceptDescription(string label, string text)
        {
            MainWindow w = Open(Prefixes + "ex:A rdfs:subClassOf rdfs:Resource ; " + label + " .");
            Assert.Equal(text, Browse(w, "classRadioButton").Nodes[0].Text);
        }
    }
}
