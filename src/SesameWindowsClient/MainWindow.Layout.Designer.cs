namespace SesameWindowsClient
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.mainWindowTabControl = new System.Windows.Forms.TabControl();
            this.connectionsTab = new System.Windows.Forms.TabPage();
            this.localGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBoxLocalDiskRepo = new System.Windows.Forms.GroupBox();
            this.textBoxDiskRepository = new System.Windows.Forms.TextBox();
            this.buttonBrowseRepositoryFromDisk = new System.Windows.Forms.Button();
            this.groupBoxLocalRepoManager = new System.Windows.Forms.GroupBox();
            this.localRepComboBox = new System.Windows.Forms.ComboBox();
            this.rbuttonFromDisk = new System.Windows.Forms.RadioButton();
            this.rbuttonLocalFromRepManager = new System.Windows.Forms.RadioButton();
            this.localDisconnectButton = new System.Windows.Forms.Button();
            this.localConnectButton = new System.Windows.Forms.Button();
            this.localRepositoryRadioButton = new System.Windows.Forms.RadioButton();
            this.remoteConnectionRadioButton = new System.Windows.Forms.RadioButton();
            this.remoteGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBoxVirtuosoAccessTypes = new System.Windows.Forms.GroupBox();
            this.textBoxVirtuosoServerPort = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.comboBoxVirtuosoAccessTypes = new System.Windows.Forms.ComboBox();
            this.groupBoxAGOptions = new System.Windows.Forms.GroupBox();
            this.textBoxAGport = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.comboBoxAGAccessType = new System.Windows.Forms.ComboBox();
            this.radioButtonAllegroGraph = new System.Windows.Forms.RadioButton();
            this.radioButtonVirtuosoSesame = new System.Windows.Forms.RadioButton();
            this.label25 = new System.Windows.Forms.Label();
            this.radioButtonSPARQLendpoint = new System.Windows.Forms.RadioButton();
            this.radioButtonSesame = new System.Windows.Forms.RadioButton();
            this.serverURLBox = new System.Windows.Forms.ComboBox();
            this.credentialsGroupBox = new System.Windows.Forms.GroupBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.credentialsCheckbox = new System.Windows.Forms.CheckBox();
            this.disconnectButton = new System.Windows.Forms.Button();
            this.connectButton = new System.Windows.Forms.Button();
            this.serverURLButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.repositoryComboBox = new System.Windows.Forms.ComboBox();
            this.fetchContextsCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.namespacesTab = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.namespaceButtonLabel = new System.Windows.Forms.Label();
            this.foafButton = new System.Windows.Forms.Button();
            this.xsdButton = new System.Windows.Forms.Button();
            this.owlButton = new System.Windows.Forms.Button();
            this.dcButton = new System.Windows.Forms.Button();
            this.rdfsButton = new System.Windows.Forms.Button();
            this.rdfButton = new System.Windows.Forms.Button();
            this.skosButton = new System.Windows.Forms.Button();
            this.namespacesGridView = new System.Windows.Forms.DataGridView();
            this.selectQueryTab = new System.Windows.Forms.TabPage();
            this.buttonAddMySelectQuery = new System.Windows.Forms.Button();
            this.buttonOpenQueryBookSelect = new System.Windows.Forms.Button();
            this.selectQueryResultLabel = new System.Windows.Forms.Label();
            this.buttonGenerateNS = new System.Windows.Forms.Button();
            this.clearTableResultButton = new System.Windows.Forms.Button();
            this.cboxNSAllRetrieved = new System.Windows.Forms.RadioButton();
            this.cboxNSUserSupplied = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelAddins = new System.Windows.Forms.Panel();
            this.buttonAddinDescription = new System.Windows.Forms.Button();
            this.comboBoxEvaluate = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBoxPageCount = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.queryResultFileFormatComboBox = new System.Windows.Forms.ComboBox();
            this.radioButtonOutputResultToFile = new System.Windows.Forms.RadioButton();
            this.radioButtonLoadResultInNewWindow = new System.Windows.Forms.RadioButton();
            this.radioButtonLoadResultInCurrentWindow = new System.Windows.Forms.RadioButton();
            this.clearSelectQueryButton = new System.Windows.Forms.Button();
            this.evaluateSelectQueryButton = new System.Windows.Forms.Button();
            this.selectQueryTextBox = new System.Windows.Forms.TextBox();
            this.queryResultGridView = new System.Windows.Forms.DataGridView();
            this.constructQueryTab = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.clearConstructQueryButton = new System.Windows.Forms.Button();
            this.buttonAddMyConstructQuery = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonOpenQueryBookConstruct = new System.Windows.Forms.Button();
            this.evaluateConstructQueryButton = new System.Windows.Forms.Button();
            this.constructQueryFormatBox = new System.Windows.Forms.ComboBox();
            this.constructQueryTextBox = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.constructQueryResultBox = new System.Windows.Forms.TextBox();
            this.constructTabContextComboBox = new System.Windows.Forms.ComboBox();
            this.removeResultButton = new System.Windows.Forms.Button();
            this.addResultButton = new System.Windows.Forms.Button();
            this.constructQueryResultSaveButton = new System.Windows.Forms.Button();
            this.constructQueryResultClearButton = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.exploreTab = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.browseContextBox = new System.Windows.Forms.ComboBox();
            this.explorerSelectionBox = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.skosRadioButton = new System.Windows.Forms.RadioButton();
            this.classRadioButton = new System.Windows.Forms.RadioButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.exportTab = new System.Windows.Forms.TabPage();
            this.label30 = new System.Windows.Forms.Label();
            this.exportTabFileTextBox = new System.Windows.Forms.TextBox();
            this.buttonExportBrowse = new System.Windows.Forms.Button();
            this.synFormatLabel = new System.Windows.Forms.Label();
            this.contextLabel = new System.Windows.Forms.Label();
            this.exportFormatBox = new System.Windows.Forms.ComboBox();
            this.exportTabContextBox = new System.Windows.Forms.ComboBox();
            this.exportTextBox = new System.Windows.Forms.TextBox();
            this.exportButton = new System.Windows.Forms.Button();
            this.addTab = new System.Windows.Forms.TabPage();
            this.checkEnablePC = new System.Windows.Forms.CheckBox();
            this.groupPC = new System.Windows.Forms.GroupBox();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.label34 = new System.Windows.Forms.Label();
            this.labelPrivateBytes = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.labelAvailableMB = new System.Windows.Forms.Label();
            this.labelProcessorTime = new System.Windows.Forms.Label();
            this.buttonClearImportLog = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.listBoxFileImportHistory = new System.Windows.Forms.ListBox();
            this.numericUdChunkSize = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.checkBoxProgressBar = new System.Windows.Forms.CheckBox();
            this.progressBarImport = new System.Windows.Forms.ProgressBar();
            this.checkBoxAsyncImport = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.uploadFormatComboBox = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.addFeedbackTextBox = new System.Windows.Forms.TextBox();
            this.addTabUploadButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.addTabFileTextBox = new System.Windows.Forms.TextBox();
            this.replaceCheckBox = new System.Windows.Forms.CheckBox();
            this.addTabBrowseButton = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.addTabContextBox = new System.Windows.Forms.ComboBox();
            this.removeTab = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.removeTabClearButton = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.removeTabClearContextBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.objectMatchBox = new System.Windows.Forms.TextBox();
            this.predicateMatchBox = new System.Windows.Forms.TextBox();
            this.subjectMatchBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.removeTabRemoveContextBox = new System.Windows.Forms.ComboBox();
            this.repositoryCreationTab = new System.Windows.Forms.TabPage();
            this.removeRepGroupBox = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.repRemoveButton = new System.Windows.Forms.Button();
            this.repRemovalComboBox = new System.Windows.Forms.ComboBox();
            this.addRepGroupBox = new System.Windows.Forms.GroupBox();
            this.newRepCreateButton = new System.Windows.Forms.Button();
            this.jdbcSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.jdbcMaxTablesTextBox = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.jdbcUsernameTextBox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.jdbcConnPropTextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.jdbcDatabaseTextBox = new System.Windows.Forms.TextBox();
            this.jdbcPortTextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.jdbcDriverLabel = new System.Windows.Forms.Label();
            this.jdbcDriverTextBox = new System.Windows.Forms.TextBox();
            this.nativestoreGroupBox = new System.Windows.Forms.GroupBox();
            this.nativestoreIndexesTextBox = new System.Windows.Forms.TextBox();
            this.nativestoreIndexesLabel = new System.Windows.Forms.Label();
            this.memStoreSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableCustomStorage = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.buttonBrowseCustomStorage = new System.Windows.Forms.Button();
            this.textBoxCustomStorage = new System.Windows.Forms.TextBox();
            this.checkBoxSwiftOWLIMoptimized = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.comboBoxRuleSet = new System.Windows.Forms.ComboBox();
            this.syncLabel = new System.Windows.Forms.Label();
            this.memstoreSyncTextBox = new System.Windows.Forms.TextBox();
            this.memstorePersistCheckBox = new System.Windows.Forms.CheckBox();
            this.repTypeLabel = new System.Windows.Forms.Label();
            this.newTitleLabel = new System.Windows.Forms.Label();
            this.newIdLabel = new System.Windows.Forms.Label();
            this.newRepTypeComboBox = new System.Windows.Forms.ComboBox();
            this.newTitleTextBox = new System.Windows.Forms.TextBox();
            this.newIdTextBox = new System.Windows.Forms.TextBox();
            this.communityTab = new System.Windows.Forms.TabPage();
            this.buttonRssChannelRefresh = new System.Windows.Forms.Button();
            this.buttonPostComment = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.labelRssStatus = new System.Windows.Forms.Label();
            this.dataGridViewRss = new System.Windows.Forms.DataGridView();
            this.sesameClientToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainWindowStatusStrip = new System.Windows.Forms.StatusStrip();
            this.connectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainWindowMenuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelTopWarning = new System.Windows.Forms.Label();
            this.mainWindowTabControl.SuspendLayout();
            this.connectionsTab.SuspendLayout();
            this.localGroupBox.SuspendLayout();
            this.groupBoxLocalDiskRepo.SuspendLayout();
            this.groupBoxLocalRepoManager.SuspendLayout();
            this.remoteGroupBox.SuspendLayout();
            this.groupBoxVirtuosoAccessTypes.SuspendLayout();
            this.groupBoxAGOptions.SuspendLayout();
            this.credentialsGroupBox.SuspendLayout();
            this.namespacesTab.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.namespacesGridView)).BeginInit();
            this.selectQueryTab.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelAddins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.queryResultGridView)).BeginInit();
            this.constructQueryTab.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.exploreTab.SuspendLayout();
            this.explorerSelectionBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.exportTab.SuspendLayout();
            this.addTab.SuspendLayout();
            this.groupPC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUdChunkSize)).BeginInit();
            this.removeTab.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.repositoryCreationTab.SuspendLayout();
            this.removeRepGroupBox.SuspendLayout();
            this.addRepGroupBox.SuspendLayout();
            this.jdbcSettingsGroupBox.SuspendLayout();
            this.nativestoreGroupBox.SuspendLayout();
            this.memStoreSettingsGroupBox.SuspendLayout();
            this.communityTab.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRss)).BeginInit();
            this.mainWindowStatusStrip.SuspendLayout();
            this.mainWindowMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainWindowTabControl
            // 
            this.mainWindowTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainWindowTabControl.Controls.Add(this.connectionsTab);
            this.mainWindowTabControl.Controls.Add(this.namespacesTab);
            this.mainWindowTabControl.Controls.Add(this.selectQueryTab);
            this.mainWindowTabControl.Controls.Add(this.constructQueryTab);
            this.mainWindowTabControl.Controls.Add(this.exploreTab);
            this.mainWindowTabControl.Controls.Add(this.exportTab);
            this.mainWindowTabControl.Controls.Add(this.addTab);
            this.mainWindowTabControl.Controls.Add(this.removeTab);
            this.mainWindowTabControl.Controls.Add(this.repositoryCreationTab);
            this.mainWindowTabControl.Controls.Add(this.communityTab);
            this.mainWindowTabControl.Location = new System.Drawing.Point(0, 27);
            this.mainWindowTabControl.Name = "mainWindowTabControl";
            this.mainWindowTabControl.SelectedIndex = 0;
            this.mainWindowTabControl.Size = new System.Drawing.Size(856, 605);
            this.mainWindowTabControl.TabIndex = 0;
            this.mainWindowTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.mainWindowTabControl_Selected);
            // 
            // connectionsTab
            // 
            this.connectionsTab.BackColor = System.Drawing.Color.Transparent;
            this.connectionsTab.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.connectionsTab.Controls.Add(this.localGroupBox);
            this.connectionsTab.Controls.Add(this.localRepositoryRadioButton);
            this.connectionsTab.Controls.Add(this.remoteConnectionRadioButton);
            this.connectionsTab.Controls.Add(this.remoteGroupBox);
            this.connectionsTab.Location = new System.Drawing.Point(4, 22);
            this.connectionsTab.Name = "connectionsTab";
            this.connectionsTab.Padding = new System.Windows.Forms.Padding(3);
            this.connectionsTab.Size = new System.Drawing.Size(848, 579);
            this.connectionsTab.TabIndex = 0;
            this.connectionsTab.Text = "Connection";
            this.sesameClientToolTip.SetToolTip(this.connectionsTab, "Connect to a Sesame repository here");
            this.connectionsTab.UseVisualStyleBackColor = true;
            // 
            // localGroupBox
            // 
            this.localGroupBox.Controls.Add(this.groupBoxLocalDiskRepo);
            this.localGroupBox.Controls.Add(this.groupBoxLocalRepoManager);
            this.localGroupBox.Controls.Add(this.rbuttonFromDisk);
            this.localGroupBox.Controls.Add(this.rbuttonLocalFromRepManager);
            this.localGroupBox.Controls.Add(this.localDisconnectButton);
            this.localGroupBox.Controls.Add(this.localConnectButton);
            this.localGroupBox.Enabled = false;
            this.localGroupBox.Location = new System.Drawing.Point(33, 311);
            this.localGroupBox.Name = "localGroupBox";
            this.localGroupBox.Size = new System.Drawing.Size(633, 241);
            this.localGroupBox.TabIndex = 3;
            this.localGroupBox.TabStop = false;
            this.localGroupBox.Text = "Select Local Repository";
            // 
            // groupBoxLocalDiskRepo
            // 
            this.groupBoxLocalDiskRepo.Controls.Add(this.textBoxDiskRepository);
            this.groupBoxLocalDiskRepo.Controls.Add(this.buttonBrowseRepositoryFromDisk);
            this.groupBoxLocalDiskRepo.Enabled = false;
            this.groupBoxLocalDiskRepo.Location = new System.Drawing.Point(48, 148);
            this.groupBoxLocalDiskRepo.Name = "groupBoxLocalDiskRepo";
            this.groupBoxLocalDiskRepo.Size = new System.Drawing.Size(427, 57);
            this.groupBoxLocalDiskRepo.TabIndex = 26;
            this.groupBoxLocalDiskRepo.TabStop = false;
            this.groupBoxLocalDiskRepo.Text = "native repository location";
            // 
            // textBoxDiskRepository
            // 
            this.textBoxDiskRepository.Location = new System.Drawing.Point(9, 19);
            this.textBoxDiskRepository.Name = "textBoxDiskRepository";
            this.textBoxDiskRepository.Size = new System.Drawing.Size(315, 20);
            this.textBoxDiskRepository.TabIndex = 20;
            // 
            // buttonBrowseRepositoryFromDisk
            // 
            this.buttonBrowseRepositoryFromDisk.Location = new System.Drawing.Point(335, 19);
            this.buttonBrowseRepositoryFromDisk.Name = "buttonBrowseRepositoryFromDisk";
            this.buttonBrowseRepositoryFromDisk.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseRepositoryFromDisk.TabIndex = 22;
            this.buttonBrowseRepositoryFromDisk.Text = "Browse";
            this.buttonBrowseRepositoryFromDisk.UseVisualStyleBackColor = true;
            this.buttonBrowseRepositoryFromDisk.Click += new System.EventHandler(this.buttonBrowseRepositoryFromDisk_Click);
            // 
            // groupBoxLocalRepoManager
            // 
            this.groupBoxLocalRepoManager.Controls.Add(this.localRepComboBox);
            this.groupBoxLocalRepoManager.Location = new System.Drawing.Point(48, 57);
            this.groupBoxLocalRepoManager.Name = "groupBoxLocalRepoManager";
            this.groupBoxLocalRepoManager.Size = new System.Drawing.Size(427, 62);
            this.groupBoxLocalRepoManager.TabIndex = 25;
            this.groupBoxLocalRepoManager.TabStop = false;
            this.groupBoxLocalRepoManager.Text = "List of available repositories";
            // 
            // localRepComboBox
            // 
            this.localRepComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.localRepComboBox.FormattingEnabled = true;
            this.localRepComboBox.Location = new System.Drawing.Point(9, 19);
            this.localRepComboBox.Name = "localRepComboBox";
            this.localRepComboBox.Size = new System.Drawing.Size(401, 21);
            this.localRepComboBox.TabIndex = 0;
            this.sesameClientToolTip.SetToolTip(this.localRepComboBox, "You can add or remove local repositories in the \r\n\'Add/Remove Repository\' tab.\r\n");
            // 
            // rbuttonFromDisk
            // 
            this.rbuttonFromDisk.AutoSize = true;
            this.rbuttonFromDisk.Location = new System.Drawing.Point(13, 125);
            this.rbuttonFromDisk.Name = "rbuttonFromDisk";
            this.rbuttonFromDisk.Size = new System.Drawing.Size(93, 17);
            this.rbuttonFromDisk.TabIndex = 24;
            this.rbuttonFromDisk.Text = "from filesystem";
            this.rbuttonFromDisk.UseVisualStyleBackColor = true;
            this.rbuttonFromDisk.CheckedChanged += new System.EventHandler(this.rbuttonFromDisk_CheckedChanged);
            // 
            // rbuttonLocalFromRepManager
            // 
            this.rbuttonLocalFromRepManager.AutoSize = true;
            this.rbuttonLocalFromRepManager.Checked = true;
            this.rbuttonLocalFromRepManager.Location = new System.Drawing.Point(13, 34);
            this.rbuttonLocalFromRepManager.Name = "rbuttonLocalFromRepManager";
            this.rbuttonLocalFromRepManager.Size = new System.Drawing.Size(137, 17);
            this.rbuttonLocalFromRepManager.TabIndex = 23;
            this.rbuttonLocalFromRepManager.TabStop = true;
            this.rbuttonLocalFromRepManager.Text = "from repository manager";
            this.rbuttonLocalFromRepManager.UseVisualStyleBackColor = true;
            this.rbuttonLocalFromRepManager.CheckedChanged += new System.EventHandler(this.rbuttonLocalFromRepManager_CheckedChanged);
            // 
            // localDisconnectButton
            // 
            this.localDisconnectButton.Enabled = false;
            this.localDisconnectButton.Location = new System.Drawing.Point(496, 148);
            this.localDisconnectButton.Name = "localDisconnectButton";
            this.localDisconnectButton.Size = new System.Drawing.Size(116, 21);
            this.localDisconnectButton.TabIndex = 19;
            this.localDisconnectButton.Text = "close";
            this.sesameClientToolTip.SetToolTip(this.localDisconnectButton, "disconnect from the current repository");
            this.localDisconnectButton.UseVisualStyleBackColor = true;
            this.localDisconnectButton.Click += new System.EventHandler(this.localDisconnectButton_Click);
            // 
            // localConnectButton
            // 
            this.localConnectButton.Location = new System.Drawing.Point(497, 98);
            this.localConnectButton.Name = "localConnectButton";
            this.localConnectButton.Size = new System.Drawing.Size(116, 21);
            this.localConnectButton.TabIndex = 6;
            this.localConnectButton.Text = "open";
            this.localConnectButton.UseVisualStyleBackColor = true;
            this.localConnectButton.Click += new System.EventHandler(this.localConnectButton_Click);
            // 
            // localRepositoryRadioButton
            // 
            this.localRepositoryRadioButton.AutoSize = true;
            this.localRepositoryRadioButton.Location = new System.Drawing.Point(32, 285);
            this.localRepositoryRadioButton.Name = "localRepositoryRadioButton";
            this.localRepositoryRadioButton.Size = new System.Drawing.Size(126, 17);
            this.localRepositoryRadioButton.TabIndex = 2;
            this.localRepositoryRadioButton.Text = "Use Local Repository";
            this.localRepositoryRadioButton.UseVisualStyleBackColor = true;
            this.localRepositoryRadioButton.CheckedChanged += new System.EventHandler(this.localRepositoryRadioButton_CheckedChanged);
            // 
            // remoteConnectionRadioButton
            // 
            this.remoteConnectionRadioButton.AutoSize = true;
            this.remoteConnectionRadioButton.Checked = true;
            this.remoteConnectionRadioButton.Location = new System.Drawing.Point(32, 35);
            this.remoteConnectionRadioButton.Name = "remoteConnectionRadioButton";
            this.remoteConnectionRadioButton.Size = new System.Drawing.Size(151, 17);
            this.remoteConnectionRadioButton.TabIndex = 1;
            this.remoteConnectionRadioButton.TabStop = true;
            this.remoteConnectionRadioButton.Text = "Connect to Remote Server";
            this.remoteConnectionRadioButton.UseVisualStyleBackColor = true;
            this.remoteConnectionRadioButton.CheckedChanged += new System.EventHandler(this.remoteConnectionRadioButton_CheckedChanged);
            // 
            // remoteGroupBox
            // 
            this.remoteGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.remoteGroupBox.Controls.Add(this.groupBoxVirtuosoAccessTypes);
            this.remoteGroupBox.Controls.Add(this.groupBoxAGOptions);
            this.remoteGroupBox.Controls.Add(this.radioButtonAllegroGraph);
            this.remoteGroupBox.Controls.Add(this.radioButtonVirtuosoSesame);
            this.remoteGroupBox.Controls.Add(this.label25);
            this.remoteGroupBox.Controls.Add(this.radioButtonSPARQLendpoint);
            this.remoteGroupBox.Controls.Add(this.radioButtonSesame);
            this.remoteGroupBox.Controls.Add(this.serverURLBox);
            this.remoteGroupBox.Controls.Add(this.credentialsGroupBox);
            this.remoteGroupBox.Controls.Add(this.credentialsCheckbox);
            this.remoteGroupBox.Controls.Add(this.disconnectButton);
            this.remoteGroupBox.Controls.Add(this.connectButton);
            this.remoteGroupBox.Controls.Add(this.serverURLButton);
            this.remoteGroupBox.Controls.Add(this.label2);
            this.remoteGroupBox.Controls.Add(this.repositoryComboBox);
            this.remoteGroupBox.Controls.Add(this.fetchContextsCheckBox);
            this.remoteGroupBox.Controls.Add(this.label1);
            this.remoteGroupBox.Location = new System.Drawing.Point(32, 58);
            this.remoteGroupBox.Name = "remoteGroupBox";
            this.remoteGroupBox.Size = new System.Drawing.Size(634, 221);
            this.remoteGroupBox.TabIndex = 0;
            this.remoteGroupBox.TabStop = false;
            this.remoteGroupBox.Text = "Select Server and Repository";
            this.remoteGroupBox.Enter += new System.EventHandler(this.remoteGroupBox_Enter);
            // 
            // groupBoxVirtuosoAccessTypes
            // 
            this.groupBoxVirtuosoAccessTypes.Controls.Add(this.textBoxVirtuosoServerPort);
            this.groupBoxVirtuosoAccessTypes.Controls.Add(this.label36);
            this.groupBoxVirtuosoAccessTypes.Controls.Add(this.label33);
            this.groupBoxVirtuosoAccessTypes.Controls.Add(this.comboBoxVirtuosoAccessTypes);
            this.groupBoxVirtuosoAccessTypes.Location = new System.Drawing.Point(310, 87);
            this.groupBoxVirtuosoAccessTypes.Name = "groupBoxVirtuosoAccessTypes";
            this.groupBoxVirtuosoAccessTypes.Size = new System.Drawing.Size(155, 67);
            this.groupBoxVirtuosoAccessTypes.TabIndex = 22;
            this.groupBoxVirtuosoAccessTypes.TabStop = false;
            this.groupBoxVirtuosoAccessTypes.Text = "Virtuoso options";
            this.groupBoxVirtuosoAccessTypes.Visible = false;
            // 
            // textBoxVirtuosoServerPort
            // 
            this.textBoxVirtuosoServerPort.Location = new System.Drawing.Point(83, 41);
            this.textBoxVirtuosoServerPort.Name = "textBoxVirtuosoServerPort";
            this.textBoxVirtuosoServerPort.Size = new System.Drawing.Size(66, 20);
            this.textBoxVirtuosoServerPort.TabIndex = 5;
            this.textBoxVirtuosoServerPort.Text = "1111";
            this.textBoxVirtuosoServerPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(18, 44);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(62, 13);
            this.label36.TabIndex = 4;
            this.label36.Text = "Server port:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(12, 18);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(68, 13);
            this.label33.TabIndex = 3;
            this.label33.Text = "Access type:";
            // 
            // comboBoxVirtuosoAccessTypes
            // 
            this.comboBoxVirtuosoAccessTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVirtuosoAccessTypes.FormattingEnabled = true;
            this.comboBoxVirtuosoAccessTypes.Items.AddRange(new object[] {
            "Existing",
            "Memory"});
            this.comboBoxVirtuosoAccessTypes.Location = new System.Drawing.Point(83, 15);
            this.comboBoxVirtuosoAccessTypes.Name = "comboBoxVirtuosoAccessTypes";
            this.comboBoxVirtuosoAccessTypes.Size = new System.Drawing.Size(66, 21);
            this.comboBoxVirtuosoAccessTypes.TabIndex = 2;
            this.comboBoxVirtuosoAccessTypes.SelectedIndexChanged += new System.EventHandler(this.comboBoxVirtuosoAccessTypes_SelectedIndexChanged);
            // 
            // groupBoxAGOptions
            // 
            this.groupBoxAGOptions.Controls.Add(this.textBoxAGport);
            this.groupBoxAGOptions.Controls.Add(this.label37);
            this.groupBoxAGOptions.Controls.Add(this.label26);
            this.groupBoxAGOptions.Controls.Add(this.comboBoxAGAccessType);
            this.groupBoxAGOptions.Location = new System.Drawing.Point(471, 87);
            this.groupBoxAGOptions.Name = "groupBoxAGOptions";
            this.groupBoxAGOptions.Size = new System.Drawing.Size(148, 67);
            this.groupBoxAGOptions.TabIndex = 21;
            this.groupBoxAGOptions.TabStop = false;
            this.groupBoxAGOptions.Text = "AllegroGraph options";
            this.groupBoxAGOptions.Visible = false;
            // 
            // textBoxAGport
            // 
            this.textBoxAGport.Location = new System.Drawing.Point(77, 38);
            this.textBoxAGport.Name = "textBoxAGport";
            this.textBoxAGport.Size = new System.Drawing.Size(66, 20);
            this.textBoxAGport.TabIndex = 7;
            this.textBoxAGport.Text = "4567";
            this.textBoxAGport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(12, 41);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(62, 13);
            this.label37.TabIndex = 6;
            this.label37.Text = "Server port:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 16);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(68, 13);
            this.label26.TabIndex = 1;
            this.label26.Text = "Access type:";
            // 
            // comboBoxAGAccessType
            // 
            this.comboBoxAGAccessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAGAccessType.FormattingEnabled = true;
            this.comboBoxAGAccessType.Items.AddRange(new object[] {
            "Access",
            "Renew",
            "Create",
            "Replace"});
            this.comboBoxAGAccessType.Location = new System.Drawing.Point(76, 14);
            this.comboBoxAGAccessType.Name = "comboBoxAGAccessType";
            this.comboBoxAGAccessType.Size = new System.Drawing.Size(66, 21);
            this.comboBoxAGAccessType.TabIndex = 0;
            // 
            // radioButtonAllegroGraph
            // 
            this.radioButtonAllegroGraph.AutoSize = true;
            this.radioButtonAllegroGraph.Location = new System.Drawing.Point(471, 50);
            this.radioButtonAllegroGraph.Name = "radioButtonAllegroGraph";
            this.radioButtonAllegroGraph.Size = new System.Drawing.Size(86, 17);
            this.radioButtonAllegroGraph.TabIndex = 20;
            this.radioButtonAllegroGraph.TabStop = true;
            this.radioButtonAllegroGraph.Text = "AllegroGraph";
            this.radioButtonAllegroGraph.UseVisualStyleBackColor = true;
            this.radioButtonAllegroGraph.CheckedChanged += new System.EventHandler(this.radioButtonAllegroGraph_CheckedChanged);
            // 
            // radioButtonVirtuosoSesame
            // 
            this.radioButtonVirtuosoSesame.AutoSize = true;
            this.radioButtonVirtuosoSesame.Location = new System.Drawing.Point(310, 49);
            this.radioButtonVirtuosoSesame.Name = "radioButtonVirtuosoSesame";
            this.radioButtonVirtuosoSesame.Size = new System.Drawing.Size(63, 17);
            this.radioButtonVirtuosoSesame.TabIndex = 19;
            this.radioButtonVirtuosoSesame.TabStop = true;
            this.radioButtonVirtuosoSesame.Text = "Virtuoso";
            this.radioButtonVirtuosoSesame.UseVisualStyleBackColor = true;
            this.radioButtonVirtuosoSesame.CheckedChanged += new System.EventHandler(this.radioButtonVirtuosoSesame_CheckedChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(77, 49);
            this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(27, 13);
            this.label25.TabIndex = 18;
            this.label25.Text = "type";
            // 
            // radioButtonSPARQLendpoint
            // 
            this.radioButtonSPARQLendpoint.AutoSize = true;
            this.radioButtonSPARQLendpoint.Location = new System.Drawing.Point(192, 48);
            this.radioButtonSPARQLendpoint.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonSPARQLendpoint.Name = "radioButtonSPARQLendpoint";
            this.radioButtonSPARQLendpoint.Size = new System.Drawing.Size(112, 17);
            this.radioButtonSPARQLendpoint.TabIndex = 17;
            this.radioButtonSPARQLendpoint.Text = "SPARQL endpoint";
            this.radioButtonSPARQLendpoint.UseVisualStyleBackColor = true;
            this.radioButtonSPARQLendpoint.CheckedChanged += new System.EventHandler(this.radioButtonSPARQLendpoint_CheckedChanged);
            // 
            // radioButtonSesame
            // 
            this.radioButtonSesame.AutoSize = true;
            this.radioButtonSesame.Checked = true;
            this.radioButtonSesame.Location = new System.Drawing.Point(112, 48);
            this.radioButtonSesame.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonSesame.Name = "radioButtonSesame";
            this.radioButtonSesame.Size = new System.Drawing.Size(63, 17);
            this.radioButtonSesame.TabIndex = 16;
            this.radioButtonSesame.TabStop = true;
            this.radioButtonSesame.Text = "Sesame";
            this.radioButtonSesame.UseVisualStyleBackColor = true;
            this.radioButtonSesame.CheckedChanged += new System.EventHandler(this.radioButtonSesame_CheckedChanged);
            // 
            // serverURLBox
            // 
            this.serverURLBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.serverURLBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.serverURLBox.FormattingEnabled = true;
            this.serverURLBox.Location = new System.Drawing.Point(112, 23);
            this.serverURLBox.Margin = new System.Windows.Forms.Padding(2);
            this.serverURLBox.Name = "serverURLBox";
            this.serverURLBox.Size = new System.Drawing.Size(375, 21);
            this.serverURLBox.TabIndex = 15;
            this.serverURLBox.SelectedIndexChanged += new System.EventHandler(this.serverURLBox_SelectedIndexChanged);
            // 
            // credentialsGroupBox
            // 
            this.credentialsGroupBox.Controls.Add(this.passwordLabel);
            this.credentialsGroupBox.Controls.Add(this.passwordTextBox);
            this.credentialsGroupBox.Controls.Add(this.usernameLabel);
            this.credentialsGroupBox.Controls.Add(this.usernameTextBox);
            this.credentialsGroupBox.Location = new System.Drawing.Point(113, 87);
            this.credentialsGroupBox.Name = "credentialsGroupBox";
            this.credentialsGroupBox.Size = new System.Drawing.Size(191, 67);
            this.credentialsGroupBox.TabIndex = 13;
            this.credentialsGroupBox.TabStop = false;
            this.credentialsGroupBox.Text = "Credentials";
            this.credentialsGroupBox.Visible = false;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(18, 44);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(52, 13);
            this.passwordLabel.TabIndex = 12;
            this.passwordLabel.Text = "password";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(73, 41);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(100, 20);
            this.passwordTextBox.TabIndex = 10;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(17, 18);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(53, 13);
            this.usernameLabel.TabIndex = 11;
            this.usernameLabel.Text = "username";
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.Location = new System.Drawing.Point(73, 15);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(100, 20);
            this.usernameTextBox.TabIndex = 9;
            // 
            // credentialsCheckbox
            // 
            this.credentialsCheckbox.AutoSize = true;
            this.credentialsCheckbox.Location = new System.Drawing.Point(113, 66);
            this.credentialsCheckbox.Name = "credentialsCheckbox";
            this.credentialsCheckbox.Size = new System.Drawing.Size(89, 17);
            this.credentialsCheckbox.TabIndex = 8;
            this.credentialsCheckbox.Text = "login required";
            this.credentialsCheckbox.UseVisualStyleBackColor = true;
            this.credentialsCheckbox.CheckedChanged += new System.EventHandler(this.credentialsCheckbox_CheckedChanged);
            // 
            // disconnectButton
            // 
            this.disconnectButton.Enabled = false;
            this.disconnectButton.Location = new System.Drawing.Point(503, 190);
            this.disconnectButton.Name = "disconnectButton";
            this.disconnectButton.Size = new System.Drawing.Size(116, 21);
            this.disconnectButton.TabIndex = 6;
            this.disconnectButton.Text = "close";
            this.sesameClientToolTip.SetToolTip(this.disconnectButton, "disconnect from the current repository");
            this.disconnectButton.UseVisualStyleBackColor = true;
            this.disconnectButton.Click += new System.EventHandler(this.disconnectButton_Click);
            // 
            // connectButton
            // 
            this.connectButton.Enabled = false;
            this.connectButton.Location = new System.Drawing.Point(503, 163);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(116, 21);
            this.connectButton.TabIndex = 5;
            this.connectButton.Text = "open";
            this.sesameClientToolTip.SetToolTip(this.connectButton, "open a connection to the selected repository to work on");
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // serverURLButton
            // 
            this.serverURLButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.serverURLButton.Location = new System.Drawing.Point(503, 21);
            this.serverURLButton.Name = "serverURLButton";
            this.serverURLButton.Size = new System.Drawing.Size(116, 22);
            this.serverURLButton.TabIndex = 4;
            this.serverURLButton.Text = "connect";
            this.sesameClientToolTip.SetToolTip(this.serverURLButton, "Click to retrieve a list of repository titles from \r\nthe selected Sesame server " +
                    "or SPARQL endpoint.\r\n");
            this.serverURLButton.UseVisualStyleBackColor = true;
            this.serverURLButton.Click += new System.EventHandler(this.serverURLOKButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(55, 167);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "repository";
            // 
            // repositoryComboBox
            // 
            this.repositoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.repositoryComboBox.Enabled = false;
            this.repositoryComboBox.FormattingEnabled = true;
            this.repositoryComboBox.Location = new System.Drawing.Point(113, 164);
            this.repositoryComboBox.Name = "repositoryComboBox";
            this.repositoryComboBox.Size = new System.Drawing.Size(375, 21);
            this.repositoryComboBox.TabIndex = 2;
            this.repositoryComboBox.SelectedIndexChanged += new System.EventHandler(this.repositoryComboBox_SelectedIndexChanged);
            // 
            // fetchContextsCheckBox
            // 
            this.fetchContextsCheckBox.Checked = true;
            this.fetchContextsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fetchContextsCheckBox.Location = new System.Drawing.Point(113, 188);
            this.fetchContextsCheckBox.Name = "fetchContextsCheckBox";
            this.fetchContextsCheckBox.Size = new System.Drawing.Size(212, 20);
            this.fetchContextsCheckBox.TabIndex = 2;
            this.fetchContextsCheckBox.Text = "Fetch context information on load";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "server URL";
            // 
            // namespacesTab
            // 
            this.namespacesTab.Controls.Add(this.groupBox2);
            this.namespacesTab.Location = new System.Drawing.Point(4, 22);
            this.namespacesTab.Name = "namespacesTab";
            this.namespacesTab.Size = new System.Drawing.Size(848, 579);
            this.namespacesTab.TabIndex = 4;
            this.namespacesTab.Text = "Namespaces";
            this.sesameClientToolTip.SetToolTip(this.namespacesTab, "View known namespace declarations and add your own (for local use)");
            this.namespacesTab.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.namespaceButtonLabel);
            this.groupBox2.Controls.Add(this.foafButton);
            this.groupBox2.Controls.Add(this.xsdButton);
            this.groupBox2.Controls.Add(this.owlButton);
            this.groupBox2.Controls.Add(this.dcButton);
            this.groupBox2.Controls.Add(this.rdfsButton);
            this.groupBox2.Controls.Add(this.rdfButton);
            this.groupBox2.Controls.Add(this.skosButton);
            this.groupBox2.Controls.Add(this.namespacesGridView);
            this.groupBox2.Location = new System.Drawing.Point(15, 24);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(765, 476);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Namespaces defined in the Repository";
            // 
            // namespaceButtonLabel
            // 
            this.namespaceButtonLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.namespaceButtonLabel.AutoSize = true;
            this.namespaceButtonLabel.Location = new System.Drawing.Point(6, 431);
            this.namespaceButtonLabel.Name = "namespaceButtonLabel";
            this.namespaceButtonLabel.Size = new System.Drawing.Size(324, 13);
            this.namespaceButtonLabel.TabIndex = 9;
            this.namespaceButtonLabel.Text = "Add a namespace declaration for one of the following vocabularies:";
            // 
            // foafButton
            // 
            this.foafButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.foafButton.Enabled = false;
            this.foafButton.Location = new System.Drawing.Point(492, 447);
            this.foafButton.Name = "foafButton";
            this.foafButton.Size = new System.Drawing.Size(75, 23);
            this.foafButton.TabIndex = 8;
            this.foafButton.Text = "FOAF";
            this.foafButton.UseVisualStyleBackColor = true;
            this.foafButton.Click += new System.EventHandler(this.foafButton_Click);
            // 
            // xsdButton
            // 
            this.xsdButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.xsdButton.Enabled = false;
            this.xsdButton.Location = new System.Drawing.Point(411, 447);
            this.xsdButton.Name = "xsdButton";
            this.xsdButton.Size = new System.Drawing.Size(75, 23);
            this.xsdButton.TabIndex = 7;
            this.xsdButton.Text = "XSD";
            this.xsdButton.UseVisualStyleBackColor = true;
            this.xsdButton.Click += new System.EventHandler(this.xsdButton_Click);
            // 
            // owlButton
            // 
            this.owlButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.owlButton.Enabled = false;
            this.owlButton.Location = new System.Drawing.Point(330, 447);
            this.owlButton.Name = "owlButton";
            this.owlButton.Size = new System.Drawing.Size(75, 23);
            this.owlButton.TabIndex = 6;
            this.owlButton.Text = "OWL";
            this.owlButton.UseVisualStyleBackColor = true;
            this.owlButton.Click += new System.EventHandler(this.owlButton_Click);
            // 
            // dcButton
            // 
            this.dcButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dcButton.Enabled = false;
            this.dcButton.Location = new System.Drawing.Point(249, 447);
            this.dcButton.Name = "dcButton";
            this.dcButton.Size = new System.Drawing.Size(75, 23);
            this.dcButton.TabIndex = 5;
            this.dcButton.Text = "DC";
            this.dcButton.UseVisualStyleBackColor = true;
            this.dcButton.Click += new System.EventHandler(this.dcButton_Click);
            // 
            // rdfsButton
            // 
            this.rdfsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdfsButton.Enabled = false;
            this.rdfsButton.Location = new System.Drawing.Point(87, 447);
            this.rdfsButton.Name = "rdfsButton";
            this.rdfsButton.Size = new System.Drawing.Size(75, 23);
            this.rdfsButton.TabIndex = 4;
            this.rdfsButton.Text = "RDFS";
            this.rdfsButton.UseVisualStyleBackColor = true;
            this.rdfsButton.Click += new System.EventHandler(this.rdfsButton_Click);
            // 
            // rdfButton
            // 
            this.rdfButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdfButton.Enabled = false;
            this.rdfButton.Location = new System.Drawing.Point(6, 447);
            this.rdfButton.Name = "rdfButton";
            this.rdfButton.Size = new System.Drawing.Size(75, 23);
            this.rdfButton.TabIndex = 3;
            this.rdfButton.Text = "RDF";
            this.rdfButton.UseVisualStyleBackColor = true;
            this.rdfButton.Click += new System.EventHandler(this.rdfButton_Click);
            // 
            // skosButton
            // 
            this.skosButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.skosButton.Enabled = false;
            this.skosButton.Location = new System.Drawing.Point(168, 447);
            this.skosButton.Name = "skosButton";
            this.skosButton.Size = new System.Drawing.Size(75, 23);
            this.skosButton.TabIndex = 2;
            this.skosButton.Text = "SKOS";
            this.skosButton.UseVisualStyleBackColor = true;
            this.skosButton.Click += new System.EventHandler(this.skosButton_Click);
            // 
            // namespacesGridView
            // 
            this.namespacesGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.namespacesGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.namespacesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.namespacesGridView.Enabled = false;
            this.namespacesGridView.Location = new System.Drawing.Point(6, 19);
            this.namespacesGridView.Name = "namespacesGridView";
            this.namespacesGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.namespacesGridView.RowTemplate.Height = 24;
            this.namespacesGridView.Size = new System.Drawing.Size(753, 393);
            this.namespacesGridView.TabIndex = 1;
            // 
            // selectQueryTab
            // 
            this.selectQueryTab.Controls.Add(this.buttonAddMySelectQuery);
            this.selectQueryTab.Controls.Add(this.buttonOpenQueryBookSelect);
            this.selectQueryTab.Controls.Add(this.selectQueryResultLabel);
            this.selectQueryTab.Controls.Add(this.buttonGenerateNS);
            this.selectQueryTab.Controls.Add(this.clearTableResultButton);
            this.selectQueryTab.Controls.Add(this.cboxNSAllRetrieved);
            this.selectQueryTab.Controls.Add(this.cboxNSUserSupplied);
            this.selectQueryTab.Controls.Add(this.label24);
            this.selectQueryTab.Controls.Add(this.splitContainer1);
            this.selectQueryTab.Location = new System.Drawing.Point(4, 22);
            this.selectQueryTab.Name = "selectQueryTab";
            this.selectQueryTab.Padding = new System.Windows.Forms.Padding(3);
            this.selectQueryTab.Size = new System.Drawing.Size(848, 579);
            this.selectQueryTab.TabIndex = 1;
            this.selectQueryTab.Text = "SPARQL EVALUATE";
            this.selectQueryTab.UseVisualStyleBackColor = true;
            // 
            // buttonAddMySelectQuery
            // 
            this.buttonAddMySelectQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddMySelectQuery.Location = new System.Drawing.Point(518, 3);
            this.buttonAddMySelectQuery.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAddMySelectQuery.Name = "buttonAddMySelectQuery";
            this.buttonAddMySelectQuery.Size = new System.Drawing.Size(155, 24);
            this.buttonAddMySelectQuery.TabIndex = 8;
            this.buttonAddMySelectQuery.Text = "Add query to My Query Book";
            this.buttonAddMySelectQuery.UseVisualStyleBackColor = true;
            this.buttonAddMySelectQuery.Click += new System.EventHandler(this.buttonAddQuery_Click);
            // 
            // buttonOpenQueryBookSelect
            // 
            this.buttonOpenQueryBookSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenQueryBookSelect.Location = new System.Drawing.Point(678, 3);
            this.buttonOpenQueryBookSelect.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOpenQueryBookSelect.Name = "buttonOpenQueryBookSelect";
            this.buttonOpenQueryBookSelect.Size = new System.Drawing.Size(108, 24);
            this.buttonOpenQueryBookSelect.TabIndex = 7;
            this.buttonOpenQueryBookSelect.Text = "My Query Book ";
            this.buttonOpenQueryBookSelect.UseVisualStyleBackColor = true;
            this.buttonOpenQueryBookSelect.Click += new System.EventHandler(this.buttonOpenQueryBook_Click);
            // 
            // selectQueryResultLabel
            // 
            this.selectQueryResultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.selectQueryResultLabel.AutoSize = true;
            this.selectQueryResultLabel.Location = new System.Drawing.Point(86, 497);
            this.selectQueryResultLabel.Name = "selectQueryResultLabel";
            this.selectQueryResultLabel.Size = new System.Drawing.Size(0, 13);
            this.selectQueryResultLabel.TabIndex = 3;
            // 
            // buttonGenerateNS
            // 
            this.buttonGenerateNS.Location = new System.Drawing.Point(323, 3);
            this.buttonGenerateNS.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGenerateNS.Name = "buttonGenerateNS";
            this.buttonGenerateNS.Size = new System.Drawing.Size(152, 24);
            this.buttonGenerateNS.TabIndex = 6;
            this.buttonGenerateNS.Text = "Generate namespaces (F6)";
            this.buttonGenerateNS.UseVisualStyleBackColor = true;
            this.buttonGenerateNS.Click += new System.EventHandler(this.buttonGenerateNS_Click);
            // 
            // clearTableResultButton
            // 
            this.clearTableResultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearTableResultButton.Location = new System.Drawing.Point(3, 489);
            this.clearTableResultButton.Name = "clearTableResultButton";
            this.clearTableResultButton.Size = new System.Drawing.Size(75, 23);
            this.clearTableResultButton.TabIndex = 1;
            this.clearTableResultButton.Text = "clear";
            this.clearTableResultButton.UseVisualStyleBackColor = true;
            this.clearTableResultButton.Click += new System.EventHandler(this.clearTableResultButton_Click);
            // 
            // cboxNSAllRetrieved
            // 
            this.cboxNSAllRetrieved.AutoSize = true;
            this.cboxNSAllRetrieved.Location = new System.Drawing.Point(206, 7);
            this.cboxNSAllRetrieved.Margin = new System.Windows.Forms.Padding(2);
            this.cboxNSAllRetrieved.Name = "cboxNSAllRetrieved";
            this.cboxNSAllRetrieved.Size = new System.Drawing.Size(113, 17);
            this.cboxNSAllRetrieved.TabIndex = 5;
            this.cboxNSAllRetrieved.Text = "Repository defined";
            this.cboxNSAllRetrieved.UseVisualStyleBackColor = true;
            // 
            // cboxNSUserSupplied
            // 
            this.cboxNSUserSupplied.AutoSize = true;
            this.cboxNSUserSupplied.Checked = true;
            this.cboxNSUserSupplied.Location = new System.Drawing.Point(113, 7);
            this.cboxNSUserSupplied.Margin = new System.Windows.Forms.Padding(2);
            this.cboxNSUserSupplied.Name = "cboxNSUserSupplied";
            this.cboxNSUserSupplied.Size = new System.Drawing.Size(89, 17);
            this.cboxNSUserSupplied.TabIndex = 4;
            this.cboxNSUserSupplied.TabStop = true;
            this.cboxNSUserSupplied.Text = "User supplied";
            this.cboxNSUserSupplied.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 9);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(101, 13);
            this.label24.TabIndex = 3;
            this.label24.Text = "Namespaces mode:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(3, 32);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelAddins);
            this.splitContainer1.Panel1.Controls.Add(this.comboBoxPageCount);
            this.splitContainer1.Panel1.Controls.Add(this.label35);
            this.splitContainer1.Panel1.Controls.Add(this.queryResultFileFormatComboBox);
            this.splitContainer1.Panel1.Controls.Add(this.radioButtonOutputResultToFile);
            this.splitContainer1.Panel1.Controls.Add(this.radioButtonLoadResultInNewWindow);
            this.splitContainer1.Panel1.Controls.Add(this.radioButtonLoadResultInCurrentWindow);
            this.splitContainer1.Panel1.Controls.Add(this.clearSelectQueryButton);
            this.splitContainer1.Panel1.Controls.Add(this.evaluateSelectQueryButton);
            this.splitContainer1.Panel1.Controls.Add(this.selectQueryTextBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.queryResultGridView);
            this.splitContainer1.Size = new System.Drawing.Size(782, 451);
            this.splitContainer1.SplitterDistance = 273;
            this.splitContainer1.TabIndex = 2;
            // 
            // panelAddins
            // 
            this.panelAddins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelAddins.Controls.Add(this.buttonAddinDescription);
            this.panelAddins.Controls.Add(this.comboBoxEvaluate);
            this.panelAddins.Controls.Add(this.label38);
            this.panelAddins.Location = new System.Drawing.Point(246, 213);
            this.panelAddins.Name = "panelAddins";
            this.panelAddins.Size = new System.Drawing.Size(423, 26);
            this.panelAddins.TabIndex = 15;
            this.panelAddins.Visible = false;
            // 
            // buttonAddinDescription
            // 
            this.buttonAddinDescription.Location = new System.Drawing.Point(317, 1);
            this.buttonAddinDescription.Name = "buttonAddinDescription";
            this.buttonAddinDescription.Size = new System.Drawing.Size(103, 23);
            this.buttonAddinDescription.TabIndex = 15;
            this.buttonAddinDescription.Text = "Description";
            this.buttonAddinDescription.UseVisualStyleBackColor = true;
            this.buttonAddinDescription.Click += new System.EventHandler(this.buttonAddinDescription_Click);
            // 
            // comboBoxEvaluate
            // 
            this.comboBoxEvaluate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEvaluate.FormattingEnabled = true;
            this.comboBoxEvaluate.Location = new System.Drawing.Point(81, 2);
            this.comboBoxEvaluate.Name = "comboBoxEvaluate";
            this.comboBoxEvaluate.Size = new System.Drawing.Size(227, 21);
            this.comboBoxEvaluate.TabIndex = 13;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(16, 5);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(63, 13);
            this.label38.TabIndex = 14;
            this.label38.Text = "Input mode:";
            // 
            // comboBoxPageCount
            // 
            this.comboBoxPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxPageCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPageCount.FormattingEnabled = true;
            this.comboBoxPageCount.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40"});
            this.comboBoxPageCount.Location = new System.Drawing.Point(520, 241);
            this.comboBoxPageCount.Name = "comboBoxPageCount";
            this.comboBoxPageCount.Size = new System.Drawing.Size(37, 21);
            this.comboBoxPageCount.TabIndex = 11;
            this.sesameClientToolTip.SetToolTip(this.comboBoxPageCount, "Set the number of result statements per page.");
            this.comboBoxPageCount.Visible = false;
            // 
            // label35
            // 
            this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(256, 247);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(69, 13);
            this.label35.TabIndex = 10;
            this.label35.Text = "Result mode:";
            // 
            // queryResultFileFormatComboBox
            // 
            this.queryResultFileFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.queryResultFileFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.queryResultFileFormatComboBox.FormattingEnabled = true;
            this.queryResultFileFormatComboBox.Items.AddRange(new object[] {
            "CSV",
            "XML",
            "JSON"});
            this.queryResultFileFormatComboBox.Location = new System.Drawing.Point(675, 240);
            this.queryResultFileFormatComboBox.Name = "queryResultFileFormatComboBox";
            this.queryResultFileFormatComboBox.Size = new System.Drawing.Size(102, 21);
            this.queryResultFileFormatComboBox.TabIndex = 9;
            this.queryResultFileFormatComboBox.Visible = false;
            // 
            // radioButtonOutputResultToFile
            // 
            this.radioButtonOutputResultToFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonOutputResultToFile.AutoSize = true;
            this.radioButtonOutputResultToFile.Location = new System.Drawing.Point(563, 243);
            this.radioButtonOutputResultToFile.Name = "radioButtonOutputResultToFile";
            this.radioButtonOutputResultToFile.Size = new System.Drawing.Size(106, 17);
            this.radioButtonOutputResultToFile.TabIndex = 8;
            this.radioButtonOutputResultToFile.TabStop = true;
            this.radioButtonOutputResultToFile.Text = "Save result to file";
            this.radioButtonOutputResultToFile.UseVisualStyleBackColor = true;
            this.radioButtonOutputResultToFile.CheckedChanged += new System.EventHandler(this.radioButtonOutputResultToFile_CheckedChanged);
            // 
            // radioButtonLoadResultInNewWindow
            // 
            this.radioButtonLoadResultInNewWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonLoadResultInNewWindow.AutoSize = true;
            this.radioButtonLoadResultInNewWindow.Location = new System.Drawing.Point(431, 244);
            this.radioButtonLoadResultInNewWindow.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonLoadResultInNewWindow.Name = "radioButtonLoadResultInNewWindow";
            this.radioButtonLoadResultInNewWindow.Size = new System.Drawing.Size(84, 17);
            this.radioButtonLoadResultInNewWindow.TabIndex = 7;
            this.radioButtonLoadResultInNewWindow.Text = "new window";
            this.radioButtonLoadResultInNewWindow.UseVisualStyleBackColor = true;
            this.radioButtonLoadResultInNewWindow.CheckedChanged += new System.EventHandler(this.radioButtonLoadResultInNewWindow_CheckedChanged);
            // 
            // radioButtonLoadResultInCurrentWindow
            // 
            this.radioButtonLoadResultInCurrentWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonLoadResultInCurrentWindow.AutoSize = true;
            this.radioButtonLoadResultInCurrentWindow.Checked = true;
            this.radioButtonLoadResultInCurrentWindow.Location = new System.Drawing.Point(330, 244);
            this.radioButtonLoadResultInCurrentWindow.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonLoadResultInCurrentWindow.Name = "radioButtonLoadResultInCurrentWindow";
            this.radioButtonLoadResultInCurrentWindow.Size = new System.Drawing.Size(97, 17);
            this.radioButtonLoadResultInCurrentWindow.TabIndex = 6;
            this.radioButtonLoadResultInCurrentWindow.TabStop = true;
            this.radioButtonLoadResultInCurrentWindow.Text = "current window";
            this.radioButtonLoadResultInCurrentWindow.UseVisualStyleBackColor = true;
            // 
            // clearSelectQueryButton
            // 
            this.clearSelectQueryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearSelectQueryButton.Location = new System.Drawing.Point(155, 216);
            this.clearSelectQueryButton.Name = "clearSelectQueryButton";
            this.clearSelectQueryButton.Size = new System.Drawing.Size(69, 23);
            this.clearSelectQueryButton.TabIndex = 5;
            this.clearSelectQueryButton.Text = "clear";
            this.clearSelectQueryButton.UseVisualStyleBackColor = true;
            this.clearSelectQueryButton.Click += new System.EventHandler(this.clearSelectQueryButton_Click);
            // 
            // evaluateSelectQueryButton
            // 
            this.evaluateSelectQueryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.evaluateSelectQueryButton.Enabled = false;
            this.evaluateSelectQueryButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.evaluateSelectQueryButton.Location = new System.Drawing.Point(5, 216);
            this.evaluateSelectQueryButton.Name = "evaluateSelectQueryButton";
            this.evaluateSelectQueryButton.Size = new System.Drawing.Size(144, 23);
            this.evaluateSelectQueryButton.TabIndex = 4;
            this.evaluateSelectQueryButton.Text = "evaluate (F5)";
            this.evaluateSelectQueryButton.UseVisualStyleBackColor = true;
            this.evaluateSelectQueryButton.Click += new System.EventHandler(this.evaluateSelectQueryButton_Click);
            // 
            // selectQueryTextBox
            // 
            this.selectQueryTextBox.AcceptsTab = true;
            this.selectQueryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.selectQueryTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectQueryTextBox.Location = new System.Drawing.Point(5, 3);
            this.selectQueryTextBox.Multiline = true;
            this.selectQueryTextBox.Name = "selectQueryTextBox";
            this.selectQueryTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.selectQueryTextBox.Size = new System.Drawing.Size(774, 203);
            this.selectQueryTextBox.TabIndex = 0;
            // 
            // queryResultGridView
            // 
            this.queryResultGridView.AllowUserToAddRows = false;
            this.queryResultGridView.AllowUserToDeleteRows = false;
            this.queryResultGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.queryResultGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.queryResultGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.queryResultGridView.Location = new System.Drawing.Point(3, 3);
            this.queryResultGridView.Name = "queryResultGridView";
            this.queryResultGridView.ReadOnly = true;
            this.queryResultGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.queryResultGridView.RowTemplate.Height = 24;
            this.queryResultGridView.RowTemplate.ReadOnly = true;
            this.queryResultGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.queryResultGridView.Size = new System.Drawing.Size(774, 166);
            this.queryResultGridView.TabIndex = 0;
            // 
            // constructQueryTab
            // 
            this.constructQueryTab.Controls.Add(this.splitContainer2);
            this.constructQueryTab.Location = new System.Drawing.Point(4, 22);
            this.constructQueryTab.Name = "constructQueryTab";
            this.constructQueryTab.Size = new System.Drawing.Size(848, 579);
            this.constructQueryTab.TabIndex = 6;
            this.constructQueryTab.Text = "SPARQL CONSTRUCT";
            this.constructQueryTab.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.clearConstructQueryButton);
            this.splitContainer2.Panel1.Controls.Add(this.buttonAddMyConstructQuery);
            this.splitContainer2.Panel1.Controls.Add(this.label10);
            this.splitContainer2.Panel1.Controls.Add(this.buttonOpenQueryBookConstruct);
            this.splitContainer2.Panel1.Controls.Add(this.evaluateConstructQueryButton);
            this.splitContainer2.Panel1.Controls.Add(this.constructQueryFormatBox);
            this.splitContainer2.Panel1.Controls.Add(this.constructQueryTextBox);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.label31);
            this.splitContainer2.Panel2.Controls.Add(this.label15);
            this.splitContainer2.Panel2.Controls.Add(this.constructQueryResultBox);
            this.splitContainer2.Panel2.Controls.Add(this.constructTabContextComboBox);
            this.splitContainer2.Panel2.Controls.Add(this.removeResultButton);
            this.splitContainer2.Panel2.Controls.Add(this.addResultButton);
            this.splitContainer2.Panel2.Controls.Add(this.constructQueryResultSaveButton);
            this.splitContainer2.Panel2.Controls.Add(this.constructQueryResultClearButton);
            this.splitContainer2.Panel2.Controls.Add(this.button3);
            this.splitContainer2.Size = new System.Drawing.Size(823, 579);
            this.splitContainer2.SplitterDistance = 257;
            this.splitContainer2.TabIndex = 0;
            // 
            // clearConstructQueryButton
            // 
            this.clearConstructQueryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearConstructQueryButton.Location = new System.Drawing.Point(89, 223);
            this.clearConstructQueryButton.Name = "clearConstructQueryButton";
            this.clearConstructQueryButton.Size = new System.Drawing.Size(75, 23);
            this.clearConstructQueryButton.TabIndex = 10;
            this.clearConstructQueryButton.Text = "clear";
            this.clearConstructQueryButton.UseVisualStyleBackColor = true;
            this.clearConstructQueryButton.Click += new System.EventHandler(this.clearConstructQueryButton_Click);
            // 
            // buttonAddMyConstructQuery
            // 
            this.buttonAddMyConstructQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddMyConstructQuery.Location = new System.Drawing.Point(547, 6);
            this.buttonAddMyConstructQuery.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAddMyConstructQuery.Name = "buttonAddMyConstructQuery";
            this.buttonAddMyConstructQuery.Size = new System.Drawing.Size(155, 24);
            this.buttonAddMyConstructQuery.TabIndex = 10;
            this.buttonAddMyConstructQuery.Text = "Add query to My Query Book";
            this.buttonAddMyConstructQuery.UseVisualStyleBackColor = true;
            this.buttonAddMyConstructQuery.Click += new System.EventHandler(this.buttonAddMyConstructQuery_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(399, 228);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "syntax format";
            // 
            // buttonOpenQueryBookConstruct
            // 
            this.buttonOpenQueryBookConstruct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenQueryBookConstruct.Location = new System.Drawing.Point(707, 6);
            this.buttonOpenQueryBookConstruct.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOpenQueryBookConstruct.Name = "buttonOpenQueryBookConstruct";
            this.buttonOpenQueryBookConstruct.Size = new System.Drawing.Size(108, 24);
            this.buttonOpenQueryBookConstruct.TabIndex = 9;
            this.buttonOpenQueryBookConstruct.Text = "My Query Book ";
            this.buttonOpenQueryBookConstruct.UseVisualStyleBackColor = true;
            this.buttonOpenQueryBookConstruct.Click += new System.EventHandler(this.buttonOpenQueryBookConstruct_Click);
            // 
            // evaluateConstructQueryButton
            // 
            this.evaluateConstructQueryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.evaluateConstructQueryButton.Enabled = false;
            this.evaluateConstructQueryButton.Location = new System.Drawing.Point(8, 223);
            this.evaluateConstructQueryButton.Name = "evaluateConstructQueryButton";
            this.evaluateConstructQueryButton.Size = new System.Drawing.Size(75, 23);
            this.evaluateConstructQueryButton.TabIndex = 9;
            this.evaluateConstructQueryButton.Text = "evaluate (F5)";
            this.evaluateConstructQueryButton.UseVisualStyleBackColor = true;
            this.evaluateConstructQueryButton.Click += new System.EventHandler(this.evaluateConstructQueryButton_Click);
            // 
            // constructQueryFormatBox
            // 
            this.constructQueryFormatBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.constructQueryFormatBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.constructQueryFormatBox.FormattingEnabled = true;
            this.constructQueryFormatBox.Location = new System.Drawing.Point(474, 223);
            this.constructQueryFormatBox.Name = "constructQueryFormatBox";
            this.constructQueryFormatBox.Size = new System.Drawing.Size(341, 21);
            this.constructQueryFormatBox.TabIndex = 7;
            this.constructQueryFormatBox.SelectedIndexChanged += new System.EventHandler(this.constructQueryFormatBox_SelectedIndexChanged);
            // 
            // constructQueryTextBox
            // 
            this.constructQueryTextBox.AcceptsTab = true;
            this.constructQueryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.constructQueryTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.constructQueryTextBox.Location = new System.Drawing.Point(8, 36);
            this.constructQueryTextBox.Multiline = true;
            this.constructQueryTextBox.Name = "constructQueryTextBox";
            this.constructQueryTextBox.Size = new System.Drawing.Size(807, 181);
            this.constructQueryTextBox.TabIndex = 4;
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(426, 294);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(42, 13);
            this.label31.TabIndex = 15;
            this.label31.Text = "context";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(421, 325);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(42, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = "context";
            // 
            // constructQueryResultBox
            // 
            this.constructQueryResultBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.constructQueryResultBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.constructQueryResultBox.Location = new System.Drawing.Point(8, 13);
            this.constructQueryResultBox.Multiline = true;
            this.constructQueryResultBox.Name = "constructQueryResultBox";
            this.constructQueryResultBox.ReadOnly = true;
            this.constructQueryResultBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.constructQueryResultBox.Size = new System.Drawing.Size(807, 265);
            this.constructQueryResultBox.TabIndex = 2;
            this.constructQueryResultBox.WordWrap = false;
            // 
            // constructTabContextComboBox
            // 
            this.constructTabContextComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.constructTabContextComboBox.Enabled = false;
            this.constructTabContextComboBox.FormattingEnabled = true;
            this.constructTabContextComboBox.Location = new System.Drawing.Point(474, 291);
            this.constructTabContextComboBox.Name = "constructTabContextComboBox";
            this.constructTabContextComboBox.Size = new System.Drawing.Size(341, 21);
            this.constructTabContextComboBox.TabIndex = 13;
            // 
            // removeResultButton
            // 
            this.removeResultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeResultButton.Enabled = false;
            this.removeResultButton.Location = new System.Drawing.Point(329, 289);
            this.removeResultButton.Name = "removeResultButton";
            this.removeResultButton.Size = new System.Drawing.Size(75, 23);
            this.removeResultButton.TabIndex = 12;
            this.removeResultButton.Text = "remove...";
            this.removeResultButton.UseVisualStyleBackColor = true;
            this.removeResultButton.Click += new System.EventHandler(this.removeResultButton_Click);
            // 
            // addResultButton
            // 
            this.addResultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addResultButton.Enabled = false;
            this.addResultButton.Location = new System.Drawing.Point(248, 289);
            this.addResultButton.Name = "addResultButton";
            this.addResultButton.Size = new System.Drawing.Size(75, 23);
            this.addResultButton.TabIndex = 11;
            this.addResultButton.Text = "add...";
            this.addResultButton.UseVisualStyleBackColor = true;
            this.addResultButton.Click += new System.EventHandler(this.addResultButton_Click);
            // 
            // constructQueryResultSaveButton
            // 
            this.constructQueryResultSaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.constructQueryResultSaveButton.Enabled = false;
            this.constructQueryResultSaveButton.Location = new System.Drawing.Point(8, 289);
            this.constructQueryResultSaveButton.Name = "constructQueryResultSaveButton";
            this.constructQueryResultSaveButton.Size = new System.Drawing.Size(75, 23);
            this.constructQueryResultSaveButton.TabIndex = 10;
            this.constructQueryResultSaveButton.Text = "save as...";
            this.constructQueryResultSaveButton.UseVisualStyleBackColor = true;
            this.constructQueryResultSaveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // constructQueryResultClearButton
            // 
            this.constructQueryResultClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.constructQueryResultClearButton.Enabled = false;
            this.constructQueryResultClearButton.Location = new System.Drawing.Point(89, 289);
            this.constructQueryResultClearButton.Name = "constructQueryResultClearButton";
            this.constructQueryResultClearButton.Size = new System.Drawing.Size(69, 23);
            this.constructQueryResultClearButton.TabIndex = 9;
            this.constructQueryResultClearButton.Text = "clear";
            this.constructQueryResultClearButton.UseVisualStyleBackColor = true;
            this.constructQueryResultClearButton.Click += new System.EventHandler(this.constructQueryResultClearButton_Click);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button3.Location = new System.Drawing.Point(89, 360);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(69, 23);
            this.button3.TabIndex = 9;
            this.button3.Text = "clear";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // exploreTab
            // 
            this.exploreTab.Controls.Add(this.label8);
            this.exploreTab.Controls.Add(this.browseContextBox);
            this.exploreTab.Controls.Add(this.explorerSelectionBox);
            this.exploreTab.Controls.Add(this.skosRadioButton);
            this.exploreTab.Controls.Add(this.classRadioButton);
            this.exploreTab.Controls.Add(this.treeView1);
            this.exploreTab.Location = new System.Drawing.Point(4, 22);
            this.exploreTab.Name = "exploreTab";
            this.exploreTab.Size = new System.Drawing.Size(848, 579);
            this.exploreTab.TabIndex = 7;
            this.exploreTab.Text = "Browse Hierarchy";
            this.exploreTab.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(410, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "context";
            // 
            // browseContextBox
            // 
            this.browseContextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseContextBox.Enabled = false;
            this.browseContextBox.FormattingEnabled = true;
            this.browseContextBox.Location = new System.Drawing.Point(458, 14);
            this.browseContextBox.Name = "browseContextBox";
            this.browseContextBox.Size = new System.Drawing.Size(322, 21);
            this.browseContextBox.TabIndex = 5;
            this.browseContextBox.SelectedIndexChanged += new System.EventHandler(this.browseContextBox_SelectedIndexChanged);
            // 
            // explorerSelectionBox
            // 
            this.explorerSelectionBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.explorerSelectionBox.Controls.Add(this.dataGridView1);
            this.explorerSelectionBox.Location = new System.Drawing.Point(319, 41);
            this.explorerSelectionBox.Name = "explorerSelectionBox";
            this.explorerSelectionBox.Size = new System.Drawing.Size(461, 475);
            this.explorerSelectionBox.TabIndex = 3;
            this.explorerSelectionBox.TabStop = false;
            this.explorerSelectionBox.Text = "(no selection)";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.GridColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.Location = new System.Drawing.Point(17, 24);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(2);
            this.dataGridView1.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(428, 425);
            this.dataGridView1.TabIndex = 0;
            // 
            // skosRadioButton
            // 
            this.skosRadioButton.AutoSize = true;
            this.skosRadioButton.Enabled = false;
            this.skosRadioButton.Location = new System.Drawing.Point(110, 15);
            this.skosRadioButton.Name = "skosRadioButton";
            this.skosRadioButton.Size = new System.Drawing.Size(100, 17);
            this.skosRadioButton.TabIndex = 2;
            this.skosRadioButton.Text = "SKOS hierarchy";
            this.skosRadioButton.UseVisualStyleBackColor = true;
            this.skosRadioButton.CheckedChanged += new System.EventHandler(this.skosRadioButton_CheckedChanged);
            // 
            // classRadioButton
            // 
            this.classRadioButton.AutoSize = true;
            this.classRadioButton.Enabled = false;
            this.classRadioButton.Location = new System.Drawing.Point(8, 15);
            this.classRadioButton.Name = "classRadioButton";
            this.classRadioButton.Size = new System.Drawing.Size(96, 17);
            this.classRadioButton.TabIndex = 1;
            this.classRadioButton.Text = "Class hierarchy";
            this.classRadioButton.UseVisualStyleBackColor = true;
            this.classRadioButton.CheckedChanged += new System.EventHandler(this.classRadioButton_CheckedChanged);
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.Location = new System.Drawing.Point(8, 38);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(305, 452);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeviewNodeExpanded);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeviewNodeSelected);
            // 
            // exportTab
            // 
            this.exportTab.Controls.Add(this.label30);
            this.exportTab.Controls.Add(this.exportTabFileTextBox);
            this.exportTab.Controls.Add(this.buttonExportBrowse);
            this.exportTab.Controls.Add(this.synFormatLabel);
            this.exportTab.Controls.Add(this.contextLabel);
            this.exportTab.Controls.Add(this.exportFormatBox);
            this.exportTab.Controls.Add(this.exportTabContextBox);
            this.exportTab.Controls.Add(this.exportTextBox);
            this.exportTab.Controls.Add(this.exportButton);
            this.exportTab.Location = new System.Drawing.Point(4, 22);
            this.exportTab.Name = "exportTab";
            this.exportTab.Size = new System.Drawing.Size(848, 579);
            this.exportTab.TabIndex = 2;
            this.exportTab.Text = "Export";
            this.exportTab.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(25, 32);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(64, 13);
            this.label30.TabIndex = 13;
            this.label30.Text = "export to file";
            // 
            // exportTabFileTextBox
            // 
            this.exportTabFileTextBox.Location = new System.Drawing.Point(100, 29);
            this.exportTabFileTextBox.Name = "exportTabFileTextBox";
            this.exportTabFileTextBox.Size = new System.Drawing.Size(341, 20);
            this.exportTabFileTextBox.TabIndex = 12;
            // 
            // buttonExportBrowse
            // 
            this.buttonExportBrowse.Location = new System.Drawing.Point(447, 27);
            this.buttonExportBrowse.Name = "buttonExportBrowse";
            this.buttonExportBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonExportBrowse.TabIndex = 11;
            this.buttonExportBrowse.Text = "browse";
            this.buttonExportBrowse.UseVisualStyleBackColor = true;
            this.buttonExportBrowse.Click += new System.EventHandler(this.buttonExportBrowse_Click);
            // 
            // synFormatLabel
            // 
            this.synFormatLabel.AutoSize = true;
            this.synFormatLabel.Location = new System.Drawing.Point(20, 85);
            this.synFormatLabel.Name = "synFormatLabel";
            this.synFormatLabel.Size = new System.Drawing.Size(69, 13);
            this.synFormatLabel.TabIndex = 5;
            this.synFormatLabel.Text = "syntax format";
            // 
            // contextLabel
            // 
            this.contextLabel.AutoSize = true;
            this.contextLabel.Location = new System.Drawing.Point(47, 58);
            this.contextLabel.Name = "contextLabel";
            this.contextLabel.Size = new System.Drawing.Size(42, 13);
            this.contextLabel.TabIndex = 4;
            this.contextLabel.Text = "context";
            // 
            // exportFormatBox
            // 
            this.exportFormatBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exportFormatBox.FormattingEnabled = true;
            this.exportFormatBox.Location = new System.Drawing.Point(100, 82);
            this.exportFormatBox.Name = "exportFormatBox";
            this.exportFormatBox.Size = new System.Drawing.Size(341, 21);
            this.exportFormatBox.TabIndex = 3;
            // 
            // exportTabContextBox
            // 
            this.exportTabContextBox.FormattingEnabled = true;
            this.exportTabContextBox.Location = new System.Drawing.Point(100, 55);
            this.exportTabContextBox.Name = "exportTabContextBox";
            this.exportTabContextBox.Size = new System.Drawing.Size(341, 21);
            this.exportTabContextBox.TabIndex = 2;
            // 
            // exportTextBox
            // 
            this.exportTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.exportTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.exportTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.exportTextBox.Location = new System.Drawing.Point(100, 176);
            this.exportTextBox.Multiline = true;
            this.exportTextBox.Name = "exportTextBox";
            this.exportTextBox.ReadOnly = true;
            this.exportTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.exportTextBox.Size = new System.Drawing.Size(589, 217);
            this.exportTextBox.TabIndex = 1;
            this.exportTextBox.WordWrap = false;
            this.exportTextBox.TextChanged += new System.EventHandler(this.exportTextBox_TextChanged);
            // 
            // exportButton
            // 
            this.exportButton.Enabled = false;
            this.exportButton.Location = new System.Drawing.Point(100, 109);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 0;
            this.exportButton.Text = "export";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // addTab
            // 
            this.addTab.Controls.Add(this.checkEnablePC);
            this.addTab.Controls.Add(this.groupPC);
            this.addTab.Controls.Add(this.buttonClearImportLog);
            this.addTab.Controls.Add(this.label32);
            this.addTab.Controls.Add(this.listBoxFileImportHistory);
            this.addTab.Controls.Add(this.numericUdChunkSize);
            this.addTab.Controls.Add(this.label29);
            this.addTab.Controls.Add(this.checkBoxProgressBar);
            this.addTab.Controls.Add(this.progressBarImport);
            this.addTab.Controls.Add(this.checkBoxAsyncImport);
            this.addTab.Controls.Add(this.label14);
            this.addTab.Controls.Add(this.uploadFormatComboBox);
            this.addTab.Controls.Add(this.label13);
            this.addTab.Controls.Add(this.addFeedbackTextBox);
            this.addTab.Controls.Add(this.addTabUploadButton);
            this.addTab.Controls.Add(this.label12);
            this.addTab.Controls.Add(this.addTabFileTextBox);
            this.addTab.Controls.Add(this.replaceCheckBox);
            this.addTab.Controls.Add(this.addTabBrowseButton);
            this.addTab.Controls.Add(this.label11);
            this.addTab.Controls.Add(this.addTabContextBox);
            this.addTab.Location = new System.Drawing.Point(4, 22);
            this.addTab.Name = "addTab";
            this.addTab.Size = new System.Drawing.Size(848, 579);
            this.addTab.TabIndex = 5;
            this.addTab.Text = "Add data";
            this.addTab.UseVisualStyleBackColor = true;
            // 
            // checkEnablePC
            // 
            this.checkEnablePC.AutoSize = true;
            this.checkEnablePC.Location = new System.Drawing.Point(244, 213);
            this.checkEnablePC.Name = "checkEnablePC";
            this.checkEnablePC.Size = new System.Drawing.Size(129, 17);
            this.checkEnablePC.TabIndex = 35;
            this.checkEnablePC.Text = "performance counters";
            this.checkEnablePC.UseVisualStyleBackColor = true;
            this.checkEnablePC.CheckedChanged += new System.EventHandler(this.checkEnablePC_CheckedChanged);
            // 
            // groupPC
            // 
            this.groupPC.Controls.Add(this.linkLabel6);
            this.groupPC.Controls.Add(this.label34);
            this.groupPC.Controls.Add(this.labelPrivateBytes);
            this.groupPC.Controls.Add(this.label45);
            this.groupPC.Controls.Add(this.label47);
            this.groupPC.Controls.Add(this.labelAvailableMB);
            this.groupPC.Controls.Add(this.labelProcessorTime);
            this.groupPC.Location = new System.Drawing.Point(583, 145);
            this.groupPC.Name = "groupPC";
            this.groupPC.Size = new System.Drawing.Size(186, 115);
            this.groupPC.TabIndex = 34;
            this.groupPC.TabStop = false;
            this.groupPC.Text = "Performance Counters:";
            this.groupPC.Visible = false;
            // 
            // linkLabel6
            // 
            this.linkLabel6.AutoSize = true;
            this.linkLabel6.Location = new System.Drawing.Point(16, 90);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(159, 13);
            this.linkLabel6.TabIndex = 36;
            this.linkLabel6.TabStop = true;
            this.linkLabel6.Text = "Performance counters explained";
            this.linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel6_LinkClicked);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(23, 23);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(90, 13);
            this.label34.TabIndex = 28;
            this.label34.Text = "Available Mbytes:";
            // 
            // labelPrivateBytes
            // 
            this.labelPrivateBytes.AutoSize = true;
            this.labelPrivateBytes.Location = new System.Drawing.Point(119, 73);
            this.labelPrivateBytes.Name = "labelPrivateBytes";
            this.labelPrivateBytes.Size = new System.Drawing.Size(33, 13);
            this.labelPrivateBytes.TabIndex = 33;
            this.labelPrivateBytes.Text = "Label";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(19, 47);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(94, 13);
            this.label45.TabIndex = 29;
            this.label45.Text = "% Processor Time:";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(41, 73);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(72, 13);
            this.label47.TabIndex = 32;
            this.label47.Text = "Private Bytes:";
            // 
            // labelAvailableMB
            // 
            this.labelAvailableMB.AutoSize = true;
            this.labelAvailableMB.Location = new System.Drawing.Point(119, 23);
            this.labelAvailableMB.Name = "labelAvailableMB";
            this.labelAvailableMB.Size = new System.Drawing.Size(33, 13);
            this.labelAvailableMB.TabIndex = 30;
            this.labelAvailableMB.Text = "Label";
            // 
            // labelProcessorTime
            // 
            this.labelProcessorTime.AutoSize = true;
            this.labelProcessorTime.Location = new System.Drawing.Point(119, 47);
            this.labelProcessorTime.Name = "labelProcessorTime";
            this.labelProcessorTime.Size = new System.Drawing.Size(33, 13);
            this.labelProcessorTime.TabIndex = 31;
            this.labelProcessorTime.Text = "Label";
            // 
            // buttonClearImportLog
            // 
            this.buttonClearImportLog.Location = new System.Drawing.Point(683, 519);
            this.buttonClearImportLog.Name = "buttonClearImportLog";
            this.buttonClearImportLog.Size = new System.Drawing.Size(75, 23);
            this.buttonClearImportLog.TabIndex = 26;
            this.buttonClearImportLog.Text = "Clear";
            this.buttonClearImportLog.UseVisualStyleBackColor = true;
            this.buttonClearImportLog.Click += new System.EventHandler(this.buttonImportLogClear_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(85, 469);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(72, 13);
            this.label32.TabIndex = 25;
            this.label32.Text = "Import history:";
            // 
            // listBoxFileImportHistory
            // 
            this.listBoxFileImportHistory.FormattingEnabled = true;
            this.listBoxFileImportHistory.HorizontalScrollbar = true;
            this.listBoxFileImportHistory.Location = new System.Drawing.Point(88, 489);
            this.listBoxFileImportHistory.Name = "listBoxFileImportHistory";
            this.listBoxFileImportHistory.Size = new System.Drawing.Size(589, 82);
            this.listBoxFileImportHistory.TabIndex = 24;
            // 
            // numericUdChunkSize
            // 
            this.numericUdChunkSize.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUdChunkSize.Location = new System.Drawing.Point(433, 188);
            this.numericUdChunkSize.Margin = new System.Windows.Forms.Padding(2);
            this.numericUdChunkSize.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUdChunkSize.Name = "numericUdChunkSize";
            this.numericUdChunkSize.Size = new System.Drawing.Size(72, 20);
            this.numericUdChunkSize.TabIndex = 23;
            this.numericUdChunkSize.ThousandsSeparator = true;
            this.sesameClientToolTip.SetToolTip(this.numericUdChunkSize, resources.GetString("numericUdChunkSize.ToolTip"));
            this.numericUdChunkSize.Value = new decimal(new int[] {
            500000,
            0,
            0,
            0});
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(367, 190);
            this.label29.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(62, 13);
            this.label29.TabIndex = 22;
            this.label29.Text = "Chunk size:";
            // 
            // checkBoxProgressBar
            // 
            this.checkBoxProgressBar.AutoSize = true;
            this.checkBoxProgressBar.Checked = true;
            this.checkBoxProgressBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxProgressBar.Location = new System.Drawing.Point(244, 189);
            this.checkBoxProgressBar.Name = "checkBoxProgressBar";
            this.checkBoxProgressBar.Size = new System.Drawing.Size(84, 17);
            this.checkBoxProgressBar.TabIndex = 18;
            this.checkBoxProgressBar.Text = "progress bar";
            this.checkBoxProgressBar.UseVisualStyleBackColor = true;
            this.checkBoxProgressBar.CheckedChanged += new System.EventHandler(this.checkBoxProgressBar_CheckedChanged);
            // 
            // progressBarImport
            // 
            this.progressBarImport.Location = new System.Drawing.Point(88, 235);
            this.progressBarImport.Name = "progressBarImport";
            this.progressBarImport.Size = new System.Drawing.Size(422, 23);
            this.progressBarImport.TabIndex = 17;
            // 
            // checkBoxAsyncImport
            // 
            this.checkBoxAsyncImport.AutoSize = true;
            this.checkBoxAsyncImport.Checked = true;
            this.checkBoxAsyncImport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAsyncImport.Location = new System.Drawing.Point(244, 167);
            this.checkBoxAsyncImport.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxAsyncImport.Name = "checkBoxAsyncImport";
            this.checkBoxAsyncImport.Size = new System.Drawing.Size(152, 17);
            this.checkBoxAsyncImport.TabIndex = 16;
            this.checkBoxAsyncImport.Text = "process in the background";
            this.checkBoxAsyncImport.UseVisualStyleBackColor = true;
            this.checkBoxAsyncImport.CheckedChanged += new System.EventHandler(this.checkBoxAsyncImport_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(46, 72);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 13);
            this.label14.TabIndex = 15;
            this.label14.Text = "format";
            // 
            // uploadFormatComboBox
            // 
            this.uploadFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uploadFormatComboBox.FormattingEnabled = true;
            this.uploadFormatComboBox.Location = new System.Drawing.Point(88, 69);
            this.uploadFormatComboBox.Name = "uploadFormatComboBox";
            this.uploadFormatComboBox.Size = new System.Drawing.Size(341, 21);
            this.uploadFormatComboBox.TabIndex = 14;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(85, 262);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(76, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "Update status:";
            // 
            // addFeedbackTextBox
            // 
            this.addFeedbackTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.addFeedbackTextBox.Location = new System.Drawing.Point(88, 279);
            this.addFeedbackTextBox.Multiline = true;
            this.addFeedbackTextBox.Name = "addFeedbackTextBox";
            this.addFeedbackTextBox.ReadOnly = true;
            this.addFeedbackTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.addFeedbackTextBox.Size = new System.Drawing.Size(589, 187);
            this.addFeedbackTextBox.TabIndex = 12;
            this.addFeedbackTextBox.TextChanged += new System.EventHandler(this.addFeedbackTextBox_TextChanged);
            // 
            // addTabUploadButton
            // 
            this.addTabUploadButton.Enabled = false;
            this.addTabUploadButton.Location = new System.Drawing.Point(88, 145);
            this.addTabUploadButton.Name = "addTabUploadButton";
            this.addTabUploadButton.Size = new System.Drawing.Size(143, 40);
            this.addTabUploadButton.TabIndex = 11;
            this.addTabUploadButton.Text = "Add";
            this.addTabUploadButton.UseVisualStyleBackColor = true;
            this.addTabUploadButton.Click += new System.EventHandler(this.addTabUploadButton_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(25, 46);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "file or URL";
            // 
            // addTabFileTextBox
            // 
            this.addTabFileTextBox.Location = new System.Drawing.Point(88, 43);
            this.addTabFileTextBox.Name = "addTabFileTextBox";
            this.addTabFileTextBox.Size = new System.Drawing.Size(341, 20);
            this.addTabFileTextBox.TabIndex = 9;
            // 
            // replaceCheckBox
            // 
            this.replaceCheckBox.AutoSize = true;
            this.replaceCheckBox.Location = new System.Drawing.Point(244, 145);
            this.replaceCheckBox.Name = "replaceCheckBox";
            this.replaceCheckBox.Size = new System.Drawing.Size(123, 17);
            this.replaceCheckBox.TabIndex = 8;
            this.replaceCheckBox.Text = "replace existing data";
            this.replaceCheckBox.UseVisualStyleBackColor = true;
            // 
            // addTabBrowseButton
            // 
            this.addTabBrowseButton.Location = new System.Drawing.Point(435, 41);
            this.addTabBrowseButton.Name = "addTabBrowseButton";
            this.addTabBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.addTabBrowseButton.TabIndex = 7;
            this.addTabBrowseButton.Text = "browse";
            this.addTabBrowseButton.UseVisualStyleBackColor = true;
            this.addTabBrowseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 117);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(75, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "add to context";
            // 
            // addTabContextBox
            // 
            this.addTabContextBox.FormattingEnabled = true;
            this.addTabContextBox.Location = new System.Drawing.Point(88, 114);
            this.addTabContextBox.Name = "addTabContextBox";
            this.addTabContextBox.Size = new System.Drawing.Size(341, 21);
            this.addTabContextBox.TabIndex = 5;
            this.sesameClientToolTip.SetToolTip(this.addTabContextBox, "Select an existing context, or type in a new context identifier (a URI).");
            // 
            // removeTab
            // 
            this.removeTab.Controls.Add(this.groupBox3);
            this.removeTab.Controls.Add(this.groupBox1);
            this.removeTab.Location = new System.Drawing.Point(4, 22);
            this.removeTab.Name = "removeTab";
            this.removeTab.Size = new System.Drawing.Size(848, 579);
            this.removeTab.TabIndex = 3;
            this.removeTab.Text = "Remove data";
            this.removeTab.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.removeTabClearButton);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.removeTabClearContextBox);
            this.groupBox3.Location = new System.Drawing.Point(8, 185);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(546, 104);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Clear repository or context";
            // 
            // removeTabClearButton
            // 
            this.removeTabClearButton.Enabled = false;
            this.removeTabClearButton.Location = new System.Drawing.Point(78, 61);
            this.removeTabClearButton.Name = "removeTabClearButton";
            this.removeTabClearButton.Size = new System.Drawing.Size(87, 22);
            this.removeTabClearButton.TabIndex = 18;
            this.removeTabClearButton.Text = "clear";
            this.sesameClientToolTip.SetToolTip(this.removeTabClearButton, "Remove statements matching the pattern you supplied (requires confirmation)");
            this.removeTabClearButton.UseVisualStyleBackColor = true;
            this.removeTabClearButton.Click += new System.EventHandler(this.removeTabClearButton_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(30, 37);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "context";
            // 
            // removeTabClearContextBox
            // 
            this.removeTabClearContextBox.FormattingEnabled = true;
            this.removeTabClearContextBox.Location = new System.Drawing.Point(78, 34);
            this.removeTabClearContextBox.Name = "removeTabClearContextBox";
            this.removeTabClearContextBox.Size = new System.Drawing.Size(444, 21);
            this.removeTabClearContextBox.TabIndex = 18;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.removeButton);
            this.groupBox1.Controls.Add(this.objectMatchBox);
            this.groupBox1.Controls.Add(this.predicateMatchBox);
            this.groupBox1.Controls.Add(this.subjectMatchBox);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.removeTabRemoveContextBox);
            this.groupBox1.Location = new System.Drawing.Point(8, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(546, 174);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Remove statements";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.Info;
            this.textBox1.Location = new System.Drawing.Point(370, 23);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(163, 132);
            this.textBox1.TabIndex = 17;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // removeButton
            // 
            this.removeButton.Enabled = false;
            this.removeButton.Location = new System.Drawing.Point(78, 133);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(87, 22);
            this.removeButton.TabIndex = 16;
            this.removeButton.Text = "remove";
            this.sesameClientToolTip.SetToolTip(this.removeButton, "Remove statements matching the pattern you supplied (requires confirmation)");
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // objectMatchBox
            // 
            this.objectMatchBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.objectMatchBox.Location = new System.Drawing.Point(78, 77);
            this.objectMatchBox.Name = "objectMatchBox";
            this.objectMatchBox.Size = new System.Drawing.Size(286, 20);
            this.objectMatchBox.TabIndex = 15;
            // 
            // predicateMatchBox
            // 
            this.predicateMatchBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.predicateMatchBox.Location = new System.Drawing.Point(78, 50);
            this.predicateMatchBox.Name = "predicateMatchBox";
            this.predicateMatchBox.Size = new System.Drawing.Size(286, 20);
            this.predicateMatchBox.TabIndex = 14;
            // 
            // subjectMatchBox
            // 
            this.subjectMatchBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.subjectMatchBox.Location = new System.Drawing.Point(78, 23);
            this.subjectMatchBox.Name = "subjectMatchBox";
            this.subjectMatchBox.Size = new System.Drawing.Size(286, 20);
            this.subjectMatchBox.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "subject";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "predicate";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(32, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "object";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "context";
            // 
            // removeTabRemoveContextBox
            // 
            this.removeTabRemoveContextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.removeTabRemoveContextBox.FormattingEnabled = true;
            this.removeTabRemoveContextBox.Location = new System.Drawing.Point(78, 104);
            this.removeTabRemoveContextBox.Name = "removeTabRemoveContextBox";
            this.removeTabRemoveContextBox.Size = new System.Drawing.Size(286, 21);
            this.removeTabRemoveContextBox.TabIndex = 5;
            // 
            // repositoryCreationTab
            // 
            this.repositoryCreationTab.Controls.Add(this.removeRepGroupBox);
            this.repositoryCreationTab.Controls.Add(this.addRepGroupBox);
            this.repositoryCreationTab.Location = new System.Drawing.Point(4, 22);
            this.repositoryCreationTab.Name = "repositoryCreationTab";
            this.repositoryCreationTab.Padding = new System.Windows.Forms.Padding(3);
            this.repositoryCreationTab.Size = new System.Drawing.Size(848, 579);
            this.repositoryCreationTab.TabIndex = 8;
            this.repositoryCreationTab.Text = "Add/Remove Repository";
            this.repositoryCreationTab.UseVisualStyleBackColor = true;
            // 
            // removeRepGroupBox
            // 
            this.removeRepGroupBox.Controls.Add(this.label23);
            this.removeRepGroupBox.Controls.Add(this.repRemoveButton);
            this.removeRepGroupBox.Controls.Add(this.repRemovalComboBox);
            this.removeRepGroupBox.Location = new System.Drawing.Point(33, 303);
            this.removeRepGroupBox.Name = "removeRepGroupBox";
            this.removeRepGroupBox.Size = new System.Drawing.Size(710, 63);
            this.removeRepGroupBox.TabIndex = 14;
            this.removeRepGroupBox.TabStop = false;
            this.removeRepGroupBox.Text = "remove a repository";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(43, 27);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(52, 13);
            this.label23.TabIndex = 12;
            this.label23.Text = "repository";
            // 
            // repRemoveButton
            // 
            this.repRemoveButton.Location = new System.Drawing.Point(567, 22);
            this.repRemoveButton.Name = "repRemoveButton";
            this.repRemoveButton.Size = new System.Drawing.Size(75, 23);
            this.repRemoveButton.TabIndex = 11;
            this.repRemoveButton.Text = "remove";
            this.repRemoveButton.UseVisualStyleBackColor = true;
            this.repRemoveButton.Click += new System.EventHandler(this.repRemoveButton_Click);
            // 
            // repRemovalComboBox
            // 
            this.repRemovalComboBox.FormattingEnabled = true;
            this.repRemovalComboBox.Location = new System.Drawing.Point(101, 24);
            this.repRemovalComboBox.Name = "repRemovalComboBox";
            this.repRemovalComboBox.Size = new System.Drawing.Size(460, 21);
            this.repRemovalComboBox.TabIndex = 10;
            // 
            // addRepGroupBox
            // 
            this.addRepGroupBox.Controls.Add(this.newRepCreateButton);
            this.addRepGroupBox.Controls.Add(this.jdbcSettingsGroupBox);
            this.addRepGroupBox.Controls.Add(this.nativestoreGroupBox);
            this.addRepGroupBox.Controls.Add(this.memStoreSettingsGroupBox);
            this.addRepGroupBox.Controls.Add(this.repTypeLabel);
            this.addRepGroupBox.Controls.Add(this.newTitleLabel);
            this.addRepGroupBox.Controls.Add(this.newIdLabel);
            this.addRepGroupBox.Controls.Add(this.newRepTypeComboBox);
            this.addRepGroupBox.Controls.Add(this.newTitleTextBox);
            this.addRepGroupBox.Controls.Add(this.newIdTextBox);
            this.addRepGroupBox.Location = new System.Drawing.Point(33, 4);
            this.addRepGroupBox.Name = "addRepGroupBox";
            this.addRepGroupBox.Size = new System.Drawing.Size(710, 284);
            this.addRepGroupBox.TabIndex = 13;
            this.addRepGroupBox.TabStop = false;
            this.addRepGroupBox.Text = "add a new repository";
            // 
            // newRepCreateButton
            // 
            this.newRepCreateButton.Enabled = false;
            this.newRepCreateButton.Location = new System.Drawing.Point(569, 82);
            this.newRepCreateButton.Name = "newRepCreateButton";
            this.newRepCreateButton.Size = new System.Drawing.Size(75, 23);
            this.newRepCreateButton.TabIndex = 9;
            this.newRepCreateButton.Text = "Create";
            this.newRepCreateButton.UseVisualStyleBackColor = true;
            this.newRepCreateButton.Click += new System.EventHandler(this.newRepCreateButton_Click);
            // 
            // jdbcSettingsGroupBox
            // 
            this.jdbcSettingsGroupBox.Controls.Add(this.label22);
            this.jdbcSettingsGroupBox.Controls.Add(this.jdbcMaxTablesTextBox);
            this.jdbcSettingsGroupBox.Controls.Add(this.label21);
            this.jdbcSettingsGroupBox.Controls.Add(this.textBox3);
            this.jdbcSettingsGroupBox.Controls.Add(this.label20);
            this.jdbcSettingsGroupBox.Controls.Add(this.jdbcUsernameTextBox);
            this.jdbcSettingsGroupBox.Controls.Add(this.label19);
            this.jdbcSettingsGroupBox.Controls.Add(this.jdbcConnPropTextBox);
            this.jdbcSettingsGroupBox.Controls.Add(this.label18);
            this.jdbcSettingsGroupBox.Controls.Add(this.jdbcDatabaseTextBox);
            this.jdbcSettingsGroupBox.Controls.Add(this.jdbcPortTextBox);
            this.jdbcSettingsGroupBox.Controls.Add(this.label17);
            this.jdbcSettingsGroupBox.Controls.Add(this.label16);
            this.jdbcSettingsGroupBox.Controls.Add(this.textBox2);
            this.jdbcSettingsGroupBox.Controls.Add(this.jdbcDriverLabel);
            this.jdbcSettingsGroupBox.Controls.Add(this.jdbcDriverTextBox);
            this.jdbcSettingsGroupBox.Enabled = false;
            this.jdbcSettingsGroupBox.Location = new System.Drawing.Point(396, 197);
            this.jdbcSettingsGroupBox.Name = "jdbcSettingsGroupBox";
            this.jdbcSettingsGroupBox.Size = new System.Drawing.Size(207, 65);
            this.jdbcSettingsGroupBox.TabIndex = 8;
            this.jdbcSettingsGroupBox.TabStop = false;
            this.jdbcSettingsGroupBox.Text = "JDBC settings";
            this.jdbcSettingsGroupBox.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(38, 218);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(85, 13);
            this.label22.TabIndex = 16;
            this.label22.Text = "max. triple tables";
            this.label22.Click += new System.EventHandler(this.label22_Click);
            // 
            // jdbcMaxTablesTextBox
            // 
            this.jdbcMaxTablesTextBox.Location = new System.Drawing.Point(129, 215);
            this.jdbcMaxTablesTextBox.Name = "jdbcMaxTablesTextBox";
            this.jdbcMaxTablesTextBox.Size = new System.Drawing.Size(54, 20);
            this.jdbcMaxTablesTextBox.TabIndex = 15;
            this.jdbcMaxTablesTextBox.Text = "256";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(71, 192);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(52, 13);
            this.label21.TabIndex = 14;
            this.label21.Text = "password";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(129, 189);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(204, 20);
            this.textBox3.TabIndex = 13;
            this.textBox3.UseSystemPasswordChar = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(70, 166);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 13);
            this.label20.TabIndex = 12;
            this.label20.Text = "username";
            // 
            // jdbcUsernameTextBox
            // 
            this.jdbcUsernameTextBox.Location = new System.Drawing.Point(129, 163);
            this.jdbcUsernameTextBox.Name = "jdbcUsernameTextBox";
            this.jdbcUsernameTextBox.Size = new System.Drawing.Size(204, 20);
            this.jdbcUsernameTextBox.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(14, 140);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(109, 13);
            this.label19.TabIndex = 10;
            this.label19.Text = "connection properties";
            // 
            // jdbcConnPropTextBox
            // 
            this.jdbcConnPropTextBox.Location = new System.Drawing.Point(129, 137);
            this.jdbcConnPropTextBox.Name = "jdbcConnPropTextBox";
            this.jdbcConnPropTextBox.Size = new System.Drawing.Size(204, 20);
            this.jdbcConnPropTextBox.TabIndex = 9;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(72, 114);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(51, 13);
            this.label18.TabIndex = 8;
            this.label18.Text = "database";
            // 
            // jdbcDatabaseTextBox
            // 
            this.jdbcDatabaseTextBox.Location = new System.Drawing.Point(129, 111);
            this.jdbcDatabaseTextBox.Name = "jdbcDatabaseTextBox";
            this.jdbcDatabaseTextBox.Size = new System.Drawing.Size(204, 20);
            this.jdbcDatabaseTextBox.TabIndex = 7;
            // 
            // jdbcPortTextBox
            // 
            this.jdbcPortTextBox.Location = new System.Drawing.Point(129, 85);
            this.jdbcPortTextBox.Name = "jdbcPortTextBox";
            this.jdbcPortTextBox.Size = new System.Drawing.Size(54, 20);
            this.jdbcPortTextBox.TabIndex = 6;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(98, 88);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(25, 13);
            this.label17.TabIndex = 5;
            this.label17.Text = "port";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(70, 62);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "hostname";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(129, 59);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(204, 20);
            this.textBox2.TabIndex = 2;
            this.textBox2.Text = "localhost";
            // 
            // jdbcDriverLabel
            // 
            this.jdbcDriverLabel.AutoSize = true;
            this.jdbcDriverLabel.Location = new System.Drawing.Point(60, 36);
            this.jdbcDriverLabel.Name = "jdbcDriverLabel";
            this.jdbcDriverLabel.Size = new System.Drawing.Size(63, 13);
            this.jdbcDriverLabel.TabIndex = 1;
            this.jdbcDriverLabel.Text = "JDBC driver";
            // 
            // jdbcDriverTextBox
            // 
            this.jdbcDriverTextBox.Location = new System.Drawing.Point(129, 33);
            this.jdbcDriverTextBox.Name = "jdbcDriverTextBox";
            this.jdbcDriverTextBox.Size = new System.Drawing.Size(204, 20);
            this.jdbcDriverTextBox.TabIndex = 0;
            // 
            // nativestoreGroupBox
            // 
            this.nativestoreGroupBox.Controls.Add(this.nativestoreIndexesTextBox);
            this.nativestoreGroupBox.Controls.Add(this.nativestoreIndexesLabel);
            this.nativestoreGroupBox.Enabled = false;
            this.nativestoreGroupBox.Location = new System.Drawing.Point(396, 123);
            this.nativestoreGroupBox.Name = "nativestoreGroupBox";
            this.nativestoreGroupBox.Size = new System.Drawing.Size(207, 62);
            this.nativestoreGroupBox.TabIndex = 7;
            this.nativestoreGroupBox.TabStop = false;
            this.nativestoreGroupBox.Text = "native store settings";
            // 
            // nativestoreIndexesTextBox
            // 
            this.nativestoreIndexesTextBox.Location = new System.Drawing.Point(80, 19);
            this.nativestoreIndexesTextBox.Name = "nativestoreIndexesTextBox";
            this.nativestoreIndexesTextBox.Size = new System.Drawing.Size(114, 20);
            this.nativestoreIndexesTextBox.TabIndex = 1;
            this.nativestoreIndexesTextBox.Text = "spoc,posc";
            // 
            // nativestoreIndexesLabel
            // 
            this.nativestoreIndexesLabel.AutoSize = true;
            this.nativestoreIndexesLabel.Location = new System.Drawing.Point(6, 22);
            this.nativestoreIndexesLabel.Name = "nativestoreIndexesLabel";
            this.nativestoreIndexesLabel.Size = new System.Drawing.Size(68, 13);
            this.nativestoreIndexesLabel.TabIndex = 0;
            this.nativestoreIndexesLabel.Text = "triple indexes";
            this.nativestoreIndexesLabel.Click += new System.EventHandler(this.nativestoreIndexesLabel_Click);
            // 
            // memStoreSettingsGroupBox
            // 
            this.memStoreSettingsGroupBox.Controls.Add(this.checkBoxEnableCustomStorage);
            this.memStoreSettingsGroupBox.Controls.Add(this.label28);
            this.memStoreSettingsGroupBox.Controls.Add(this.buttonBrowseCustomStorage);
            this.memStoreSettingsGroupBox.Controls.Add(this.textBoxCustomStorage);
            this.memStoreSettingsGroupBox.Controls.Add(this.checkBoxSwiftOWLIMoptimized);
            this.memStoreSettingsGroupBox.Controls.Add(this.label27);
            this.memStoreSettingsGroupBox.Controls.Add(this.comboBoxRuleSet);
            this.memStoreSettingsGroupBox.Controls.Add(this.syncLabel);
            this.memStoreSettingsGroupBox.Controls.Add(this.memstoreSyncTextBox);
            this.memStoreSettingsGroupBox.Controls.Add(this.memstorePersistCheckBox);
            this.memStoreSettingsGroupBox.Enabled = false;
            this.memStoreSettingsGroupBox.Location = new System.Drawing.Point(103, 123);
            this.memStoreSettingsGroupBox.Name = "memStoreSettingsGroupBox";
            this.memStoreSettingsGroupBox.Size = new System.Drawing.Size(268, 139);
            this.memStoreSettingsGroupBox.TabIndex = 6;
            this.memStoreSettingsGroupBox.TabStop = false;
            this.memStoreSettingsGroupBox.Text = "memory store settings";
            // 
            // checkBoxEnableCustomStorage
            // 
            this.checkBoxEnableCustomStorage.AutoSize = true;
            this.checkBoxEnableCustomStorage.Location = new System.Drawing.Point(8, 85);
            this.checkBoxEnableCustomStorage.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxEnableCustomStorage.Name = "checkBoxEnableCustomStorage";
            this.checkBoxEnableCustomStorage.Size = new System.Drawing.Size(149, 17);
            this.checkBoxEnableCustomStorage.TabIndex = 9;
            this.checkBoxEnableCustomStorage.Text = "Use custom storage folder";
            this.checkBoxEnableCustomStorage.UseVisualStyleBackColor = true;
            this.checkBoxEnableCustomStorage.CheckedChanged += new System.EventHandler(this.checkBoxEnableCustomStorage_CheckedChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(3, 107);
            this.label28.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(76, 13);
            this.label28.TabIndex = 8;
            this.label28.Text = "Storage folder:";
            // 
            // buttonBrowseCustomStorage
            // 
            this.buttonBrowseCustomStorage.Location = new System.Drawing.Point(206, 105);
            this.buttonBrowseCustomStorage.Margin = new System.Windows.Forms.Padding(2);
            this.buttonBrowseCustomStorage.Name = "buttonBrowseCustomStorage";
            this.buttonBrowseCustomStorage.Size = new System.Drawing.Size(56, 23);
            this.buttonBrowseCustomStorage.TabIndex = 7;
            this.buttonBrowseCustomStorage.Text = "Browse";
            this.buttonBrowseCustomStorage.UseVisualStyleBackColor = true;
            this.buttonBrowseCustomStorage.Click += new System.EventHandler(this.buttonBrowseCustomStorage_Click);
            // 
            // textBoxCustomStorage
            // 
            this.textBoxCustomStorage.Location = new System.Drawing.Point(84, 107);
            this.textBoxCustomStorage.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCustomStorage.Name = "textBoxCustomStorage";
            this.textBoxCustomStorage.Size = new System.Drawing.Size(115, 20);
            this.textBoxCustomStorage.TabIndex = 6;
            // 
            // checkBoxSwiftOWLIMoptimized
            // 
            this.checkBoxSwiftOWLIMoptimized.AutoSize = true;
            this.checkBoxSwiftOWLIMoptimized.Checked = true;
            this.checkBoxSwiftOWLIMoptimized.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSwiftOWLIMoptimized.Location = new System.Drawing.Point(69, 19);
            this.checkBoxSwiftOWLIMoptimized.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSwiftOWLIMoptimized.Name = "checkBoxSwiftOWLIMoptimized";
            this.checkBoxSwiftOWLIMoptimized.Size = new System.Drawing.Size(72, 17);
            this.checkBoxSwiftOWLIMoptimized.TabIndex = 5;
            this.checkBoxSwiftOWLIMoptimized.Text = "Optimized";
            this.checkBoxSwiftOWLIMoptimized.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(5, 63);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(46, 13);
            this.label27.TabIndex = 4;
            this.label27.Text = "Ruleset:";
            // 
            // comboBoxRuleSet
            // 
            this.comboBoxRuleSet.FormattingEnabled = true;
            this.comboBoxRuleSet.Location = new System.Drawing.Point(69, 62);
            this.comboBoxRuleSet.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxRuleSet.Name = "comboBoxRuleSet";
            this.comboBoxRuleSet.Size = new System.Drawing.Size(92, 21);
            this.comboBoxRuleSet.TabIndex = 3;
            // 
            // syncLabel
            // 
            this.syncLabel.AutoSize = true;
            this.syncLabel.Location = new System.Drawing.Point(4, 40);
            this.syncLabel.Name = "syncLabel";
            this.syncLabel.Size = new System.Drawing.Size(62, 13);
            this.syncLabel.TabIndex = 2;
            this.syncLabel.Text = "Sync delay:";
            // 
            // memstoreSyncTextBox
            // 
            this.memstoreSyncTextBox.Location = new System.Drawing.Point(69, 38);
            this.memstoreSyncTextBox.Name = "memstoreSyncTextBox";
            this.memstoreSyncTextBox.Size = new System.Drawing.Size(40, 20);
            this.memstoreSyncTextBox.TabIndex = 1;
            this.memstoreSyncTextBox.Text = "0";
            // 
            // memstorePersistCheckBox
            // 
            this.memstorePersistCheckBox.AutoSize = true;
            this.memstorePersistCheckBox.Checked = true;
            this.memstorePersistCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.memstorePersistCheckBox.Location = new System.Drawing.Point(6, 19);
            this.memstorePersistCheckBox.Name = "memstorePersistCheckBox";
            this.memstorePersistCheckBox.Size = new System.Drawing.Size(56, 17);
            this.memstorePersistCheckBox.TabIndex = 0;
            this.memstorePersistCheckBox.Text = "persist";
            this.memstorePersistCheckBox.UseVisualStyleBackColor = true;
            // 
            // repTypeLabel
            // 
            this.repTypeLabel.AutoSize = true;
            this.repTypeLabel.Location = new System.Drawing.Point(70, 85);
            this.repTypeLabel.Name = "repTypeLabel";
            this.repTypeLabel.Size = new System.Drawing.Size(27, 13);
            this.repTypeLabel.TabIndex = 5;
            this.repTypeLabel.Text = "type";
            // 
            // newTitleLabel
            // 
            this.newTitleLabel.AutoSize = true;
            this.newTitleLabel.Location = new System.Drawing.Point(74, 51);
            this.newTitleLabel.Name = "newTitleLabel";
            this.newTitleLabel.Size = new System.Drawing.Size(23, 13);
            this.newTitleLabel.TabIndex = 4;
            this.newTitleLabel.Text = "title";
            // 
            // newIdLabel
            // 
            this.newIdLabel.AutoSize = true;
            this.newIdLabel.Location = new System.Drawing.Point(34, 23);
            this.newIdLabel.Name = "newIdLabel";
            this.newIdLabel.Size = new System.Drawing.Size(63, 13);
            this.newIdLabel.TabIndex = 3;
            this.newIdLabel.Text = "repository id";
            // 
            // newRepTypeComboBox
            // 
            this.newRepTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.newRepTypeComboBox.FormattingEnabled = true;
            this.newRepTypeComboBox.Location = new System.Drawing.Point(103, 82);
            this.newRepTypeComboBox.Name = "newRepTypeComboBox";
            this.newRepTypeComboBox.Size = new System.Drawing.Size(460, 21);
            this.newRepTypeComboBox.TabIndex = 2;
            this.newRepTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.newRepTypeComboBox_SelectedIndexChanged);
            // 
            // newTitleTextBox
            // 
            this.newTitleTextBox.Location = new System.Drawing.Point(103, 48);
            this.newTitleTextBox.Name = "newTitleTextBox";
            this.newTitleTextBox.Size = new System.Drawing.Size(460, 20);
            this.newTitleTextBox.TabIndex = 1;
            // 
            // newIdTextBox
            // 
            this.newIdTextBox.Location = new System.Drawing.Point(103, 20);
            this.newIdTextBox.Name = "newIdTextBox";
            this.newIdTextBox.Size = new System.Drawing.Size(166, 20);
            this.newIdTextBox.TabIndex = 0;
            // 
            // communityTab
            // 
            this.communityTab.Controls.Add(this.buttonRssChannelRefresh);
            this.communityTab.Controls.Add(this.buttonPostComment);
            this.communityTab.Controls.Add(this.groupBox4);
            this.communityTab.Controls.Add(this.labelRssStatus);
            this.communityTab.Controls.Add(this.dataGridViewRss);
            this.communityTab.Location = new System.Drawing.Point(4, 22);
            this.communityTab.Name = "communityTab";
            this.communityTab.Padding = new System.Windows.Forms.Padding(3);
            this.communityTab.Size = new System.Drawing.Size(848, 579);
            this.communityTab.TabIndex = 9;
            this.communityTab.Text = "Community";
            this.communityTab.UseVisualStyleBackColor = true;
            // 
            // buttonRssChannelRefresh
            // 
            this.buttonRssChannelRefresh.Location = new System.Drawing.Point(729, 11);
            this.buttonRssChannelRefresh.Name = "buttonRssChannelRefresh";
            this.buttonRssChannelRefresh.Size = new System.Drawing.Size(86, 23);
            this.buttonRssChannelRefresh.TabIndex = 5;
            this.buttonRssChannelRefresh.Text = "Refresh";
            this.buttonRssChannelRefresh.UseVisualStyleBackColor = true;
            this.buttonRssChannelRefresh.Click += new System.EventHandler(this.buttonRssChannelRefresh_Click);
            // 
            // buttonPostComment
            // 
            this.buttonPostComment.Location = new System.Drawing.Point(701, 547);
            this.buttonPostComment.Name = "buttonPostComment";
            this.buttonPostComment.Size = new System.Drawing.Size(114, 26);
            this.buttonPostComment.TabIndex = 4;
            this.buttonPostComment.Text = "Post comment";
            this.buttonPostComment.UseVisualStyleBackColor = true;
            this.buttonPostComment.Click += new System.EventHandler(this.buttonPostComment_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.webBrowser1);
            this.groupBox4.Location = new System.Drawing.Point(11, 227);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(804, 317);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Post content:";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser1.Location = new System.Drawing.Point(6, 13);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(792, 297);
            this.webBrowser1.TabIndex = 1;
            // 
            // labelRssStatus
            // 
            this.labelRssStatus.AutoSize = true;
            this.labelRssStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelRssStatus.Location = new System.Drawing.Point(8, 22);
            this.labelRssStatus.Name = "labelRssStatus";
            this.labelRssStatus.Size = new System.Drawing.Size(170, 15);
            this.labelRssStatus.TabIndex = 2;
            this.labelRssStatus.Text = "Please wait. Retrieving data ...";
            // 
            // dataGridViewRss
            // 
            this.dataGridViewRss.AllowUserToAddRows = false;
            this.dataGridViewRss.AllowUserToDeleteRows = false;
            this.dataGridViewRss.AllowUserToResizeRows = false;
            this.dataGridViewRss.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRss.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRss.Location = new System.Drawing.Point(8, 40);
            this.dataGridViewRss.Name = "dataGridViewRss";
            this.dataGridViewRss.ReadOnly = true;
            this.dataGridViewRss.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRss.Size = new System.Drawing.Size(807, 181);
            this.dataGridViewRss.TabIndex = 0;
            // 
            // sesameClientToolTip
            // 
            this.sesameClientToolTip.AutoPopDelay = 5000;
            this.sesameClientToolTip.InitialDelay = 500;
            this.sesameClientToolTip.IsBalloon = true;
            this.sesameClientToolTip.ReshowDelay = 100;
            // 
            // mainWindowStatusStrip
            // 
            this.mainWindowStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionStatusLabel});
            this.mainWindowStatusStrip.Location = new System.Drawing.Point(0, 635);
            this.mainWindowStatusStrip.Name = "mainWindowStatusStrip";
            this.mainWindowStatusStrip.Size = new System.Drawing.Size(856, 22);
            this.mainWindowStatusStrip.TabIndex = 1;
            this.mainWindowStatusStrip.Text = "statusStrip1";
            this.mainWindowStatusStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainWindowStatusStrip_ItemClicked);
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            this.connectionStatusLabel.Size = new System.Drawing.Size(42, 17);
            this.connectionStatusLabel.Text = "Ready!";
            // 
            // mainWindowMenuStrip
            // 
            this.mainWindowMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.mainWindowMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainWindowMenuStrip.Name = "mainWindowMenuStrip";
            this.mainWindowMenuStrip.Size = new System.Drawing.Size(856, 24);
            this.mainWindowMenuStrip.TabIndex = 2;
            this.mainWindowMenuStrip.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.exitToolStripMenuItem1});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItem1.Text = "File";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.checkForUpdatesToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(171, 22);
            this.helpToolStripMenuItem1.Text = "Help Contents";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(40, 22);
            this.fileMenuItem.Text = "File";
            // 
            // preferencesMenuItem
            // 
            this.preferencesMenuItem.Name = "preferencesMenuItem";
            this.preferencesMenuItem.Size = new System.Drawing.Size(135, 22);
            this.preferencesMenuItem.Text = "Preferences";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(132, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualMenuItem,
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(48, 22);
            this.helpMenuItem.Text = "Help";
            // 
            // manualMenuItem
            // 
            this.manualMenuItem.Name = "manualMenuItem";
            this.manualMenuItem.Size = new System.Drawing.Size(116, 22);
            this.manualMenuItem.Text = "Manual";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutMenuItem.Text = "About...";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // labelTopWarning
            // 
            this.labelTopWarning.AutoSize = true;
            this.labelTopWarning.Location = new System.Drawing.Point(551, 24);
            this.labelTopWarning.Name = "labelTopWarning";
            this.labelTopWarning.Size = new System.Drawing.Size(0, 13);
            this.labelTopWarning.TabIndex = 3;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 657);
            this.Controls.Add(this.labelTopWarning);
            this.Controls.Add(this.mainWindowStatusStrip);
            this.Controls.Add(this.mainWindowMenuStrip);
            this.Controls.Add(this.mainWindowTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainWindowMenuStrip;
            this.Name = "MainWindow";
            this.Text = "Sesame 2 Windows Client";
            this.mainWindowTabControl.ResumeLayout(false);
            this.connectionsTab.ResumeLayout(false);
            this.connectionsTab.PerformLayout();
            this.localGroupBox.ResumeLayout(false);
            this.localGroupBox.PerformLayout();
            this.groupBoxLocalDiskRepo.ResumeLayout(false);
            this.groupBoxLocalDiskRepo.PerformLayout();
            this.groupBoxLocalRepoManager.ResumeLayout(false);
            this.remoteGroupBox.ResumeLayout(false);
            this.remoteGroupBox.PerformLayout();
            this.groupBoxVirtuosoAccessTypes.ResumeLayout(false);
            this.groupBoxVirtuosoAccessTypes.PerformLayout();
            this.groupBoxAGOptions.ResumeLayout(false);
            this.groupBoxAGOptions.PerformLayout();
            this.credentialsGroupBox.ResumeLayout(false);
            this.credentialsGroupBox.PerformLayout();
            this.namespacesTab.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.namespacesGridView)).EndInit();
            this.selectQueryTab.ResumeLayout(false);
            this.selectQueryTab.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelAddins.ResumeLayout(false);
            this.panelAddins.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.queryResultGridView)).EndInit();
            this.constructQueryTab.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.exploreTab.ResumeLayout(false);
            this.exploreTab.PerformLayout();
            this.explorerSelectionBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.exportTab.ResumeLayout(false);
            this.exportTab.PerformLayout();
            this.addTab.ResumeLayout(false);
            this.addTab.PerformLayout();
            this.groupPC.ResumeLayout(false);
            this.groupPC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUdChunkSize)).EndInit();
            this.removeTab.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.repositoryCreationTab.ResumeLayout(false);
            this.removeRepGroupBox.ResumeLayout(false);
            this.removeRepGroupBox.PerformLayout();
            this.addRepGroupBox.ResumeLayout(false);
            this.addRepGroupBox.PerformLayout();
            this.jdbcSettingsGroupBox.ResumeLayout(false);
            this.jdbcSettingsGroupBox.PerformLayout();
            this.nativestoreGroupBox.ResumeLayout(false);
            this.nativestoreGroupBox.PerformLayout();
            this.memStoreSettingsGroupBox.ResumeLayout(false);
            this.memStoreSettingsGroupBox.PerformLayout();
            this.communityTab.ResumeLayout(false);
            this.communityTab.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRss)).EndInit();
            this.mainWindowStatusStrip.ResumeLayout(false);
            this.mainWindowStatusStrip.PerformLayout();
            this.mainWindowMenuStrip.ResumeLayout(false);
            this.mainWindowMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
