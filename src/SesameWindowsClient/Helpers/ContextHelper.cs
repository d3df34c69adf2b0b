using System.Collections.Generic;
using System.Windows.Forms;
using org.openrdf.model;
using org.openrdf.repository;

namespace SesameWindowsClient.Helpers
{
    /// <summary>
    /// Keeps the context (named graph) combo boxes of the main window filled with the contexts of the current repository.
    /// </summary>
    public static class ContextHelper
    {
        private const string EntireRepository = "(entire repository)";

        private static readonly List<ComboBox> contextComboBoxes = new List<ComboBox>();

        /// <summary>
        /// "Fetch context information on load": for remote repositories the contexts are only fetched when it is ticked.
        /// </summary>
        public static CheckBox FetchContextCheckbox { get; set; }

        public static RadioButton RemoteConnectionRadioButton { get; set; }

        public static List<ComboBox> ContextComboBoxes
        {
            get { return contextComboBoxes; }
        }

        /// <summary>
        /// Fills every registered combo box with "(entire repository)" followed by the context IDs of the current repository.
        /// </summary>
        public static void RefreshContexts()
        {
            List<string> contexts = new List<string>();
            contexts.Add(EntireRepository);

            bool fetch = !RemoteConnectionRadioButton.Checked || FetchContextCheckbox.Checked;
            if (SesameRepositoryHelper.CurrentRepository != null && fetch)
            {
                RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
                try
                {
                    RepositoryResult contextIDs = conn.getContextIDs();
                    while (contextIDs.hasNext())
                    {
                        Resource context = contextIDs.next() as Resource;
                        if (context != null)
                        {
                            contexts.Add(context.stringValue());
                        }
                    }
                    contextIDs.close();
                }
                finally
                {
                    conn.close();
                }
            }

            foreach (ComboBox comboBox in contextComboBoxes)
            {
                comboBox.Items.Clear();
                comboBox.Items.AddRange(contexts.ToArray());
                comboBox.SelectedIndex = 0;
            }
        }
    }
}
