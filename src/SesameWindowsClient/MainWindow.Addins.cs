using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.Addins;
using SPARQLPlugin;

namespace SesameWindowsClient
{
    public partial class MainWindow
    {
        private bool addinsEnabled = false;

        /// <summary>
        /// True when the add-in registry has been initialised, so ISparqlCommand add-ins can be listed and run
        /// </summary>
        public bool AddinsEnabled
        {
            get
            {
                return addinsEnabled;
            }
        }

        /// <summary>
        /// Initialises Mono.Addins: the registry lives in the user's application data folder,
        /// add-ins are read from the "addins" folder next to the program
        /// </summary>
        private void InitAddins()
        {
            try
            {
                string registryDir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SesameWindowsClient"), "addins-registry");
                string addinsDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "addins");

                AddinManager.Initialize(registryDir, addinsDir);
                AddinManager.Registry.Update();
                addinsEnabled = true;
            }
            catch (Exception ex)
            {
                addinsEnabled = false;
                System.Console.Error.WriteLine("Add-ins disabled: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds a PREFIX declaration for each prefix used in the query and not yet declared.
        /// The namespace comes from the namespace table, else from the well known prefixes.
        /// </summary>
        public void GenerateNamespaces()
        {
            string query = selectQueryTextBox.Text;
            // leave out strings, IRIs and comments, where a colon is not a prefix
            string text = Regex.Replace(query, "\"([^\"\\\\]|\\\\.)*\"|'([^'\\\\]|\\\\.)*'|<[^<>\\s]*>|#[^\\n]*", " ");

            List<string> prefixes = new List<string>();
            foreach (Match match in Regex.Matches(text, @"PREFIX\s+([\w\-]*):", RegexOptions.IgnoreCase))
            {
                prefixes.Add(match.Groups[1].Value);
            }

            string declaration = string.Empty;
            foreach (Match match in Regex.Matches(text, @"(?<![\w\-\.:?$])([A-Za-z][\w\-]*):"))
            {
                string prefix = match.Groups[1].Value;
                if (prefixes.Contains(prefix))
                    continue;
                prefixes.Add(prefix);

                string ns;
                if (NamespaceHelper.NamespacesDictionary.ContainsKey(prefix))
                    ns = NamespaceHelper.NamespacesDictionary[prefix];
                else
                    ns = NamespaceHelper.GetNamespaceForPrefix(prefix);

                if (ns != string.Empty)
                    declaration += "PREFIX " + prefix + ": <" + ns + ">\r\n";
            }

            if (declaration != string.Empty)
                selectQueryTextBox.Text = declaration + query;
        }

        private void buttonAddinDescription_Click(object sender, EventArgs e)
        {
            if (comboBoxEvaluate.Text == "SELECT")
            {
                MessageBox.Show("SELECT evaluates the query as a SPARQL SELECT query.", "SELECT", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (AddinsEnabled)
            {
                foreach (TypeExtensionNode node in AddinManager.GetExtensionNodes(typeof(ISparqlCommand)))
                {
                    ISparqlCommand command = (ISparqlCommand)node.CreateInstance();
                    if (command.Name == comboBoxEvaluate.Text)
                    {
                        Addin addin = AddinManager.Registry.GetAddin(node.Addin.Id);
                        MessageBox.Show(addin.Description.Description, addin.Name + " " + addin.Version, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }

            MessageBox.Show("No addin has been found for \"" + comboBoxEvaluate.Text + "\"", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void radioButtonLoadResultInNewWindow_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLoadResultInNewWindow.Checked)
            {
                comboBoxPageCount.Visible = true;
            }
            else
            {
                comboBoxPageCount.Visible = false;
            }
        }
    }
}
