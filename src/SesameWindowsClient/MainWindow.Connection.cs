/*
 * Drives the main window's connection workflow. The constructor wires up controls, event handlers,
 * format lists and shared helper bindings. The server URL button then probes a Sesame server,
 * SPARQL endpoint, Virtuoso or AllegroGraph target and fills the repository combo box, and the
 * connect button opens the chosen repository through SesameRepositoryHelper, which holds the
 * current repository as shared static state. connectButton_Click relies on what
 * serverURLOKButton_Click left behind: the URL, the repository choice and, for SPARQL endpoints,
 * the repository object it created. activateButtonsOnConnect, activateButtonsOnDisconnect and
 * setAllTabs mirror that state in the UI, and once connected the query and export handlers run
 * SELECT queries, add-in commands, file output and background exports.
 */
using System;
using System.Windows.Forms;
using org.openrdf;
using org.openrdf.repository;
using org.openrdf.repository.manager;
using org.openrdf.repository.sail;
using VDS.RDF.Storage;
using VDS.RDF.Storage.Management;
using VDS.RDF.Writing;
using virtuoso.sesame2.driver;
using System.IO;
using java.io;
using java.util;
using org.openrdf.model;
using org.openrdf.query.resultio;
using SesameWindowsClient.Explorer;
using org.openrdf.rio;
using org.openrdf.query;
using org.openrdf.query.impl;
using SPARQLPlugin;
using org.openrdf.rio.ntriples;
using org.openrdf.sail.config;
using SesameWindowsClient.Helpers;
using System.ComponentModel;
using SesameWindowsClient.Definitions;
using org.openrdf.repository.config;
using SesameWindowsClient.AG;
using SesameWindowsClient.Virtuoso;
using System.Data;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Mono.Addins;
using java.lang;

namespace SesameWindowsClient
{
    public partial class MainWindow : Form
    {

        /// <summary>
        /// Class constructor
        /// </summary>
        public MainWindow()
        {
            // Init addins
            InitializeComponent();
            dataGridViewRss.SelectionChanged += new EventHandler(dataGridViewRss_SelectionChanged);
            InitAddins();

            // Add key events
            KeyPreview = true;
            // KeyPreview, set just above, makes the form receive key presses before the focused
            // control, so MainWindow_KeyDown sees F5 and F6 even while a query text box has focus.
            this.KeyDown += new KeyEventHandler(MainWindow_KeyDown);

            // Check for Mono and warn its not so stable, yet
            SesameWindowsClient.PlatformHelper.WarnMonoUnstable();

            // Add closing handler
            this.FormClosing += MainWindow_FormClosing;

            // Register OWLIM support
            SailRegistry registry = SailRegistry.getInstance();
            // Adds the OWLIM sail factory to the shared SailRegistry instance so that sail
            // configurations of that type can be resolved when repositories are created or opened.
            registry.add(new com.ontotext.trree.owlim_ext.config.OWLIMSailFactory());

            // get control bindings
            RegisterContextComboBoxes();
            // ContextHelper is static and reads these two controls directly, so they are handed
            // over here in the constructor, before any connection can trigger a context refresh.
            SesameWindowsClient.Helpers.ContextHelper.FetchContextCheckbox = this.fetchContextsCheckBox;
            SesameWindowsClient.Helpers.ContextHelper.RemoteConnectionRadioButton = this.remoteConnectionRadioButton;

            // initial values
            connectionStatusLabel.Text = "Ready!";
            // Starts with every tab disabled, including repository creation; the second argument
            // is what lets the creation tab be switched here, while the connect and disconnect
            // paths pass false and leave it alone.
            setAllTabs(false, true);
            exportFormatBox.DataSource = RDFFormatList.Formats;
            // Export and construct boxes start on the third entry of the format list and the query
            // result file box on its first entry of its own list.
            exportFormatBox.SelectedIndex = 2;
            constructQueryFormatBox.DataSource = RDFFormatList.Formats;
            constructQueryFormatBox.SelectedIndex = 2;
            queryResultFileFormatComboBox.DataSource = QueryResultFormatList.Formats;
            queryResultFileFormatComboBox.SelectedIndex = 0;

            // upload formats with autodetection
            System.Collections.Generic.List<string> uploadFormats = RDFFormatList.Formats;
            // Turns entry 0 into the autodetect choice without losing the format that was there:
            // for a list A, B, C the box shows (autodetect), B, C, A, so index 0 selected below
            // means autodetect and every format stays selectable.
            string firstEntry = uploadFormats[0];
            uploadFormats[0] = "(autodetect)";
            uploadFormats.Add(firstEntry);
            uploadFormatComboBox.DataSource = uploadFormats;
            uploadFormatComboBox.SelectedIndex = 0;

            namespacesGridView.CellEndEdit += new DataGridViewCellEventHandler(namespace_Changed);
            namespacesGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(namespace_Changed);
            namespacesGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(namespace_Changed);
            // Mono's bound DataGridView raises no RowsAdded: hand the table's added rows on to namespace_Changed
            DataRowChangeEventHandler namespaceRowAdded = delegate(object s, DataRowChangeEventArgs a) { if (a.Action == DataRowAction.Add) namespace_Changed(s, a); };
            NamespaceHelper.NamespacesTable.RowChanged += namespaceRowAdded;
            // NamespacesTable is a static member that outlives this form, so the handler is
            // detached on close; otherwise the table would keep holding and calling into a closed
            // window.
            this.FormClosed += delegate { NamespaceHelper.NamespacesTable.RowChanged -= namespaceRowAdded; };
            namespacesGridView.DataSource = NamespaceHelper.NamespacesTable;

            // prepare the treeviewbuilder
            this.treeViewBuilder = new TreeViewBuilder(this.treeView1);

            // read available repositories
            UpdateServerUrlComboBox();
            newRepTypeComboBox.DataSource = RepositoryType.SupportedTypes;

            // reset out status fields
            labelAvailableMB.Text = "";
            labelProcessorTime.Text = "";
            labelPrivateBytes.Text = "";
            comboBoxPageCount.SelectedIndex = 1;
            VDS.RDF.Interop.Sesame.SesameConverter.IsVirtuosoHackEnabled = true;
        }

        #region Event handlers
        /// <summary>
        /// Allows F5 keypress to execute the query of the current query tab and F6 keypress to generate namespaces (SELECT query tab)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 and F6 are handled only on the SELECT tab and F5 alone on the CONSTRUCT tab; on
            // other tabs, and for other keys, the event passes through untouched.
            if (this.mainWindowTabControl.SelectedTab == this.selectQueryTab)
            {
                if (e.KeyCode == Keys.F5)
                {
                    // Marking the key handled stops the focused control from also processing the
                    // F5 press.
                    e.Handled = true;
                    this.ExecuteSelectQuery();
                }
                else if (e.KeyCode == Keys.F6)
                {
                    e.Handled = true;
                    this.GenerateNamespaces();
                }
            }
            else if (this.mainWindowTabControl.SelectedTab == this.constructQueryTab)
            {
                if (e.KeyCode == Keys.F5)
                {
                    e.Handled = true;
                    this.ExecuteConstructQuery();
                }
            }
        }

        /// <summary>
        /// Connect the client to a Sesame repository server and retrieve the available repositories.
        /// </summary>
        private void ConnectToRemoteServer()
        {
            // Progress is shown before the blocking probe below; success replaces it, and on
            // failure the exception text reaches the user through the caller's message box.
            this.connectionStatusLabel.Text = "Connecting...";

            string serverUrl = this.serverURLBox.Text;
            this.repositoryCreationTab.Enabled = false; // if we reconnect we don't know the state on the morning-after, so lock this 

            if (!string.IsNullOrEmpty(serverUrl))
            {
                try
                {
                    // assign current server URL for future use
                    SesameRepositoryHelper.ServerUrl = serverUrl;

                    // append credentials if needed
                    if (this.credentialsCheckbox.Checked)
                    {
                        // Credentials are written to the shared helper only when the checkbox is
                        // ticked; when it is unticked nothing is written, so any values stored
                        // earlier stay in place.
                        SesameRepositoryHelper.Username = this.usernameTextBox.Text;
                        SesameRepositoryHelper.Password = this.passwordTextBox.Text;
                    }

                    // attempt to connect to the server
                    SesameRepositoryHelper.RemoteRepositoryManager.getRepositoryInfo("SYSTEM");
                    // Reaching this line means the request for the SYSTEM repository info returned
                    // without throwing, which is the only test of a working connection this method
                    // makes.
                    this.connectionStatusLabel.Text = "Connected to server: " + serverUrl;

                    // enable repository creation tab now
                    this.repositoryCreationTab.Enabled = true;
                }
                catch (RepositoryException ex)
                {
                    // On failure the repository selection is cleared and locked, so no repository
                    // from an earlier server can still be opened, and the error is rethrown as
                    // SesameWindowsClientException for serverURLOKButton_Click to display.
                    this.connectionStatusLabel.Text = "(not connected)";
                    this.connectButton.Enabled = false;
                    this.repositoryComboBox.Items.Clear();
                    this.repositoryComboBox.Enabled = false;
                    throw new SesameWindowsClientException("Could not connect to server: " + ex.getMessage());
                }
                catch (IllegalArgumentException)
                {
                    // An IllegalArgumentException is reported as a URL syntax error, with the UI
                    // reset the same way as for a repository failure.
                    this.connectionStatusLabel.Text = "(not connected)";
                    this.connectButton.Enabled = false;
                    this.repositoryComboBox.Items.Clear();
                    this.repositoryComboBox.Enabled = false;
                    throw new SesameWindowsClientException("Syntax error in server URL");
                }
            }
            else
            {
                // An empty URL box fails before any helper state is touched, since ServerUrl is
                // assigned only inside the try above.
                throw new SesameWindowsClientException("Please provide a valid Sesame server URL");
            }
        }

        /// <summary>
        /// Connect the client to a SPARQL endpoint.
        /// </summary>
        private void ConnectToSPARQLEndPoint()
        {
            this.connectionStatusLabel.Text = "Connecting...";

            string serverUrl = this.serverURLBox.Text;
            this.repositoryCreationTab.Enabled = false; // if we reconnect we don't know the state on the morning-after, so lock this 

            if (!string.IsNullOrEmpty(serverUrl))
            {
                try
                {
                    // assign current server URL for future use
                    SesameRepositoryHelper.ServerUrl = serverUrl;

                    // append credentials if needed
                    if (this.credentialsCheckbox.Checked)
                    {
                        SesameRepositoryHelper.Username = this.usernameTextBox.Text;
                        SesameRepositoryHelper.Password = this.passwordTextBox.Text;
                    }

                    // attempt to connect to the server
                    SesameRepositoryHelper.SetCurrentRepository(new org.openrdf.repository.http.HTTPRepository(serverUrl), true, false);
                    this.connectionStatusLabel.Text = "Connected to server: " + serverUrl;

                    // we currently don't use the triplestore combobox for a SPARQL endpoint
                    this.connectButton.Enabled = true;
                    // The combo box is cleared and given the URL as text; serverURLOKButton_Click
                    // then adds a label derived from the URL and selects it, which replaces this
                    // text.
                    this.repositoryComboBox.Items.Clear();
                    this.repositoryComboBox.Enabled = true;
                    this.repositoryComboBox.Text = serverUrl;
                }
                catch (RepositoryException ex)
                {
                    this.connectionStatusLabel.Text = "(not connected)";
                    this.connectButton.Enabled = false;
                    this.repositoryComboBox.Items.Clear();
                    this.repositoryComboBox.Enabled = false;
                    throw new SesameWindowsClientException("Could not connect to server: " + ex.getMessage());
                }
                catch (IllegalArgumentException)
                {
                    this.connectionStatusLabel.Text = "(not connected)";
                    this.connectButton.Enabled = false;
                    this.repositoryComboBox.Items.Clear();
                    this.repositoryComboBox.Enabled = false;
                    throw new SesameWindowsClientException("Syntax error in server URL");
                }
            }
            else
            {
                throw new SesameWindowsClientException("Please provide a valid SPARQL endpoint URL");
            }
        }

        /// <summary>
        /// Provide information about the selected treeview node such as class description.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeviewNodeSelected(object sender, TreeViewEventArgs e)
        {
            // Selecting the root node named Top is ignored, leaving the selection box and summary
            // grid unchanged.
            if (!e.Node.Name.Equals("Top"))
            {
                this.Cursor = Cursors.WaitCursor;
                this.explorerSelectionBox.Text = e.Node.Text;

                // The summary is built with the tree builder's current SKOS hierarchy setting and
                // context, so the grid matches the mode and named graph the tree was built with.
                this.dataGridView1.DataSource = ConceptSummaryBuilder.CreateSummary(e.Node, treeViewBuilder.ShowSKOSHierarchy, treeViewBuilder.Context);

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Let the tree view listen for the explorer event and expand node accordingly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeviewNodeExpanded(object sender, TreeViewEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            treeViewBuilder.ExpandNode(e.Node);
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Repository selection
        /// <summary>
        /// Retrieves the available local RDF repositories from the currently selected local repository folder.
        /// </summary>
        public void RetrieveLocalRepositories()
        {
            // The repository count returned by RetrieveRepositories is discarded here; connection
            // errors reach the caller as SesameWindowsClientException.
            RetrieveRepositories(this.localRepComboBox, SesameRepositoryHelper.LocalRepositoryManager);
        }

        /// <summary>
        /// Fills a combo box with one RepositoryKey per repository reported by the manager and
        /// returns how many were added. When the manager reports none, a plain placeholder string,
        /// not a RepositoryKey, is added and selected, and both connect buttons are disabled. For
        /// example, three repositories give three keys with index 0 selected and a return of 3,
        /// while zero give the placeholder and a return of 0.
        /// </summary>
        private int RetrieveRepositories(ComboBox comboBox, RepositoryManager manager)
        {
            // do empty list actions
            comboBox.Items.Clear();
            int counter = 0;

            try
            {
                Collection repos = manager.getAllRepositoryInfos(true);
                java.util.Iterator iter = repos.iterator();
                // Emptiness is tested before the loop consumes the iterator, since afterwards
                // hasNext() is false in every case.
                bool hasItems = iter.hasNext();

                comboBox.DisplayMember = "Display";
                comboBox.ValueMember = "Id";

                while (iter.hasNext())
                {
                    org.openrdf.repository.manager.RepositoryInfo info = iter.next() as org.openrdf.repository.manager.RepositoryInfo;
                    // The key pairs the id used later to open the repository with its description;
                    // the combo box shows the key's Display property and uses Id as its value.
                    RepositoryKey key = new RepositoryKey(info.getId(), info.getDescription());
                    comboBox.Items.Add(key);
                    counter++;
                }
                if (hasItems)
                {
                    comboBox.SelectedIndex = 0; // select first triplestore per default
                    comboBox.Enabled = true;
                    this.connectButton.Enabled = true; // enable connect button in general
                    this.localConnectButton.Enabled = true; // enable connect button of local repos
                }
                else
                {
                    comboBox.Items.Add("(no repositories found)");
                    comboBox.SelectedIndex = 0; // select placeholder per default
                    this.connectButton.Enabled = false; // disable connect button in general
                    this.localConnectButton.Enabled = false; // disable connect button of local repos
                }
            }
            catch (java.io.IOException ex)
            {
                // Java I/O and OpenRDF failures are both wrapped into the client's exception type
                // with the Java message, so callers need only one catch.
                throw new SesameWindowsClientException("Could not connect: " + ex.getMessage());
            }
            catch (OpenRDFException ex)
            {
                throw new SesameWindowsClientException("Could not connect: " + ex.getMessage());
            }

            return counter;
        }
        #endregion

        #region Connection dialog
        /// <summary>
        /// Any selection, including the placeholder entry, re-enables the general connect button.
        /// </summary>
        private void repositoryComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.connectButton.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the server URL drop-down from ServerUrlCache so it shows the cache's current
        /// contents.
        /// </summary>
        public void UpdateServerUrlComboBox()
        {
            this.serverURLBox.Items.Clear();
            foreach (string url in ServerUrlCache.CachedUrls)
            {
                this.serverURLBox.Items.Add(url);
            }
        }

        private void serverURLOKButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Each press resets the repository box to a pick-only list; the Virtuoso
            // existing-store and AllegroGraph branches switch it back to an editable drop-down so
            // a store name can be typed.
            this.repositoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList; // DropDownList for Sesame & Allegro, DropDown for Virtuoso
            this.repositoryComboBox.Items.Clear();
            // Only URLs longer than three characters are cached before the drop-down is reloaded
            // from the cache; shorter text still goes on to the connection attempt below.
            if (this.serverURLBox.Text.Length > 3)
            {
                ServerUrlCache.AddToCache(new string[] { this.serverURLBox.Text });
                UpdateServerUrlComboBox();
            }

            // Everything from the type-mismatch check onward is inside this try, so a return after
            // a mismatch still passes through finally and restores the cursor, and
            // SesameWindowsClientException from any branch ends in the message box below.
            try
            {
                // check if repository settings are consistent
                if (CheckForRepositoryTypeMismatch()) return;

                if (radioButtonSPARQLendpoint.Checked)
                {
                    // do connection
                    ConnectToSPARQLEndPoint();

                    // for SPARQL endpoint we cannot use the triplestore name, so we use the connection url

                    // Use regEx to extract the part of the endpoint between http:// and the first "."
                    // and use it for the repository id
                    Match m = Regex.Match(this.serverURLBox.Text, @"http://([^\.]+)\.");
                    this.repositoryComboBox.Items.Add(m.Groups[1].Value);
                    this.repositoryComboBox.SelectedIndex = 0;
                }
                else if (radioButtonSesame.Checked)
                {
                    // do initial request
                    ConnectToRemoteServer();

                    // retrieve available repositories
                    RetrieveRepositories(this.repositoryComboBox, SesameRepositoryHelper.RemoteRepositoryManager);

                    // The removal tab's combo box is filled by a second request to the same
                    // manager, so it lists the same repositories as the main box.
                    RetrieveRepositories(this.repRemovalComboBox, SesameRepositoryHelper.RemoteRepositoryManager);

                }
                else if (radioButtonVirtuosoSesame.Checked)
                {
                    // for Virtuoso we ask the user for the ID of the triplestore
                    // no way to get a list of data graphs together with type graph and labels (needed for triplestore name)

                    if ((AccessType)System.Enum.Parse(typeof(AccessType), this.comboBoxVirtuosoAccessTypes.Text) == AccessType.Memory)
                    {
                        // Virtuoso memory store
                        SesameRepositoryHelper.CurrentRepositoryID = "MyVirtuosoMemoryStore";
                        // This branch is reached only when the Virtuoso access type text parses to
                        // Memory; Enum.Parse requires that text to be an exact AccessType member
                        // name and throws ArgumentException otherwise.
                        this.repositoryComboBox.Items.Add(SesameRepositoryHelper.CurrentRepositoryID);
                        this.repositoryComboBox.SelectedIndex = 0;   // select first triplestore per default
                    }
                    else if ((AccessType)System.Enum.Parse(typeof(AccessType), this.comboBoxVirtuosoAccessTypes.Text) == AccessType.Existing)
                    {
                        // Existing stores get an editable box prefilled with DB, and whatever text
                        // is in the box is what connectButton_Click passes to VirtuosoHelper as
                        // the store name.
                        this.repositoryComboBox.DropDownStyle = ComboBoxStyle.DropDown;

                        // Virtuoso database store
                        SesameRepositoryHelper.CurrentRepositoryID = "DB";
                        this.repositoryComboBox.Items.Add(SesameRepositoryHelper.CurrentRepositoryID);
                        this.repositoryComboBox.SelectedIndex = 0;   // select first triplestore per default
                    }
                }
                else if (radioButtonAllegroGraph.Checked)
                {
                    // for AllegroGraph we ask the user for the ID of the triplestore
                    // no way to get a list of data graphs together with type graph and labels (needed for triplestore name)

                    this.repositoryComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                    // AllegroGraph likewise gets an editable box with a default ID; when opening
                    // the repository, connectButton_Click reads the box text, not this stored ID.
                    SesameRepositoryHelper.CurrentRepositoryID = "MyAllegroGraphRepository";
                    this.repositoryComboBox.Items.Add(SesameRepositoryHelper.CurrentRepositoryID);
                    this.repositoryComboBox.SelectedIndex = 0;
                }

                // fill combo box and show help tooltip
                this.sesameClientToolTip.Show("Now open a connection to the selected repository/database to work on",
                        this.connectButton, 10000);
            }
            catch (SesameWindowsClientException ex)
            {
                // Only SesameWindowsClientException is caught here, which is what the connect
                // helpers and RetrieveRepositories throw; its message goes straight to the user.
                this.connectionStatusLabel.Text = "Connection failed!";
                MessageBox.Show(ex.Message, "Communication problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Connect to selected server action
        /// <summary>
        /// Opens the repository chosen in the combo box using the server type picked by the radio
        /// buttons, then refreshes contexts, unlocks the UI, reports the connection and focuses the
        /// query input. For a SPARQL endpoint the repository object already exists from
        /// ConnectToSPARQLEndPoint and is only initialized. The Sesame branch needs a RepositoryKey
        /// selection, while Virtuoso and AllegroGraph build their repository from URL, port,
        /// credentials and combo box text.
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            // prepare form
            this.Cursor = Cursors.WaitCursor;
            CheckForSesameRepositoryContextSkip(); // allow to skip context retrieval step
            this.connectionStatusLabel.Text = string.Empty;

            // get config values from text boxes
            string serverUrl = this.serverURLBox.Text;
            // This is null when the selection is not a RepositoryKey, as with the placeholder or
            // the plain strings added for SPARQL, Virtuoso and AllegroGraph; only the Sesame
            // branch and its status text dereference it.
            RepositoryKey key = this.repositoryComboBox.SelectedItem as RepositoryKey;

            try
            {
                if (radioButtonSPARQLendpoint.Checked)
                {
                    // initialize() opens the HTTPRepository that ConnectToSPARQLEndPoint created
                    // and made current during the URL step.
                    SesameRepositoryHelper.CurrentRepository.initialize();

                    // need workaround because the namespaces are not exposed via the API
                    this.cboxNSUserSupplied.Checked = true;
                    // Namespaces must be user supplied for an endpoint, so that option is forced
                    // on and both options are locked against change.
                    this.cboxNSAllRetrieved.Enabled = false;
                    this.cboxNSUserSupplied.Enabled = false;
                }
                else if (radioButtonSesame.Checked)
                {
                    // connect to Sesame server
                    SesameRepositoryHelper.SetCurrentRepository(
                        SesameRepositoryHelper.RemoteRepositoryManager.getRepository(key.Id), true, false);
                        // The id stored as the current repository is the key's Id, the same value
                        // used to fetch the repository just above.
                        SesameRepositoryHelper.CurrentRepositoryID = key.Id;

                    // retrieve namespaces
                    NamespaceHelper.RefreshNamespacesTable();

                    // namespaces are retrieved from the server
                    this.cboxNSAllRetrieved.Checked = true;
                    // Namespaces here come from the server via RefreshNamespacesTable, so the
                    // all-retrieved option is selected and both options stay editable.
                    this.cboxNSAllRetrieved.Enabled = true;
                    this.cboxNSUserSupplied.Enabled = true;
                }
                else
                {
                    // retrieve Virtuoso or AG port
                    int port;
                    // An empty or non-numeric port falls back to 1111: for example, text 1111x
                    // fails TryParse and yields 1111, while 8890 is used as typed.
                    bool portIsPlaus = Int32.TryParse(this.textBoxVirtuosoServerPort.Text, out port);
                    if (!portIsPlaus)   // safety catch for partially filled text boxes
                        port = 1111;

                    if (radioButtonVirtuosoSesame.Checked)
                    {
                        // connect to Virtuoso server and either create or connect to a triplestore
                        if ((AccessType)System.Enum.Parse(typeof(AccessType), this.comboBoxVirtuosoAccessTypes.Text) == AccessType.Memory)
                        {
                            // connect to a Virtuoso memory store
                            SesameRepositoryHelper.SetCurrentRepository(
                                VirtuosoHelper.GetRepository(serverUrl, 1111, "", this.usernameTextBox.Text, this.passwordTextBox.Text, true), true, false);
                        }
                        else if ((AccessType)System.Enum.Parse(typeof(AccessType), this.comboBoxVirtuosoAccessTypes.Text) == AccessType.Existing)
                        {
                            // connect to a Virtuoso datbase store (of type VirtuosoRepositoryCon)
                            SesameRepositoryHelper.SetCurrentRepository(
                                VirtuosoHelper.GetRepository(serverUrl, port, this.repositoryComboBox.Text, this.usernameTextBox.Text, this.passwordTextBox.Text, false), true, false);
                        }

                        // The memory-store branch passes port 1111 and an empty name with the
                        // final flag true, and the existing-store branch passes the parsed port
                        // and the combo box text with false; either way, the repository just made
                        // current is initialized here.
                        SesameRepositoryHelper.CurrentRepository.initialize();
                    }
                    else if (radioButtonAllegroGraph.Checked)
                    {
                        // retrieve Virtuoso or AG port
                        bool agPortIsPlaus = Int32.TryParse(this.textBoxAGport.Text, out port);
                        // AllegroGraph re-parses its own port box, overwriting the Virtuoso value;
                        // if that parse fails it uses 4567, even when the Virtuoso box held a
                        // valid number.
                        if (!agPortIsPlaus)   // safety catch for partially filled text boxes
                            port = 4567;  // default AG port

                        // connect to an AllegroGraph triplestore
                        SesameRepositoryHelper.SetCurrentRepository(
                            AllegroGraphHelper.GetRepository(serverUrl, port, this.repositoryComboBox.Text,
                                                             (AccessType)
                                                             System.Enum.Parse(typeof(AccessType), this.comboBoxAGAccessType.Text)),
                            true, false);

                        // The AllegroGraph access type comes from its own combo box and, like the
                        // Virtuoso one, must be an exact AccessType member name for Enum.Parse.
                        SesameRepositoryHelper.CurrentRepository.initialize();
                    }
                }

                // refresh some helpers
                ContextHelper.RefreshContexts();
                // ContextHelper works on the repository just made current, so it runs only after
                // the selected branch has set it.
                this.activateButtonsOnConnect();

                // display server and repository id
                this.connectionStatusLabel.Text = "Successfully connected to repository ";
                if (this.radioButtonSPARQLendpoint.Checked || this.radioButtonVirtuosoSesame.Checked || this.radioButtonAllegroGraph.Checked)
                {
                    this.connectionStatusLabel.Text += this.repositoryComboBox.Text;
                }
                else
                {
                    this.connectionStatusLabel.Text += key.Id;
                    this.connectionStatusLabel.Text += " at " + serverUrl;
                }

                // add import entries
                ImportHelper.RefreshImportEntries(this.listBoxFileImportHistory);

                // set input focus to query box
                this.PrepareForUserInput();
            }
            catch (java.io.IOException ex)
            {
                // Connection failures leave the buttons as they were, since
                // activateButtonsOnConnect runs only after every step above has succeeded.
                this.connectionStatusLabel.Text = "Could not connect!";
                MessageBox.Show(ex.Message, "Communication problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (OpenRDFException ex)
            {
                this.connectionStatusLabel.Text = "Could not connect!";
                MessageBox.Show(ex.Message, "Communication problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts the form into connected mode: tabs other than repository creation are enabled, the
        /// server and repository controls are locked so they can't change during the session, and
        /// the namespace shortcut and query buttons are switched on.
        /// </summary>
        private void activateButtonsOnConnect()
        {
            this.setAllTabs(true, false); // lock repository creation for refreshes
            this.disconnectButton.Enabled = true;
            this.connectButton.Enabled = false;
            this.repositoryComboBox.Enabled = false;
            this.serverURLBox.Enabled = false;
            this.serverURLButton.Enabled = false;
            this.namespacesGridView.Enabled = true;
            this.rdfButton.Enabled = true;
            this.rdfsButton.Enabled = true;
            this.owlButton.Enabled = true;
            this.skosButton.Enabled = true;
            this.foafButton.Enabled = true;
            this.dcButton.Enabled = true;
            this.xsdButton.Enabled = true;
            this.evaluateSelectQueryButton.Enabled = true;
            this.evaluateConstructQueryButton.Enabled = true;

            // Export, upload, removal and explorer controls are enabled in every mode except a
            // remote SPARQL endpoint; the same condition guards the matching tabs in setAllTabs.
            if (this.localRepositoryRadioButton.Checked || !this.radioButtonSPARQLendpoint.Checked)
            {
                this.exportButton.Enabled = true;
                this.addTabUploadButton.Enabled = true;
                this.removeButton.Enabled = true;
                this.removeTabClearButton.Enabled = true;
                this.classRadioButton.Enabled = true;
                this.skosRadioButton.Enabled = true;
                this.browseContextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Switches the working tabs on or off; the repository creation tab changes only when
        /// includeRepCreation is true, and in remote SPARQL endpoint mode the explore, export, add
        /// and remove tabs are skipped and keep whatever state they had.
        /// </summary>
        private void setAllTabs(bool enabled, bool includeRepCreation)
        {
            if (includeRepCreation)
            {
                this.repositoryCreationTab.Enabled = enabled;
            }
            this.namespacesTab.Enabled = enabled;
            this.selectQueryTab.Enabled = enabled;
            this.constructQueryTab.Enabled = enabled;

            if (this.localRepositoryRadioButton.Checked || !this.radioButtonSPARQLendpoint.Checked)
            {
                this.exploreTab.Enabled = enabled;
                this.exportTab.Enabled = enabled;
                this.addTab.Enabled = enabled;
                this.removeTab.Enabled = enabled;
            }
        }

        /// <summary>
        /// Reverses activateButtonsOnConnect: the connection controls are reopened and the working
        /// controls listed here are disabled, including result and context controls that the
        /// connect method does not touch.
        /// </summary>
        private void activateButtonsOnDisconnect()
        {
            // Passing false for the second argument leaves the repository creation tab's state
            // unchanged across disconnects.
            this.setAllTabs(false, false);
            this.disconnectButton.Enabled = false;
            this.connectButton.Enabled = true;
            this.repositoryComboBox.Enabled = true;
            this.serverURLBox.Enabled = true;
            this.serverURLButton.Enabled = true;
            this.namespacesGridView.Enabled = false;
            this.rdfButton.Enabled = false;
            this.rdfsButton.Enabled = false;
            this.owlButton.Enabled = false;
            this.skosButton.Enabled = false;
            this.foafButton.Enabled = false;
            this.dcButton.Enabled = false;
            this.xsdButton.Enabled = false;
            this.evaluateSelectQueryButton.Enabled = false;
            this.evaluateConstructQueryButton.Enabled = false;
            this.addResultButton.Enabled = false;
            this.removeResultButton.Enabled = false;
            this.constructQueryResultClearButton.Enabled = false;
            this.constructTabContextComboBox.Enabled = false;
            this.exportButton.Enabled = false;
            this.removeButton.Enabled = false;
            this.removeTabClearButton.Enabled = false;
            this.classRadioButton.Enabled = false;
            this.skosRadioButton.Enabled = false;
            this.browseContextBox.Enabled = false;
        }
        #endregion

        #region Event handling for query tab
        /// <summary>
        /// Runs the SELECT query when the evaluate box says SELECT; any other choice is treated as
        /// an add-in command name and, if add-ins are enabled, is matched against the registered
        /// ISparqlCommand extensions. Every exception from either path is shown in a message box.
        /// </summary>
        private void evaluateSelectQueryButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxEvaluate.Text == "SELECT")
                    ExecuteSelectQuery();
                else if (this.AddinsEnabled)
                {
                    object[] input = { this.selectQueryTextBox.Text };

                    bool warning = true;
                    Stopwatch sw = new Stopwatch();
                    int queryResults = 0;

                    // Every registered command is instantiated to read its Name, and every one
                    // whose Name matches runs with the namespace dictionary, current repository
                    // and query text; if several match, each one runs and the last one's result is
                    // what stays displayed.
                    foreach (TypeExtensionNode node in AddinManager.GetExtensionNodes(typeof(ISparqlCommand)))
                    {
                        ISparqlCommand command = (ISparqlCommand)node.CreateInstance();
                        if (command.Name == comboBoxEvaluate.Text)
                        {
                            // Start resumes rather than resets the stopwatch, so the elapsed time
                            // adds up the runs of all matching commands.
                            sw.Start();

                            object result = command.Run(NamespaceHelper.NamespacesDictionary, SesameRepositoryHelper.CurrentRepository, input);
                            warning = false;

                            // write output according to command
                            if (result is bool)
                            {
                                // A boolean result counts as one result and is shown in a message
                                // box; a DataTable is bound to the grid and its row count is used;
                                // any other result type is displayed nowhere and counts as zero.
                                queryResults = 1;
                                MessageBox.Show(result.ToString(), "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (result is DataTable)
                            {
                                DataTable dt = (DataTable)result;
                                this.queryResultGridView.DataSource = dt;
                                queryResults = dt.Rows.Count;
                            }

                            sw.Stop();
                        }
                    }

                    // The label is written even when no command matched, in which case it shows 0
                    // results and 0 ms.
                    selectQueryResultLabel.Text = string.Format("{0} query results (took {1} ms)",
                            queryResults, sw.ElapsedMilliseconds.ToString());

                    if (warning)
                    {
                        MessageBox.Show("No addin has been found to process \"" + this.selectQueryTextBox.Text + "\"",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Context helper
        /// <summary>
        /// Registers all NamedGraph ComboBox instances in App to perform update when a context is added / deleted.
        /// </summary>
        private void RegisterContextComboBoxes()
        {
            // Registration happens in the constructor, before any connection, so all six boxes are
            // already in the shared list when connectButton_Click calls
            // ContextHelper.RefreshContexts.
            ContextHelper.ContextComboBoxes.Add(this.exportTabContextBox);
            ContextHelper.ContextComboBoxes.Add(this.removeTabRemoveContextBox);
            ContextHelper.ContextComboBoxes.Add(this.removeTabClearContextBox);
            ContextHelper.ContextComboBoxes.Add(this.addTabContextBox);
            ContextHelper.ContextComboBoxes.Add(this.browseContextBox);
            ContextHelper.ContextComboBoxes.Add(this.constructTabContextComboBox);
        }
        #endregion

        #region Query helper methods
        /// <summary>
        /// Evaluates a SELECT query into memory, converts the result with createDataTable and binds
        /// the table to the result grid. The reported time covers only query evaluation, not
        /// building the table. Syntax and evaluation errors are shown in message boxes, while other
        /// exceptions propagate to the caller.
        /// </summary>
        private void processSelectQuery(string queryString)
        {
            Stopwatch sw = new Stopwatch();
            try
            {
                // do the TupleQuery
                TupleQueryResultBuilder tqrb = new TupleQueryResultBuilder();  // save the query output into memory for further native processing
                sw.Start();
                QueryHelper.EvaluateTupleQuery(queryString, tqrb);
                sw.Stop();

                // TupleResultQuery handling
                
                DataTable newTable = createDataTable(tqrb.getQueryResult());
                int queryResults = newTable.Rows.Count;

                this.selectQueryResultLabel.Text = string.Format("{0} query results (took {1} ms)",
                        queryResults, sw.ElapsedMilliseconds.ToString());
                // The grid is rebound only on success, so after an error it still shows the
                // previous results.
                this.queryResultGridView.DataSource = newTable;

            }
            catch (MalformedQueryException ex)
            {
                MessageBox.Show(ex.getMessage(), "SPARL syntax error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (QueryEvaluationException ex)
            {
                MessageBox.Show(ex.getMessage(), "SPARQL error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Converts a tuple query result into a table of strings with one column per binding name,
        /// in the order getBindingNames returns them. URIs whose namespace has a known prefix are
        /// shortened, other values take their N-Triples form and unbound variables become empty
        /// strings. The result is read to the end and closed, so it cannot be iterated again.
        /// </summary>
        public DataTable createDataTable(TupleQueryResult tqr)
        {
            DataTable dataTable = new DataTable();
            string strObj = null;
            java.util.List colNamesJavaList = tqr.getBindingNames();
            java.util.Iterator colNamesIterator = colNamesJavaList.iterator();

            // add columns
            while (colNamesIterator.hasNext())
            {
                strObj = colNamesIterator.next() as string;
                dataTable.Columns.Add(strObj);
            }

            while (tqr.hasNext())
            {

                BindingSet bindingSet = tqr.next() as BindingSet;       // need Cast to native object
                // The row array is sized to the binding count, and the inner loop walks the same
                // name list in the same order as the column loop, so each value lands under its
                // own column.
                string[] rowData = new string[colNamesJavaList.size()]; // Java List cannot be accessed like this

                colNamesIterator = colNamesJavaList.iterator();
                int indexer = 0;
                while (colNamesIterator.hasNext())
                {
                    strObj = colNamesIterator.next() as string;
                    Value val = bindingSet.getValue(strObj);
                    if (val != null)
                    {
                        string entity = string.Empty;
                        if (val is URI)
                        {
                            URI uriVal = val as URI;
                            string curNamespace = uriVal.getNamespace();
                            if (NamespaceHelper.ReverseNamespacesDictionary.ContainsKey(curNamespace))
                            {
                                entity = NamespaceHelper.ReverseNamespacesDictionary[curNamespace] + ":" + uriVal.getLocalName();
                            }
                        }

                        if (!entity.Equals(string.Empty))
                        {
                            rowData[indexer++] = entity;
                        }
                        else
                        {
                            rowData[indexer++] = NTriplesUtil.toNTriplesString(val);
                        }
                    }
                    else
                    {
                        // set entity to empty string
                        rowData[indexer++] = string.Empty;
                    }
                }
                dataTable.Rows.Add(rowData);
            }
            // Closing releases the underlying iteration once all rows have been read.
            tqr.close();    // close the iteration

            return dataTable;
        }

        /// <summary>
        /// Streams a SELECT result straight to a file in the chosen result format through
        /// QueryHelper.HandleTupleQuery and times the call. A syntax error, evaluation error or any
        /// other Java exception sets the error flag and shows a message, and the status line then
        /// shows an error notice. On success the status line names only the last part of the file
        /// path.
        /// </summary>
        private void ProcessSelectQueryToFile(string queryString, string filename, TupleQueryResultFormat format)
        {
            Stopwatch sw = new Stopwatch();
            bool error = false;

            try
            {
                sw.Start();
                QueryHelper.HandleTupleQuery(queryString, format, filename);
                sw.Stop();

                this.selectQueryResultLabel.Text =
                        string.Format("saved query results to file (took {0} ms)",
                        sw.ElapsedMilliseconds.ToString());
            }
            catch (MalformedQueryException ex)
            {
                error = true;
                MessageBox.Show(ex.getMessage(), "SPARL syntax error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (QueryEvaluationException ex)
            {
                error = true;
                MessageBox.Show(ex.getMessage(), "SPARQL error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (java.lang.Exception ex)
            {
                error = true;
                MessageBox.Show(ex.getMessage(), "Error saving result", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (!error)
            {
                this.connectionStatusLabel.Text =
                        string.Format("query result saved to file: {0}", PlatformHelper.GetLastPartOfPath(filename));
            }
            else
            {
                this.connectionStatusLabel.Text = "Error occurred while saving your query output!";
            }
        }
        #endregion

        #region Export tab
        /// <summary>
        /// Acts as a start/cancel toggle for ExportHelper's shared BackgroundWorker. When the
        /// worker is idle, it checks the target file box, clears the log, relabels the button
        /// Cancel, copies the controls, path, format and context into ExportHelper's static fields
        /// and starts the worker. When the worker is busy, it only requests cancellation and
        /// disables the button.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // get file location and check for existence
            RDFFormat format = RDFFormat.valueOf(this.exportFormatBox.SelectedItem.ToString());
            // The context is read with as string, so a selected item of any other type gives null.
            string selectedContext = this.exportTabContextBox.SelectedItem as string;

            // The empty-path check applies only when starting, so pressing Cancel works whatever
            // the path box holds.
            if (!ExportHelper.AsyncWorker.IsBusy)
            {
                string fileLocation = this.exportTabFileTextBox.Text;
                if (string.IsNullOrEmpty(fileLocation))
                {
                    MessageBox.Show("You need to enter a valid file location for the exported file.",
                                    "Export file not specified", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    // The cursor is reset before the early return, since the reset at the end of
                    // the method would otherwise be skipped.
                    return;
                }
            }

            if (ExportHelper.AsyncWorker.IsBusy)
            {
                // disable the export button while cancelling
                exportButton.Enabled = false;
                exportTextBox.AppendText("Cancelling...\r\n");
                // CancelAsync only requests cancellation, and the worker keeps running until its
                // own work reacts, which is why IsBusy is tested rather than assuming the export
                // has already stopped.
                ExportHelper.AsyncWorker.CancelAsync();
            }
            else
            {
                // get rid of old content
                exportTextBox.Text = "";
                exportButton.Text = "Cancel";

                // prepare and save bindings for BGW
                ExportHelper.exportTextBox = exportTextBox;
                ExportHelper.exportButton = exportButton;
                ExportHelper.fileLocation = exportTabFileTextBox.Text;
                ExportHelper.format = format;
                ExportHelper.context = selectedContext;

                // run the export thread
                ExportHelper.AsyncWorker.RunWorkerAsync();
            }
            this.Cursor = Cursors.Default;
        }
        #endregion
    }
}
