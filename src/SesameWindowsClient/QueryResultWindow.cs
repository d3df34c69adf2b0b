/*
 * Runs a SELECT query once, in the constructor, through QueryHelper, and turns the result into a
 * DataTable with the owner's createDataTable. It then shows pageSize rows at a time. Previous and
 * Next change the page index, and ShowPage rebuilds the grid, the label and the button states.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using org.openrdf.query.impl;
using SesameWindowsClient.Helpers;

namespace SesameWindowsClient
{
    /// <summary>
    /// Shows the result of a SPARQL SELECT query page by page
    /// </summary>
    public class QueryResultWindow : Form
    {
        private readonly DataTable result;
        private readonly int pageSize;
        private int page = 0;

        private DataGridView gridView;
        private Button buttonPrevious;
        private Button buttonNext;
        private Label labelPage;

        public QueryResultWindow(string query, int pageSize, MainWindow owner)
        {
            this.pageSize = pageSize;

            TupleQueryResultBuilder tqrb = new TupleQueryResultBuilder();
            QueryHelper.EvaluateTupleQuery(query, tqrb);
            this.result = owner.createDataTable(tqrb.getQueryResult());

            InitializeComponent();
            ShowPage();
        }

        private void InitializeComponent()
        {
            this.gridView = new DataGridView();
            this.gridView.Dock = DockStyle.Fill;
            this.gridView.ReadOnly = true;
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            this.buttonPrevious = new Button();
            this.buttonPrevious.Text = "< Previous";
            this.buttonPrevious.Location = new Point(8, 6);
            this.buttonPrevious.Size = new Size(90, 23);
            this.buttonPrevious.Click += new EventHandler(this.buttonPrevious_Click);

            this.buttonNext = new Button();
            this.buttonNext.Text = "Next >";
            this.buttonNext.Location = new Point(104, 6);
            this.buttonNext.Size = new Size(90, 23);
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);

            this.labelPage = new Label();
            this.labelPage.Location = new Point(204, 10);
            this.labelPage.AutoSize = true;

            Panel panel = new Panel();
            panel.Dock = DockStyle.Bottom;
            panel.Height = 35;
            panel.Controls.Add(this.buttonPrevious);
            panel.Controls.Add(this.buttonNext);
            panel.Controls.Add(this.labelPage);

            this.Controls.Add(this.gridView);
            this.Controls.Add(panel);
            this.Text = "Query result";
            this.Size = new Size(760, 480);
        }

        private int PageCount
        {
            get
            {
                // Rounds up and never goes below 1. For example, 25 rows with page size 10 gives
                // (25 + 9) / 10 = 3 pages, and 0 rows gives 1 page.
                return Math.Max(1, (result.Rows.Count + pageSize - 1) / pageSize);
            }
        }

        private void ShowPage()
        {
            // Clone copies only the columns. Rows page*pageSize up to end are imported, so the
            // last page may be short.
            DataTable pageTable = result.Clone();
            int end = Math.Min(result.Rows.Count, (page + 1) * pageSize);
            for (int i = page * pageSize; i < end; i++)
            {
                pageTable.ImportRow(result.Rows[i]);
            }
            this.gridView.DataSource = pageTable;

            this.labelPage.Text = string.Format("Page {0} of {1} ({2} query results)", page + 1, PageCount, result.Rows.Count);
            // Disabling the buttons at the first and last page keeps page within 0 to PageCount -
            // 1.
            this.buttonPrevious.Enabled = page > 0;
            this.buttonNext.Enabled = page < PageCount - 1;
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            page--;
            ShowPage();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            page++;
            ShowPage();
        }
    }
}
