/*
 * Event handlers of the main window for the community news tab, the update menu, the choice
 * between a local repository from disk or from the repository manager, the Virtuoso and
 * AllegroGraph options and the add data tab. The news feed is read in the background:
 * LoadRssChannel hands the grid and status label to RSSHelper's static fields before starting its
 * worker, which fills them. The selected feed row then drives the browser preview and the comment
 * link. The other handlers mostly enable, show or preset controls from the state of a radio
 * button, check box or combo box.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using SesameWindowsClient.Definitions;
using SesameWindowsClient.Helpers;

namespace SesameWindowsClient
{
    public partial class MainWindow : Form
    {
        #region Community tab
        /// <summary>
        /// The feed is reloaded every time the community tab is selected, not only on the first
        /// visit.
        /// </summary>
        private void mainWindowTabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == this.communityTab)
            {
                this.LoadRssChannel();
            }
        }

        private void buttonRssChannelRefresh_Click(object sender, EventArgs e)
        {
            this.LoadRssChannel();
        }

        /// <summary>
        /// Hands the grid and the status label to the RSSHelper and starts reading the news feed, unless it is still busy.
        /// </summary>
        private void LoadRssChannel()
        {
            // These are set on every call, before the worker starts, so the worker always writes
            // to this window's controls.
            RSSHelper.dataGridViewRss = this.dataGridViewRss;
            RSSHelper.labelRssStatus = this.labelRssStatus;

            // A BackgroundWorker throws when started while busy, so a refresh during a load is
            // ignored rather than queued.
            if (!RSSHelper.AsyncWorker.IsBusy)
            {
                this.labelRssStatus.Text = "Please wait. Retrieving data ...";
                RSSHelper.AsyncWorker.RunWorkerAsync();
            }
        }

        private void dataGridViewRss_SelectionChanged(object sender, EventArgs e)
        {
            // The grid may have no selection, or a row bound to something other than an RssItem;
            // both leave the preview unchanged.
            if (this.dataGridViewRss.SelectedRows.Count > 0 && this.dataGridViewRss.SelectedRows[0].DataBoundItem is RssItem)
            {
                RssItem item = (RssItem)this.dataGridViewRss.SelectedRows[0].DataBoundItem;
                this.webBrowser1.DocumentText = item.Text;
            }
        }

        private void buttonPostComment_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewRss.SelectedRows.Count > 0 && this.dataGridViewRss.SelectedRows[0].DataBoundItem is RssItem)
            {
                RssItem item = (RssItem)this.dataGridViewRss.SelectedRows[0].DataBoundItem;
                PlatformHelper.OpenLinkInBrowser(item.Link);
            }
        }
        #endregion

        #region Menus
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The download page comes from the DownloadPageUrl key of the application settings.
            PlatformHelper.OpenLinkInBrowser(ConfigurationManager.AppSettings["DownloadPageUrl"]);
        }
        #endregion

        #region Local repository from disk
        private void rbuttonFromDisk_CheckedChanged(object sender, EventArgs e)
        {
            // Only one of the two source groups is enabled at a time.
            this.groupBoxLocalDiskRepo.Enabled = this.rbuttonFromDisk.Checked;
            this.groupBoxLocalRepoManager.Enabled = !this.rbuttonFromDisk.Checked;
            // A disabled disconnect button means no local repository is open, so only then does
            // the connect button change.
            if (this.rbuttonFromDisk.Checked && !this.localDisconnectButton.Enabled)
            {
                this.localConnectButton.Enabled = true;
            }
        }

        private void rbuttonLocalFromRepManager_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBoxLocalRepoManager.Enabled = this.rbuttonLocalFromRepManager.Checked;
            this.groupBoxLocalDiskRepo.Enabled = !this.rbuttonLocalFromRepManager.Checked;
            if (this.rbuttonLocalFromRepManager.Checked && !this.localDisconnectButton.Enabled)
            {
                // only a listed repository can be opened
                this.localConnectButton.Enabled = this.localRepComboBox.SelectedItem is RepositoryKey;
            }
        }

        private void buttonBrowseRepositoryFromDisk_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialogRepository = new FolderBrowserDialog();
            folderBrowserDialogRepository.Description = "Select the folder of a native store";

            // On cancel the repository path text box keeps its previous value.
            DialogResult result = folderBrowserDialogRepository.ShowDialog();
            if (result == DialogResult.OK)
                textBoxDiskRepository.Text = folderBrowserDialogRepository.SelectedPath;
            folderBrowserDialogRepository.Dispose();
        }
        #endregion

        #region Remote server types
        private void comboBoxVirtuosoAccessTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // a Virtuoso memory store always uses the default port
            this.textBoxVirtuosoServerPort.Enabled =
                (AccessType)Enum.Parse(typeof(AccessType), this.comboBoxVirtuosoAccessTypes.Text) == AccessType.Existing;
        }

        private void radioButtonAllegroGraph_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxAGOptions.Visible = radioButtonAllegroGraph.Checked;
            // Unticking AllegroGraph only hides its options; the preset values below stay in the
            // controls.
            if (radioButtonAllegroGraph.Checked)
            {
                credentialsCheckbox.Checked = false;
                serverURLBox.Text = "localhost";
                textBoxAGport.Text = "4567";
                comboBoxAGAccessType.SelectedIndex = 0;
                fetchContextsCheckBox.Checked = true;
                fetchContextsCheckBox.Enabled = true;
            }
        }
        #endregion

        #region Add data tab
        private void checkEnablePC_CheckedChanged(object sender, EventArgs e)
        {
            groupPC.Visible = checkEnablePC.Checked;
        }

        private void linkLabel6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PlatformHelper.OpenLinkInBrowser("http://msdn.microsoft.com/en-us/library/system.diagnostics.performancecounter.aspx");
        }

        private void buttonImportLogClear_Click(object sender, EventArgs e)
        {
            // The history list is reloaded after clearing so it no longer shows the removed
            // entries of the current repository.
            ImportHelper.ClearImportFileLog(SesameRepositoryHelper.CurrentRepositoryID);
            ImportHelper.RefreshImportEntries(this.listBoxFileImportHistory);
        }
        #endregion
    }
}
