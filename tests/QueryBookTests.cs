/*
 * Tests drive the query book through the window. A query typed into a tab's box is added with the
 * add button, which opens a ManageQueries form on its add panel; title and description are filled
 * in and saved, which disposes the form. The book is written to a QueryBook file in the data
 * folder, so a new window over the same folder reads it back. Search is checked both through the
 * form's buttons and directly through LuceneHelper.Search.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public class QueryBookTests
    {
        const string Persons = "SELECT ?p WHERE { ?p a <http://xmlns.com/foaf/0.1/Person> }";
        const string Classes = "SELECT ?c WHERE { ?c a <http://www.w3.org/2002/07/owl#Class> }";
        const string Graph = "CONSTRUCT { ?s ?p ?o } WHERE { ?s ?p ?o }";

        /// <summary>The ManageQueries window the last button opened.</summary>
        static ManageQueries Book()
        {
            // Takes the last open ManageQueries form, so it must be called right after the click
            // that opens one.
            return Application.OpenForms.OfType<ManageQueries>().Last();
        }

        /// <summary>Types a query into the tab's box, presses "Add query to My Query Book", fills title and description, saves.</summary>
        static void Save(MainWindow w, string handler, string box, string sparql, string title, string description)
        {
            Ui.Get<TextBox>(w, box).Text = sparql;
            Ui.Click(w, handler);
            ManageQueries add = Book();
            // The add button must open the form on its add panel, not its book panel.
            Assert.True(Ui.Get<Panel>(add, "panelAdd").Visible);
            Ui.Get<TextBox>(add, "textBoxTitle").Text = title;
            Ui.Get<TextBox>(add, "textBoxDescription").Text = description;
            Ui.Click(add, "buttonSave_Click");
            // Saving must close and dispose the form.
            Assert.True(add.IsDisposed);
        }

        /// <summary>A book with three EVALUATE queries and one CONSTRUCT query, saved through both tabs.</summary>
        static MainWindow WindowWithBook()
        {
            MainWindow w = Ui.NewWindow();
            // The save order fixes the order the book lists its titles.
            Save(w, "buttonAddQuery_Click", "selectQueryTextBox", Persons, "Persons list", "all people in the store");
            Save(w, "buttonAddQuery_Click", "selectQueryTextBox", Classes, "Classes", "every OWL class, persons excluded");
            Save(w, "buttonAddQuery_Click", "selectQueryTextBox", "SELECT ?s WHERE { ?s ?p ?o } LIMIT 10", "Ten subjects", "a first look");
            Save(w, "buttonAddMyConstructQuery_Click", "constructQueryTextBox", Graph, "Whole graph", "copies every triple");
            return w;
        }

        static List<string> Titles(ManageQueries book)
        {
            // Reads the list box items as Query objects, in displayed order.
            return Ui.Get<ListBox>(book, "listBoxQueries").Items.Cast<Query>().Select(q => q.Title).ToList();
        }

        static void Pick(ManageQueries book, string title, string handler)
        {
            // An unknown title gives IndexOf -1, which clears the selection instead of picking a
            // query.
            Ui.Get<ListBox>(book, "listBoxQueries").SelectedIndex = Titles(book).IndexOf(title);
            Ui.Click(book, handler);
        }

        [Fact]
        public void SaveFromBothTabsListAndPickIntoQueryBox()
        {
            MainWindow w = WindowWithBook();
            Assert.True(File.Exists(Path.Combine(Helpers.SesameRepositoryHelper.DataStorageBaseDir, "QueryBook")));

            Ui.Click(w, "buttonOpenQueryBookConstruct_Click");
            ManageQueries book = Book();
            Assert.True(Ui.Get<Panel>(book, "panelBook").Visible);
            // Opened from the CONSTRUCT tab, the book still lists all four queries, SELECT and
            // CONSTRUCT alike.
            Assert.Equal(new[] { "Persons list", "Classes", "Ten subjects", "Whole graph" }, Titles(book));
            // Use copies the query's SPARQL into the box of the tab the book was opened from, then
            // closes the form.
            Pick(book, "Whole graph", "buttonUse_Click");
            Assert.Equal(Graph, Ui.Get<TextBox>(w, "constructQueryTextBox").Text);
            Assert.True(book.IsDisposed);

            // Clears the box first, so the next assert proves that Use filled it.
            Ui.Get<TextBox>(w, "selectQueryTextBox").Text = "";
            Ui.Click(w, "buttonOpenQueryBook_Click");
            Pick(Book(), "Classes", "buttonUse_Click");
            Assert.Equal(Classes, Ui.Get<TextBox>(w, "selectQueryTextBox").Text);
            w.Close();
        }

        [Fact]
        public void SearchBookRanksTitleFirstAndShowsParserError()
        {
            MainWindow w = WindowWithBook();
            Ui.Click(w, "buttonOpenQueryBook_Click");
            ManageQueries book = Book();

            Ui.Get<TextBox>(book, "textBoxSearch").Text = "persons";
            Ui.Click(book, "buttonSearch_Click");
            // "persons" matches the title "Persons list" and the Classes description "persons
            // excluded". The title hit ranks first.
            Assert.Equal(new[] { "Persons list", "Classes" }, Titles(book));

            Ui.Get<CheckBox>(book, "checkBoxTitle").Checked = false;
            Ui.Click(book, "buttonSearch_Click");
            // With titles unticked, only the description hit remains.
            Assert.Equal(new[] { "Classes" }, Titles(book));

            // The unbalanced quote makes the search text unparsable. An error box appears, the
            // form stays open and the previous result list is kept.
            Ui.Get<TextBox>(book, "textBoxSearch").Text = "foo \"comparison operators > ";
            using (var d = new Dialogs(DialogResult.OK))
            {
                Ui.Click(book, "buttonSearch_Click");
                Assert.Contains("Search: Cannot parse 'foo \"comparison operators > '", d.All);
            }
            Assert.False(book.IsDisposed);
            Assert.Equal(new[] { "Classes" }, Titles(book));

            // A blank search brings back all four queries.
            Ui.Get<TextBox>(book, "textBoxSearch").Text = " ";
            Ui.Click(book, "buttonSearch_Click");
            Assert.Equal(4, Titles(book).Count);
            book.Close();
            w.Close();
        }

        [Fact]
        public void DeleteQueryAndTheRestRemainAfterRestart()
        {
            MainWindow w = WindowWithBook();
            Ui.Click(w, "buttonOpenQueryBook_Click");
            ManageQueries book = Book();
            Pick(book, "Classes", "buttonDelete_Click");
            Assert.Equal(new[] { "Persons list", "Ten subjects", "Whole graph" }, Titles(book));
            book.Close();
            w.Close();
            // Lets the closing finish before a new window is built over the same folder.
            Application.DoEvents();

            // start again over the same data folder
            w = Ui.NewWindow(Helpers.SesameRepositoryHelper.DataStorageBaseDir);
            Ui.Click(w, "buttonOpenQueryBook_Click");
            book = Book();
            Assert.Equal(new[] { "Persons list", "Ten subjects", "Whole graph" }, Titles(book));
            book.Close();
            w.Close();
        }

        [Theory]
        [InlineData(true, false, false, "A")]
        [InlineData(false, true, false, "B")]
        [InlineData(false, false, true, "C")]
        [InlineData(true, true, false, "A B")]
        [InlineData(true, true, true, "A B C")]
        public void SearchLooksOnlyInTickedFields(bool inTitle, bool inSparql, bool inDescription, string expected)
        {
            // Each query holds "person" in exactly one field: A in its title, B in its SPARQL as
            // ?person, and C in its description.
            var queries = new List<Query>
            {
                new Query { Title = "A person", SPARQL = "SELECT ?x WHERE { ?x ?p ?o }", Description = "first" },
                new Query { Title = "B", SPARQL = "SELECT ?person WHERE { ?person ?p ?o }", Description = "second" },
                new Query { Title = "C", SPARQL = "ASK { ?s ?p ?o }", Description = "about a person" },
            };
            List<Query> found = LuceneHelper.Search("person", queries, inTitle, inSparql, inDescription);
            // Compares sorted first letters, so ranking order does not matter. For example, title
            // and SPARQL ticked give "A B".
            Assert.Equal(expected, string.Join(" ", found.Select(q => q.Title.Substring(0, 1)).OrderBy(t => t)));
            // Every hit carries a positive score.
            Assert.All(found, q => Assert.True(q.Score > 0));
            // The hits carry the SPARQL of exactly the queries expected.
            Assert.Equal(queries.Where(q => expected.Contains(q.Title.Substring(0, 1))).Select(q => q.SPARQL).OrderBy(s => s),
                found.Select(q => q.SPARQL).OrderBy(s => s));
        }
    }
}
