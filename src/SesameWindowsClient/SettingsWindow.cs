/*
 * A dialog that shows and edits the path of the local data folder. Browse and the text box change
 * only the text. "open folder" opens whatever path the box holds, even one not yet saved. OK
 * writes the path to SesameRepositoryHelper.DataStorageBaseDir only if it differs from the current
 * value, then refreshes the local repositories and server URL list of every open MainWindow.
 * Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;
using SesameWindowsClient.Helpers;

namespace SesameWindowsClient
{
    /// <summary>
    /// Shows and changes the local data folder (SesameRepositoryHelper.DataStorageBaseDir).
    /// </summary>
    public class SettingsWindow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelDataFolder;
        private TextBox textBoxDataFolder;
        private Button buttonBrowse;
        private LinkLabel linkLabelOpenFolder;
        private Button buttonOK;
        private Button buttonCancel;

        public SettingsWindow()
        {
            InitializeComponent();
            this.textBoxDataFolder.Text = SesameRepositoryHelper.DataStorageBaseDir;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // The folder browser starts at the path currently in the box.
            dialog.SelectedPath = this.textBoxDataFolder.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxDataFolder.Text = dialog.SelectedPath;
            }
        }

        private void linkLabelOpenFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PlatformHelper.OpenFolder(this.textBoxDataFolder.Text);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.textBoxDataFolder.Text != SesameRepositoryHelper.DataStorageBaseDir)
            {
                // The new folder is stored before the main windows are refreshed. An unchanged
                // path skips the refresh completely.
                SesameRepositoryHelper.DataStorageBaseDir = this.textBoxDataFolder.Text;
                // Application.OpenForms includes every open form, so each MainWindow is refreshed
                // and other forms are skipped.
                foreach (Form form in Application.OpenForms)
                {
                    if (form is MainWindow)
                    {
                        ((MainWindow)form).RetrieveLocalRepositories();
                        ((MainWindow)form).UpdateServerUrlComboBox();
                    }
                }
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.labelDataFolder = new Label();
            this.textBoxDataFolder = new TextBox();
            this.buttonBrowse = new Button();
            this.linkLabelOpenFolder = new LinkLabel();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelDataFolder
            // 
            this.labelDataFolder.AutoSize = true;
            this.labelDataFolder.Location = new System.Drawing.Point(12, 15);
            this.labelDataFolder.Name = "labelDataFolder";
            this.labelDataFolder.Text = "Local data folder:";
            // 
            // textBoxDataFolder
            // 
            this.textBoxDataFolder.Location = new System.Drawing.Point(15, 35);
            this.textBoxDataFolder.Name = "textBoxDataFolder";
            this.textBoxDataFolder.Size = new System.Drawing.Size(376, 20);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(397, 33);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.Text = "browse";
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            // 
            // linkLabelOpenFolder
            // 
            this.linkLabelOpenFolder.AutoSize = true;
            this.linkLabelOpenFolder.Location = new System.Drawing.Point(12, 65);
            this.linkLabelOpenFolder.Name = "linkLabelOpenFolder";
            this.linkLabelOpenFolder.Text = "open folder";
            this.linkLabelOpenFolder.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelOpenFolder_LinkClicked);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(316, 95);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(397, 95);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // SettingsWindow
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 130);
            this.Controls.Add(this.labelDataFolder);
            this.Controls.Add(this.textBoxDataFolder);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.linkLabelOpenFolder);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsWindow";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
