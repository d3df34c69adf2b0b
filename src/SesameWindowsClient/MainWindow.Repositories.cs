/*
 * Handles the parts of the main window that change repository contents and configuration, check
 * connection settings, and run queries. Shared state lives in the static SesameRepositoryHelper:
 * the current repository and its ID, and the local and remote repository managers. ContextHelper
 * and NamespaceHelper hold the cached contexts and namespaces, which are reloaded after writes and
 * cleared on disconnect. Repository creation runs in order: newRepCreateButton_Click validates the
 * ID, CollectConfigParams reads the type-specific fields into a map, SesameRepositoryHelper builds
 * the config, and CommitNewConfig stores it and reloads the repository combo boxes. Many control
 * handlers set other controls' Checked state, which fires those controls' own handlers in turn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SPARQLPlugin;
using SesameWindowsClient.Helpers;
using org.openrdf.model;
using org.openrdf.repository;
using org.openrdf.repository.manager;
using org.openrdf.repository.config;
using org.openrdf.rio;
using org.openrdf.query;
using org.openrdf.query.resultio;
using SesameWindowsClient.Definitions;
using System.IO;
using System.Data;
using org.openrdf.sail.memory.config;
using org.openrdf.sail.nativerdf.config;
using com.ontotext.trree.owlim_ext.config;
using Mono.Addins;
using Exception = java.lang.Exception;
namespace SesameWindowsClient
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Adds the text shown in the construct result box to the current repository, either into
        /// the context picked in the combo box or with no context.
        /// </summary>
        private void addResultButton_Click(object sender, EventArgs e)
        {
            String confirmationMessage = String.Empty;
            URI insertContext = null;
            // The combo item "(entire repository)" leaves insertContext null, so the statements
            // are added without a context; any other text is turned into a URI and used as the
            // target context.
            if (!"(entire repository)".Equals(constructTabContextComboBox.Text))
            {
                //get the context
                insertContext = SesameRepositoryHelper.ValueFactory.createURI(constructTabContextComboBox.Text);
            }
            if (insertContext != null)
            {
                confirmationMessage = "This will add the result of the query to the context <" + insertContext + "> ! Do you wish to proceed?";
            }
            else
            {
                confirmationMessage = "This will add the result of the query to the repository! Do you wish to proceed?";
            }

            DialogResult dr = MessageBox.Show(confirmationMessage, "Confirm add operation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dr == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                String result = constructQueryResultBox.Text;
                // An empty result box skips the add step entirely, so nothing is written and no
                // connection is opened.
                if (!String.IsNullOrEmpty(result))
                {
                    // The RDF format is looked up by the name shown in the format combo box, so
                    // the items in that box must match names that RDFFormat.valueOf accepts.
                    org.openrdf.rio.RDFFormat format = org.openrdf.rio.RDFFormat.valueOf(constructQueryFormatBox.SelectedItem.ToString());
                    RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
                    try
                    {
                        if (insertContext != null)
                        {
                            // The base URI is empty, and the statements go only into
                            // insertContext.
                            conn.add(new java.io.StringReader(result), "", format, new Resource[] { insertContext });
                        }
                        else
                            conn.add(new java.io.StringReader(result), "", format, new Resource[0]);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.getMessage(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {

                        // The connection is closed even when parsing or adding fails. Contexts and
                        // namespaces are then reloaded because the new data may add contexts or
                        // prefixes.
                        conn.close();
                        ContextHelper.RefreshContexts();
                        NamespaceHelper.RefreshNamespacesTable();
                        this.Cursor = Cursors.Default;
                    }
                }
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Shows the credentials group only while the box is checked. Checking it clears the user
        /// name and password fields unless radioButtonVirtuosoSesame is checked, which keeps its
        /// preset values.
        /// </summary>
        private void credentialsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (credentialsCheckbox.Checked)
            {
                credentialsGroupBox.Visible = true;

                if (!this.radioButtonVirtuosoSesame.Checked)
                {
                    this.usernameTextBox.Text = "";
                    this.passwordTextBox.Text = "";
                }
            }
            else
                credentialsGroupBox.Visible = false;
        }
        private void nativestoreIndexesLabel_Click(object sender, EventArgs e)
        {

        }
        private void label22_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Creates a repository from the "new repository" form. It uses the local or the remote
        /// manager depending on localRepositoryRadioButton.
        /// </summary>
        private void newRepCreateButton_Click(object sender, EventArgs e)
        {
            RepositoryManager manager = null;

            if (localRepositoryRadioButton.Checked)
            {
                manager = SesameRepositoryHelper.LocalRepositoryManager;
            }
            else
            {
                manager = SesameRepositoryHelper.RemoteRepositoryManager;
            }
            // An ID rejected by VerifyRepositoryId stops the method here, before any config is
            // built.
            if (!SesameRepositoryHelper.VerifyRepositoryId(newIdTextBox.Text))
            {
                MessageBox.Show("Invalid repository id '" + newIdTextBox.Text + "'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                RepositoryConfig newConfig = new RepositoryConfig();

                string newRepType = newRepTypeComboBox.SelectedItem as string;
                java.util.Map configParams = null;
                try
                {
                    // A field value that cannot be parsed, such as a non-numeric sync delay,
                    // raises SesameWindowsClientException. The user sees the message, and creation
                    // is abandoned without touching the manager.
                    configParams = CollectConfigParams(newRepType);
                }
                catch (SesameWindowsClientException ex)
                {
                    MessageBox.Show(ex.Message, "Error in configuration parameter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                newConfig = SesameRepositoryHelper.CreateRepositoryConfig(newIdTextBox.Text, newRepType, configParams);

                newConfig.setID(newIdTextBox.Text);

                newConfig.setTitle(newTitleTextBox.Text);

                bool created = false;
                // An existing ID is replaced only after the user confirms. Choosing No leaves
                // created false, so the tab and combo box stay unchanged.
                if (manager.getRepositoryIDs().contains(newIdTextBox.Text))
                {
                    DialogResult dr;
                    dr = MessageBox.Show("This will overwrite an existing repository configuration. Repository contents may be lost.\nDo you wish to continue?",
                        "Repository id '" + newIdTextBox.Text + "' already exists!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (DialogResult.Yes.Equals(dr))
                    {
                        created = CommitNewConfig(manager, newConfig);
                    }
                }
                else
                {
                    created = CommitNewConfig(manager, newConfig);
                }
                // On success the UI switches to the connections tab and prefills localRepComboBox
                // as "id - title". For example, ID "test" and title "My store" give "test - My
                // store".
                if (created)
                {
                    mainWindowTabControl.SelectedTab = connectionsTab;
                    localRepComboBox.Text = newIdTextBox.Text + " - " + newTitleTextBox.Text;
                }
            }

        }

        /// <summary>
        /// Builds the Sesame configuration map for the given repository type from the form fields.
        /// Memory types get a sync delay and a persist flag, native types get the triple index
        /// string, and SWIFTOWLIM gets its ruleset, persistence and optional storage settings. Any
        /// other type, including a null one, returns an empty map.
        /// </summary>
        private java.util.Map CollectConfigParams(String type)
        {
            java.util.Map configParams = new java.util.HashMap();



            switch (type)
            {
                // The three memory-store cases fall through to share one block of code.
                case RepositoryType.MEM_RDF:

                case RepositoryType.MEM_RDFS:

                case RepositoryType.MEM_RDFS_DT:
                    long syncDelay;
                    try
                    {
                        string syncText = memstoreSyncTextBox.Text;
                        // An empty sync box counts as a delay of 0. Non-numeric text such as "5s"
                        // makes long.Parse throw FormatException, which is rethrown as the message
                        // the caller shows.
                        if (String.IsNullOrEmpty(syncText)) syncText = "0";
                        syncDelay = long.Parse(syncText);

                    }
                    catch (FormatException)
                    {
                        throw new SesameWindowsClientException("Sync delay must be a number");
                    }
                    configParams.put(MemoryStoreSchema.SYNC_DELAY, syncDelay);
                    configParams.put(MemoryStoreSchema.PERSIST, memstorePersistCheckBox.Checked);
                    break;

                case RepositoryType.NATIVE:

                case RepositoryType.NATIVE_RDFS:

                case RepositoryType.NATIVE_RDFS_DT:


                    // The index text is passed as typed, with no validation here.
                    configParams.put(NativeStoreSchema.TRIPLE_INDEXES, nativestoreIndexesTextBox.Text);
                    break;

                case RepositoryType.SWIFTOWLIM:
                    configParams.put(OWLIMSailSchema.repository_type, "in-memory-repository");

                    String chosenRuleSet = comboBoxRuleSet.Text;

                    // The "-optimized" suffix is added to every ruleset except owl2-rl-conf. For
                    // example, "owl-horst" with the box checked becomes "owl-horst-optimized",
                    // while "owl2-rl-conf" stays unchanged.
                    if (checkBoxSwiftOWLIMoptimized.Checked && (comboBoxRuleSet.Text != "owl2-rl-conf"))
                        chosenRuleSet += "-optimized";

                    configParams.put(OWLIMSailSchema.ruleset, chosenRuleSet);
                    
                    // This inverts the shared persist check box into the lowercase string that
                    // noPersist expects. A checked persist box gives "false", and an unchecked one
                    // gives "true".
                    String noPersist = (!memstorePersistCheckBox.Checked).ToString().ToLower();
                    configParams.put(OWLIMSailSchema.noPersist, noPersist);

                    // The storage folder is used only when the option is both enabled and checked.
                    // It is the chosen folder plus the new repository ID, so folder "D:\data" and
                    // ID "test" give "D:\data\test".
                    if (checkBoxEnableCustomStorage.Enabled && checkBoxEnableCustomStorage.Checked)
                        configParams.put(OWLIMSailSchema.storagefolder, textBoxCustomStorage.Text + Path.DirectorySeparatorChar + newIdTextBox.Text);
                    break;
            }

            return configParams;

        }

        /// <summary>
        /// Stores the config in the manager and reloads the combo boxes that list repositories.
        /// Returns true only if addRepositoryConfig and the refreshes finish without a
        /// java.lang.Exception; on such an exception it shows the error message and returns false.
        /// </summary>
        private bool CommitNewConfig(RepositoryManager manager, RepositoryConfig newConfig)
        {
            bool created = false;
            // ID and title are set again from the form, so the stored config always carries the
            // current text box values.
            newConfig.setID(newIdTextBox.Text);

            newConfig.setTitle(newTitleTextBox.Text);
            try
            {
                manager.addRepositoryConfig(newConfig);
                // The create button is disabled while the config is written, and the finally block
                // enables it again whether the write succeeds or fails.
                newRepCreateButton.Enabled = false;
                // A remote manager refreshes the remote repository list and a local one refreshes
                // the local list. The removal list is refreshed in both cases because it shows the
                // repositories of the manager in use.
                if (manager is RemoteRepositoryManager)
                    RetrieveRepositories(repositoryComboBox, manager);
                else RetrieveRepositories(localRepComboBox, manager);
                RetrieveRepositories(repRemovalComboBox, manager);
                MessageBox.Show("repository '" + newIdTextBox.Text + "' added succesfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                created = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while creating repository: " + ex.getMessage());
            }
            finally
            {
                newRepCreateButton.Enabled = true;
            }
            return created;


        }

        /// <summary>
        /// Enables only the settings groups that apply to the selected repository type. The
        /// SWIFTOWLIM-only controls are first disabled and the custom-storage box is unchecked, so
        /// leaving SWIFTOWLIM never keeps those options active.
        /// </summary>
        private void newRepTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            comboBoxRuleSet.Enabled = false;
            checkBoxSwiftOWLIMoptimized.Enabled = false;
            textBoxCustomStorage.Enabled = false;
            buttonBrowseCustomStorage.Enabled = false;
            checkBoxEnableCustomStorage.Enabled = false;
            checkBoxEnableCustomStorage.Checked = false;

            string selected = newRepTypeComboBox.SelectedItem as string;
            switch (selected)
            {

                case RepositoryType.MEM_RDF:

                case RepositoryType.MEM_RDFS:

                case RepositoryType.MEM_RDFS_DT:

                // SWIFTOWLIM shares the memory-store settings group, which supplies the persist
                // box that CollectConfigParams reads for noPersist.
                case RepositoryType.SWIFTOWLIM:

                    nativestoreGroupBox.Enabled = false;
                    jdbcSettingsGroupBox.Enabled = false;
                    memStoreSettingsGroupBox.Enabled = true;
                    memstoreSyncTextBox.Enabled = true;
                    if (RepositoryType.SWIFTOWLIM.Equals(selected))
                    {
                        // The ruleset list is rebuilt each time SWIFTOWLIM is selected, with
                        // "owl-horst" as the default. The sync delay box is disabled because
                        // CollectConfigParams does not read it for this type.
                        comboBoxRuleSet.Items.Clear();

                        comboBoxRuleSet.Items.AddRange(new object[]
						{
							"empty",
							"rdfs",
							"owl-horst",
							"owl-max",
                            "owl2-rl-conf",
                            "owl2-rl-reduced"
						});
                        comboBoxRuleSet.Text = "owl-horst";
                        comboBoxRuleSet.Enabled = true;
                        checkBoxSwiftOWLIMoptimized.Enabled = true;
                        checkBoxEnableCustomStorage.Enabled = true;
                        memstoreSyncTextBox.Enabled = false;
                    }

                    break;


                case RepositoryType.NATIVE:



                case RepositoryType.NATIVE_RDFS:



                case RepositoryType.NATIVE_RDFS_DT:

                    nativestoreGroupBox.Enabled = true;
                    jdbcSettingsGroupBox.Enabled = false;
                    memStoreSettingsGroupBox.Enabled = false;
                    break;

                case RepositoryType.VIRTUOSO:

                    nativestoreGroupBox.Enabled = false;
                    jdbcSettingsGroupBox.Enabled = true;
                    memStoreSettingsGroupBox.Enabled = false;
                    break;
            }
            // The create button is enabled for any selection, including types with no matching
            // case, where the group boxes keep their previous state.
            newRepCreateButton.Enabled = true;
        }
        /// <summary>
        /// Deletes the repository selected in the removal combo box after a warning that says
        /// whether it is the currently open repository.
        /// </summary>
        private void repRemoveButton_Click(object sender, EventArgs e)
        {
            RepositoryKey key = repRemovalComboBox.SelectedItem as RepositoryKey;
            DialogResult result;
            result = MessageBox.Show("You are about to delete " + (SesameRepositoryHelper.CurrentRepositoryID == key.Id ? "your CURRENT" : "this") + " repository. THIS CAN NOT BE UNDONE. \nDo you wish to continue?",
                "Delete '" + key.Display + "'?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                RepositoryManager manager = null;
                // When the open repository is the one being deleted, it is disconnected first and
                // the local connect buttons are reset, so no connection stays open on a removed
                // repository.
                if (SesameRepositoryHelper.CurrentRepositoryID == key.Id)
                {
                    if (SesameRepositoryHelper.CurrentRepositoryIsLocal)
                    {
                        localConnectButton.Enabled = true;
                        localDisconnectButton.Enabled = false;
                    }
                    Disconnect();
                }
                // The manager is chosen from localRepositoryRadioButton, as during creation, so
                // the removal list and the manager are expected to refer to the same side.
                if (localRepositoryRadioButton.Checked)
                {
                    manager = SesameRepositoryHelper.LocalRepositoryManager;
                }
                else
                {
                    manager = SesameRepositoryHelper.RemoteRepositoryManager;
                }
                manager.removeRepositoryConfig(key.Id);
                // The manager is refreshed after removal so the reloaded combo boxes no longer
                // list the deleted ID.
                manager.refresh();
                if (manager is RemoteRepositoryManager)
                    RetrieveRepositories(repositoryComboBox, manager);
                else RetrieveRepositories(localRepComboBox, manager);

                RetrieveRepositories(repRemovalComboBox, manager);

                // if you delete a repository, and there is a logfile, remove the file if it exists
                ImportHelper.ClearImportFileLog(key.Id);
                try
                {
                    // Any failure to delete the import log file is ignored, so a missing or locked
                    // log never blocks the success message.
                    File.Delete(ImportHelper.GenerateImportLogName(key.Id));
                }
                catch (System.Exception)
                {
                }


                MessageBox.Show("repository '" + key.Display + "' removed succesfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (SesameRepositoryHelper.CurrentRepositoryID == key.Id)
                    mainWindowTabControl.SelectedTab = connectionsTab;


            }
            this.Cursor = Cursors.Default;
        }



        private void buttonGenerateNS_Click(object sender, EventArgs e)
        {
            GenerateNamespaces();
        }

        /// <summary>
        /// Cuts everything before the first case-insensitive occurrence of "select", which drops
        /// any PREFIX lines typed before the query. For example, "PREFIX ex: &lt;...&gt;\r\nSELECT
        /// ?s WHERE {...}" becomes "SELECT ?s WHERE {...}". Text without "select" raises
        /// SesameWindowsClientException.
        /// </summary>
        public string ClearNSFromQuery(string query)
        {
            int selectPos = query.ToLower().IndexOf("select");
            if (selectPos < 0)
            {
                throw new SesameWindowsClientException("Query is not a SPARQL SELECT query.");
            }
            query = query.Substring(selectPos, query.Length - selectPos);

            return query;
        }


        /// <summary>
        /// Picking one of the preset server URLs sets the matching repository type. Setting a radio
        /// button fires its CheckedChanged handler, which also changes the fetch-contexts box.
        /// Other URLs change nothing.
        /// </summary>
        private void serverURLBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (serverURLBox.SelectedItem.ToString())
            {
                case "http://factforge.net/sparql":
                    radioButtonSPARQLendpoint.Checked = true;
                    fetchContextsCheckBox.Checked = false;
                    break;

                case "http://dbpedia.org/sparql":

                    radioButtonSPARQLendpoint.Checked = true;
                    fetchContextsCheckBox.Checked = false;
                    break;

                // For the local Sesame preset, radioButtonSesame_CheckedChanged enables the
                // fetch-contexts box, which radioButtonSPARQLendpoint_CheckedChanged may have
                // disabled earlier.
                case "http://localhost:8080/openrdf-sesame":
                    fetchContextsCheckBox.Checked = true;
                    radioButtonSesame.Checked = true;
                    break;
            }
        }

        private void clearSelectQueryButton_Click(object sender, EventArgs e)
        {
            selectQueryTextBox.Clear();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutWindow aboutWindow = new AboutWindow();
            aboutWindow.Show();
        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// SPARQL endpoints get no context fetching, so the box is unchecked and locked while this
        /// type is selected. It is enabled again only by the Sesame or radioButtonVirtuosoSesame
        /// handlers.
        /// </summary>
        private void radioButtonSPARQLendpoint_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSPARQLendpoint.Checked)
            {
                fetchContextsCheckBox.Checked = false;
                fetchContextsCheckBox.Enabled = false;
            }
        }
        /// <summary>
        /// Asks for confirmation only when a Sesame repository is set to fetch contexts. Answering
        /// No unchecks the box so the connection skips loading contexts.
        /// </summary>
        public void CheckForSesameRepositoryContextSkip()
        {
            if (radioButtonSesame.Checked && fetchContextsCheckBox.Checked)
            {
                DialogResult result = MessageBox.Show("On large repositories, fetching the contexts can take a long time. Are you sure you wish to retrieve all the contexts?", "Load contexts?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    fetchContextsCheckBox.Checked = true;
                }
                else
                {
                    fetchContextsCheckBox.Checked = false;
                }
            }
        }


        //with this methods we try to detect any potential problems in the repository settings
        //return true if connection has to be aborted
        public bool CheckForRepositoryTypeMismatch()
        {

            DialogResult result;
            // The URL is compared after trimming and lowercasing. Yes switches the type, No keeps
            // the current type and continues, and Cancel aborts the connection.
            if (serverURLBox.Text.Trim().ToLower().EndsWith("openrdf-sesame") && !radioButtonSesame.Checked)
            {

                result = MessageBox.Show("Usually repository URIs that end with 'openrdf-sesame' are of type Sesame. Do you wish to set the repository type to Sesame?", "Repository type check", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    radioButtonSesame.Checked = true;
                }
                else if (result == DialogResult.Cancel)
                {
                    return true;
                }

            }
            else if (serverURLBox.Text.Trim().ToLower().EndsWith("sparql") && !radioButtonSPARQLendpoint.Checked)
            {

                result = MessageBox.Show("Usually repository URIs that end with 'sparql' are of type SPARQL. Do you wish to set the repository type to SPARQL?", "Repository type check", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    radioButtonSPARQLendpoint.Checked = true;
                }
                else if (result == DialogResult.Cancel)
                {
                    return true;
                }
            }

            //currently 'Memory' is a non-networked server, thus the ':' for port usually is not included in the server url
            if (this.radioButtonVirtuosoSesame.Checked && (AccessType)Enum.Parse(typeof(AccessType), this.comboBoxVirtuosoAccessTypes.Text) != AccessType.Memory)
            {
                if (serverURLBox.Text.Trim().ToLower().IndexOf(":") > 0)
                {
                    result = MessageBox.Show("Token ':' has been detected! Do not add 'http://' in front of the server URL. This will probably result in an error connecting to Virtuoso. Do you wish to continue?", "Warning!", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    return (result != DialogResult.Yes);
                }
            }

            return false;



        }

        private void radioButtonSesame_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSesame.Checked)
            {
                fetchContextsCheckBox.Enabled = true;
                fetchContextsCheckBox.Checked = true;

            }
        }

        private void remoteGroupBox_Enter(object sender, EventArgs e)
        {

        }

        private void buttonOpenQueryBook_Click(object sender, EventArgs e)
        {
            ManageQueries mq = new ManageQueries(selectQueryTextBox, false);
            mq.Show();

        }

        private void buttonAddQuery_Click(object sender, EventArgs e)
        {
            ManageQueries mq = new ManageQueries(selectQueryTextBox, true);
            mq.Show();

        }
        /// <summary>
        /// True when the server URL text contains "dbpedia.org", ignoring case, and the SPARQL
        /// endpoint type is selected. Both conditions are required.
        /// </summary>
        public bool IsRepositoryDbpediaSPARQLEndpoint
        {
            get
            {
                return (serverURLBox.Text.ToLower().Contains("dbpedia.org") && radioButtonSPARQLendpoint.Checked);
            }
        }

        private void localDisconnectButton_Click(object sender, EventArgs e)
        {
            Disconnect();
            localConnectButton.Enabled = true;
            localDisconnectButton.Enabled = false;
        }

        /// <summary>
        /// Closes the current repository and clears the cached namespaces, because prefixes from
        /// the closed repository would otherwise still be used in later queries.
        /// </summary>
        private void Disconnect()
        {
            SesameRepositoryHelper.CloseCurrentRepository();
            //the namespaces are no longer valid
            NamespaceHelper.NamespacesTable.Clear();

            resetExplorer();
            connectionStatusLabel.Text = "Repository closed";
            activateButtonsOnDisconnect();
        }

        /// <summary>
        /// Resets the query tabs to a default SELECT query with LIMIT 100 and empty results. It
        /// rebuilds the evaluate combo box with "SELECT" first and then the name of each
        /// ISparqlCommand add-in.
        /// </summary>
        public void PrepareForUserInput()
        {
            selectQueryTextBox.Text = "SELECT ?s ?p ?o\r\n WHERE {\r\n ?s ?p ?o .\r\n} LIMIT 100";
            queryResultGridView.DataSource = new DataTable();
            constructQueryTextBox.Text = "";
            constructQueryResultBox.Text = "";
            mainWindowTabControl.SelectedTab = selectQueryTab;

            comboBoxEvaluate.Items.Clear();
            comboBoxEvaluate.Items.Add("SELECT");

            if (AddinsEnabled)
            {
                // The add-in panel is shown only if at least one extension node exists. Each
                // node's command is created just to read its name.
                foreach (TypeExtensionNode node in Mono.Addins.AddinManager.GetExtensionNodes(typeof(ISparqlCommand)))
                {
                    panelAddins.Visible = true;
                    ISparqlCommand cmd = (ISparqlCommand)node.CreateInstance();
                    comboBoxEvaluate.Items.Add(cmd.Name);
                }
            }

            // Index 0 is always "SELECT", because it is added before any add-in names.
            comboBoxEvaluate.SelectedIndex = 0;
        }

        private void radioButtonOutputResultToFile_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonOutputResultToFile.Checked)
            {
                queryResultFileFormatComboBox.Visible = true;
            }
            else
            {
                queryResultFileFormatComboBox.Visible = false;
            }
        }
        /// <summary>
        /// Cleans up on close. Background import and export are asked to cancel, and the open
        /// repository, the local manager and the add-in system are shut down. Java and .NET
        /// exceptions are shown separately, and closing is not cancelled in either case.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // CancelAsync only requests cancellation; the workers are not waited for here.
                if (ExportHelper.AsyncWorker.IsBusy) ExportHelper.AsyncWorker.CancelAsync();
                if (ImportHelper.AsyncWorker.IsBusy) ImportHelper.AsyncWorker.CancelAsync();
                if (SesameRepositoryHelper.CurrentRepository != null) SesameRepositoryHelper.CloseCurrentRepository();
                if (SesameRepositoryHelper.LocalRepositoryManager != null) SesameRepositoryHelper.LocalRepositoryManager.shutDown();
                AddinManager.Shutdown();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.getMessage(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (global::System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }





        private void checkBoxEnableCustomStorage_CheckedChanged(object sender, EventArgs e)
        {
            textBoxCustomStorage.Enabled =
            buttonBrowseCustomStorage.Enabled = checkBoxEnableCustomStorage.Checked;
        }

        private void buttonBrowseCustomStorage_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialogCustomStorage = new FolderBrowserDialog();

            DialogResult result = folderBrowserDialogCustomStorage.ShowDialog();
            if (result == DialogResult.OK)
                textBoxCustomStorage.Text = folderBrowserDialogCustomStorage.SelectedPath;


        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            HelpForm hf = new HelpForm();
            hf.Show();
        }

        private void buttonAddMyConstructQuery_Click(object sender, EventArgs e)
        {
            ManageQueries mq = new ManageQueries(constructQueryTextBox, true);
            mq.Show();
        }

        private void buttonOpenQueryBookConstruct_Click(object sender, EventArgs e)
        {
            ManageQueries mq = new ManageQueries(constructQueryTextBox, false);
            mq.Show();
        }



        private void checkBoxProgressBar_CheckedChanged(object sender, EventArgs e)
        {
            progressBarImport.Visible = checkBoxProgressBar.Checked;
        }

        /// <summary>
        /// The async import option controls the visibility of the progress bar, progress option,
        /// chunk size and related controls. Turning it on also checks the progress box, which fires
        /// checkBoxProgressBar_CheckedChanged.
        /// </summary>
        private void checkBoxAsyncImport_CheckedChanged(object sender, EventArgs e)
        {
            progressBarImport.Visible = checkBoxAsyncImport.Checked;
            checkBoxProgressBar.Visible = checkBoxAsyncImport.Checked;
            checkBoxProgressBar.Checked = checkBoxAsyncImport.Checked;
            checkEnablePC.Visible = checkBoxAsyncImport.Checked;
            numericUdChunkSize.Visible = checkBoxAsyncImport.Checked;
            label29.Visible = checkBoxAsyncImport.Checked;
        }

        private void buttonExportBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                exportTabFileTextBox.Text = sfd.FileName;
            }
        }

        /// <summary>
        /// Runs both when the button is checked and when it is unchecked. The credentials box
        /// follows the button's state, and setting it fires credentialsCheckbox_CheckedChanged. The
        /// fixed user name, password and "localhost" server set afterwards replace whatever that
        /// handler left.
        /// </summary>
        private void radioButtonVirtuosoSesame_CheckedChanged(object sender, EventArgs e)
        {
            //the radio Virtuoso is only applicable if the repo is Sesame.
            credentialsCheckbox.Checked = this.radioButtonVirtuosoSesame.Checked;
            usernameTextBox.Text = "dba";
            passwordTextBox.Text = "dba";
            serverURLBox.Text = "localhost";
            groupBoxVirtuosoAccessTypes.Visible = radioButtonVirtuosoSesame.Checked;
            comboBoxVirtuosoAccessTypes.SelectedIndex = 0;
            fetchContextsCheckBox.Checked = true;
            fetchContextsCheckBox.Enabled = true;
        }

        private void chunkSizeToolTip_Popup(object sender, PopupEventArgs e)
        {

        }

        private void addFeedbackTextBox_TextChanged(object sender, EventArgs e)
        {
            AddTimeToTextBox(addFeedbackTextBox);
        }

        /// <summary>
        /// Prefixes the last non-empty line of a text box with the current long time in brackets.
        /// For lines ["a", "b", ""], offSet becomes 2 and "b" becomes "[&lt;time&gt;] b". Assigning
        /// Lines raises TextChanged again, and the "[" check stops that second call from adding
        /// another stamp.
        /// </summary>
        static public void AddTimeToTextBox(TextBox tbox)
        {
            if (tbox.Lines.Length > 0)
            {
                int offSet = 1;
                //the last line could be ""
                string line = tbox.Lines[tbox.Lines.Length - offSet];

                // A trailing empty line is skipped only when there is a line before it; a box
                // holding just "" has that line stamped.
                if (line == "" && (tbox.Lines.Length >= 2))
                {
                    offSet++;
                    line = tbox.Lines[tbox.Lines.Length - offSet];
                }

                if (!line.StartsWith("["))
                {
                    string[] temp = tbox.Lines;
                    temp[temp.Length - offSet] = "[" + DateTime.Now.ToLongTimeString() + "] " + line;
                    tbox.Lines = temp;
                }
            }
        }

        private void exportTextBox_TextChanged(object sender, EventArgs e)
        {
            AddTimeToTextBox(exportTextBox);
        }

        private void constructQueryFormatBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        private void mainWindowStatusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsWindow wnd = new SettingsWindow();
            wnd.Show();
        }


        /// <summary>
        /// Runs the SELECT query and sends the result to a new window, a file, or the main grid,
        /// depending on the selected output option. Only an exactly empty query is rejected, so
        /// whitespace-only text is still run.
        /// </summary>
        private void ExecuteSelectQuery()
        {
            this.Cursor = Cursors.WaitCursor;


            String query = selectQueryTextBox.Text;
            if (query == String.Empty)
            {
                MessageBox.Show("Empty query!");
                Cursor = Cursors.Default;
            }
            else
            {
                try
                {
                    // With this option checked, any PREFIX lines typed by the user are removed
                    // from the text box itself. The retrieved namespace declarations are then
                    // prepended only to the query that is run.
                    if (cboxNSAllRetrieved.Checked)
                    {
                        selectQueryTextBox.Text = ClearNSFromQuery(selectQueryTextBox.Text);
                        query = getSPARQLNamespaceDeclaration() + "\r\n" + selectQueryTextBox.Text;
                    }

                    if (radioButtonLoadResultInNewWindow.Checked)
                    {
                        // The page size comes from the selected item in comboBoxPageCount, which
                        // is parsed as an integer.
                        QueryResultWindow resultWindow = new QueryResultWindow(query, Int32.Parse(comboBoxPageCount.SelectedItem.ToString()), this);
                        resultWindow.Show();                        
                    }
                    else if (radioButtonOutputResultToFile.Checked)
                    {
                        string selectedFormatName = queryResultFileFormatComboBox.SelectedItem as string;
                        string defaultExtension = "csv";
                        // If no result format matches the selected name, the file dialog uses the
                        // "csv" extension and ProcessSelectQueryToFile receives a null format.
                        TupleQueryResultFormat format = QueryResultFormatList.GetFormatForName(selectedFormatName);
                        if (format != null)
                        {
                            defaultExtension = format.getDefaultFileExtension();
                        }

                        SaveFileDialog dialog = new SaveFileDialog();
                        dialog.FileName = "MyQueryResult." + defaultExtension;
                        dialog.DefaultExt = defaultExtension;
                        dialog.Filter = selectedFormatName + " (*." + defaultExtension + ")|*." + defaultExtension + "|All files (*.*)|*.*";
                        dialog.AddExtension = false;
                        dialog.RestoreDirectory = true;
                        dialog.Title = "Where do you want to save the file?";

                        // Cancelling the save dialog ends the method without running the query.
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            string fileName = dialog.FileName;
                            dialog.Dispose();
                            dialog = null;

                            ProcessSelectQueryToFile(query, fileName, format);
                        }
                    }
                    else
                    {
                        processSelectQuery(query);
                    }
                }
                catch (Exception ex)
                {
                    string errorMessage = "An error while executing the query: \r\n\r\n" + ex.getMessage();
                    string caption = "Error executing query";
                    MessageBox.Show(errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

        }

        /// <summary>
        /// Runs the CONSTRUCT query with the namespace declarations always prepended. The save,
        /// clear, context and add/remove result controls are enabled only after
        /// processConstructQuery returns without a java.lang.Exception, so addResultButton_Click is
        /// reached only after a successful run.
        /// </summary>
        private void ExecuteConstructQuery()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                String query = getSPARQLNamespaceDeclaration() + "\r\n" + constructQueryTextBox.Text;
                processConstructQuery(query);
                this.constructQueryResultSaveButton.Enabled = true;
                this.constructQueryResultClearButton.Enabled = true;
                this.constructTabContextComboBox.Enabled = true;
                addResultButton.Enabled = true;
                removeResultButton.Enabled = true;
            }
            catch (Exception ex)
            {
                string errorMessage = "An error while executing the query: \r\n\r\n" + ex.getMessage();
                string caption = "Error executing query";
                MessageBox.Show(errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }



    }
}
