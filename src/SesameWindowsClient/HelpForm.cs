/*
 * Window that shows a fixed help text in a read-only text box filling the form. The text covers
 * the tabs, the connection choices and the function keys of the client. It is one constant built
 * from lines that end in CR LF, which a multiline Windows Forms text box needs to break lines.
 */
using System;
using System.Windows.Forms;

namespace SesameWindowsClient
{
    /// <summary>
    /// Shows how to use the program.
    /// </summary>
    public class HelpForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBoxHelp;

        /// <summary>
        /// WordWrap is off, so long lines scroll sideways instead of wrapping, and the two- or
        /// four-space indents stay aligned under the item they belong to.
        /// </summary>
        private const string HelpText =
            "Sesame Windows Client - a client for RDF repositories.\r\n" +
            "\r\n" +
            "Connection tab\r\n" +
            "  Use Local Repository: pick a repository of the local data folder (from repository manager) and press open,\r\n" +
            "    or open a native store folder (from filesystem). The data folder is set in Preferences.\r\n" +
            "  Connect to Remote Server: type the server URL, choose Sesame, SPARQL endpoint, Virtuoso or AllegroGraph,\r\n" +
            "    press connect, pick a repository and press open.\r\n" +
            "    Sesame: a Sesame 2 server, e.g. http://localhost:8080/openrdf-sesame\r\n" +
            "    SPARQL endpoint: the URL of the endpoint, e.g. http://dbpedia.org/sparql (read-only)\r\n" +
            "    Virtuoso: the server in the URL box, access type (Existing or Memory) and server port\r\n" +
            "    AllegroGraph: the server in the URL box, access type and server port\r\n" +
            "  close: closes the repository.\r\n" +
            "\r\n" +
            "Namespaces: the prefixes of the repository; the buttons add well-known ones.\r\n" +
            "SPARQL EVALUATE: SELECT queries; the result goes to this window, a new window or a file.\r\n" +
            "SPARQL CONSTRUCT: CONSTRUCT queries; the result can be saved, added to or removed from the repository.\r\n" +
            "  Both query tabs can add the query to My Query Book and open the book to search and pick a saved query.\r\n" +
            "Browse Hierarchy: the class or SKOS hierarchy of the repository.\r\n" +
            "Export: writes the repository to a file.\r\n" +
            "Add data: loads a file or URL into the repository.\r\n" +
            "Remove data: removes the statements that match a subject, predicate, object and context, or clears a context.\r\n" +
            "Add/Remove Repository: creates or removes a repository.\r\n" +
            "Community: the project's news.\r\n" +
            "\r\n" +
            "Keys\r\n" +
            "  F5: evaluate the query of the current query tab (SPARQL EVALUATE or SPARQL CONSTRUCT).\r\n" +
            "  F6: generate the namespace prefixes of the query (SPARQL EVALUATE tab).\r\n";

        public HelpForm()
        {
            InitializeComponent();
            this.textBoxHelp.Text = HelpText;
            // An empty selection at position 0 opens the help with the caret at the top and no
            // text highlighted.
            this.textBoxHelp.Select(0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box is docked to fill the 700 by 480 client area, so it resizes with the form;
        /// ReadOnly blocks editing but still lets the user select and copy text.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxHelp = new TextBox();
            this.SuspendLayout();
            // 
            // textBoxHelp
            // 
            this.textBoxHelp.Dock = DockStyle.Fill;
            this.textBoxHelp.Multiline = true;
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            this.textBoxHelp.ScrollBars = ScrollBars.Both;
            this.textBoxHelp.WordWrap = false;
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 480);
            this.Controls.Add(this.textBoxHelp);
            this.Name = "HelpForm";
            this.Text = "Help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
