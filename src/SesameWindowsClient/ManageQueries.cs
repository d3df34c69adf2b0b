/*
 * A dialog over the db4o file named QueryBook in the data storage folder, with two modes. In add
 * mode it saves the target box's text as a new Query, with the title and description typed here.
 * In book mode it lists the stored queries, can narrow the list through LuceneHelper, copies a
 * chosen query's SPARQL back into the target box, or deletes an entry. Each operation opens the
 * file, does its work and closes it in a finally block, so no container stays open between clicks.
 * After a delete or a blank search, the list is rebuilt by reading the whole file again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Db4objects.Db4o;
using SesameWindowsClient.Helpers;

namespace SesameWindowsClient
{
    /// <summary>
    /// My Query Book: adds the query of a query box to the book, or searches the book and puts a saved query into the box.
    /// </summary>
    public class ManageQueries : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox target;

        private Panel panelAdd;
        private Label labelTitle;
        private TextBox textBoxTitle;
        private Label labelDescription;
        private TextBox textBoxDescription;
        private Button buttonSave;

        private Panel panelBook;
        private TextBox textBoxSearch;
        private Button buttonSearch;
        private CheckBox checkBoxTitle;
        private CheckBox checkBoxSPARQL;
        private CheckBox checkBoxDescription;
        private ListBox listBoxQueries;
        private Button buttonUse;
        private Button buttonDelete;

        /// <summary>
        /// The target box is where the query is read from (add mode) or written to (use). addMode
        /// chooses which of the two panels is visible; both panels fill the form.
        /// </summary>
        public ManageQueries(TextBox target, bool addMode)
        {
            InitializeComponent();
            this.target = target;
            this.panelAdd.Visible = addMode;
            this.panelBook.Visible = !addMode;
            if (addMode)
            {
                this.Text = "Add query to My Query Book";
                this.AcceptButton = this.buttonSave;
                // Shrinks the form so it ends just below the save button, with a bottom margin
                // equal to the title box's top margin. For example, 135 + 23 = 158 and 158 + 12 =
                // 170, instead of the designer's 325.
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.buttonSave.Bottom + this.textBoxTitle.Top);
            }
            else
            {
                this.AcceptButton = this.buttonSearch;
                // Book mode starts by showing every stored query.
                ShowQueries(LoadQueries());
            }
        }

        /// <summary>
        /// The path is built again on each call, so a folder changed in SettingsWindow applies from
        /// the next open.
        /// </summary>
        private static IObjectContainer OpenQueryBook()
        {
            return Db4oEmbedded.OpenFile(Db4oEmbedded.NewConfiguration(),
                SesameRepositoryHelper.DataStorageBaseDir + Path.DirectorySeparatorChar + "QueryBook");
        }

        private static List<Query> LoadQueries()
        {
            List<Query> result = new List<Query>();
            IObjectContainer db = OpenQueryBook();
            try
            {
                // Passing a Type to QueryByExample returns every stored Query. The objects are
                // copied into a list, so the caller can still use them after the container is
                // closed.
                foreach (Query query in db.QueryByExample(typeof(Query)))
                {
                    result.Add(query);
                }
            }
            finally
            {
                db.Close();
            }
            return result;
        }

        private void ShowQueries(List<Query> queries)
        {
            this.listBoxQueries.DataSource = null;
            this.listBoxQueries.DataSource = queries;
            // Each entry is shown by its Title.
            this.listBoxQueries.DisplayMember = "Title";
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            Query query = new Query();
            query.Title = this.textBoxTitle.Text;
            // The SPARQL is read from the target box when save is clicked, not when the dialog was
            // opened. Empty fields are stored as they are.
            query.SPARQL = this.target.Text;
            query.Description = this.textBoxDescription.Text;
            IObjectContainer db = OpenQueryBook();
            try
            {
                db.Store(query);
            }
            finally
            {
                db.Close();
            }
            this.Close();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only search shows the whole book and does not call Lucene.
            if (this.textBoxSearch.Text.Trim() == String.Empty)
            {
                ShowQueries(LoadQueries());
                return;
            }
            try
            {
                // LuceneHelper gets all stored queries, and the three check boxes choose which
                // fields are searched. Any exception is shown as a warning, and the list keeps its
                // previous contents.
                ShowQueries(LuceneHelper.Search(this.textBoxSearch.Text, LoadQueries(),
                    this.checkBoxTitle.Checked, this.checkBoxSPARQL.Checked, this.checkBoxDescription.Checked));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Search", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonUse_Click(object sender, EventArgs e)
        {
            // Also wired to a double-click on the list. With no selection, nothing happens and the
            // dialog stays open.
            Query query = this.listBoxQueries.SelectedItem as Query;
            if (query != null)
            {
                this.target.Text = query.SPARQL;
                this.Close();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            Query selected = this.listBoxQueries.SelectedItem as Query;
            if (selected == null)
            {
                return;
            }
            IObjectContainer db = OpenQueryBook();
            try
            {
                // The selected object was loaded by an earlier, already closed container, so the
                // match is made on all three text fields. Only the first match is deleted, so with
                // two identical entries one remains.
                foreach (Query query in db.QueryByExample(typeof(Query)))
                {
                    if (query.Title == selected.Title && query.SPARQL == selected.SPARQL && query.Description == selected.Description)
                    {
                        db.Delete(query);
                        break;
                    }
                }
            }
            finally
            {
                db.Close();
            }
            // Reloads from the file so the list shows the deletion.
            ShowQueries(LoadQueries());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelAdd = new Panel();
            this.labelTitle = new Label();
            this.textBoxTitle = new TextBox();
            this.labelDescription = new Label();
            this.textBoxDescription = new TextBox();
            this.buttonSave = new Button();
            this.panelBook = new Panel();
            this.textBoxSearch = new TextBox();
            this.buttonSearch = new Button();
            this.checkBoxTitle = new CheckBox();
            this.checkBoxSPARQL = new CheckBox();
            this.checkBoxDescription = new CheckBox();
            this.listBoxQueries = new ListBox();
            this.buttonUse = new Button();
            this.buttonDelete = new Button();
            this.panelAdd.SuspendLayout();
            this.panelBook.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAdd
            // 
            this.panelAdd.Controls.Add(this.labelTitle);
            this.panelAdd.Controls.Add(this.textBoxTitle);
            this.panelAdd.Controls.Add(this.labelDescription);
            this.panelAdd.Controls.Add(this.textBoxDescription);
            this.panelAdd.Controls.Add(this.buttonSave);
            this.panelAdd.Dock = DockStyle.Fill;
            this.panelAdd.Name = "panelAdd";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 15);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "title";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(90, 12);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(362, 20);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 45);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "description";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(90, 42);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(362, 80);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(377, 135);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.Text = "save";
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // panelBook
            // 
            this.panelBook.Controls.Add(this.textBoxSearch);
            this.panelBook.Controls.Add(this.buttonSearch);
            this.panelBook.Controls.Add(this.checkBoxTitle);
            this.panelBook.Controls.Add(this.checkBoxSPARQL);
            this.panelBook.Controls.Add(this.checkBoxDescription);
            this.panelBook.Controls.Add(this.listBoxQueries);
            this.panelBook.Controls.Add(this.buttonUse);
            this.panelBook.Controls.Add(this.buttonDelete);
            this.panelBook.Dock = DockStyle.Fill;
            this.panelBook.Name = "panelBook";
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(12, 12);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(359, 20);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(377, 10);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.Text = "search";
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            // 
            // checkBoxTitle
            // 
            this.checkBoxTitle.AutoSize = true;
            this.checkBoxTitle.Checked = true;
            this.checkBoxTitle.Location = new System.Drawing.Point(12, 40);
            this.checkBoxTitle.Name = "checkBoxTitle";
            this.checkBoxTitle.Text = "title";
            // 
            // checkBoxSPARQL
            // 
            this.checkBoxSPARQL.AutoSize = true;
            this.checkBoxSPARQL.Checked = true;
            this.checkBoxSPARQL.Location = new System.Drawing.Point(90, 40);
            this.checkBoxSPARQL.Name = "checkBoxSPARQL";
            this.checkBoxSPARQL.Text = "SPARQL";
            // 
            // checkBoxDescription
            // 
            this.checkBoxDescription.AutoSize = true;
            this.checkBoxDescription.Checked = true;
            this.checkBoxDescription.Location = new System.Drawing.Point(180, 40);
            this.checkBoxDescription.Name = "checkBoxDescription";
            this.checkBoxDescription.Text = "description";
            // 
            // listBoxQueries
            // 
            this.listBoxQueries.Location = new System.Drawing.Point(12, 68);
            this.listBoxQueries.Name = "listBoxQueries";
            this.listBoxQueries.Size = new System.Drawing.Size(440, 212);
            this.listBoxQueries.DoubleClick += new EventHandler(this.buttonUse_Click);
            // 
            // buttonUse
            // 
            this.buttonUse.Location = new System.Drawing.Point(296, 290);
            this.buttonUse.Name = "buttonUse";
            this.buttonUse.Size = new System.Drawing.Size(75, 23);
            this.buttonUse.Text = "use";
            this.buttonUse.Click += new EventHandler(this.buttonUse_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(377, 290);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.Text = "delete";
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            // 
            // ManageQueries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 325);
            this.Controls.Add(this.panelAdd);
            this.Controls.Add(this.panelBook);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ManageQueries";
            this.Text = "My Query Book";
            this.panelAdd.ResumeLayout(false);
            this.panelAdd.PerformLayout();
            this.panelBook.ResumeLayout(false);
            this.panelBook.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
