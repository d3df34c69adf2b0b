/*
 * Handles the events of the client's main window, working against one shared current repository
 * held by SesameRepositoryHelper, which a local or on-disk connect sets and Disconnect clears.
 * Most handlers take a connection from that repository, act on it and close it in a finally block,
 * then refresh the shared context list through ContextHelper so every context box reflects the
 * change. The namespace table in NamespaceHelper is read both to build SPARQL PREFIX lines and to
 * expand prefixed names typed by the user. File imports run either inline or on ImportHelper's
 * background worker, which is configured through static ImportHelper fields that must be set
 * before the worker starts.
 */
using org.openrdf.rio;
using org.openrdf.query;
using org.openrdf.sail.memory;
using org.openrdf.sail.nativerdf;
using org.openrdf.repository.http;
using org.openrdf.repository.sail;
using org.openrdf.repository;
using org.openrdf.model;
using org.openrdf.repository.manager;
using org.openrdf.rio.ntriples;
using SesameWindowsClient;
using SesameWindowsClient.Definitions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using SesameWindowsClient.Helpers;
using System.Linq;
using System.Data;
using info.aduna.lang;
using java.io;

namespace SesameWindowsClient
{	/// <summary>
	/// The main class of the Sesame Windows Client. This class handles the interaction with connected Sesame servers.
	/// </summary>
	public partial class MainWindow : Form
	{ /// <summary> 
      /// Scans the namespaces table and return a string representing a Sparql namespace declaration. 
      /// </summary>
      private string getSPARQLNamespaceDeclaration()
      {  
            // Builds one PREFIX line per distinct trimmed prefix, in table order, so the first row
            // for a prefix wins and later duplicates are dropped. For example, rows ("ex",
            // "<ns1>") and ("ex ", "<ns2>") give the single line "PREFIX ex: <ns1> " plus CRLF. An
            // empty table gives an empty string.
            List<String> declaredPrefixes = new List<String>();
            string declaration = string.Empty;

            foreach (DataRow dataRow in NamespaceHelper.NamespacesTable.Rows)
            {
                // The trimmed prefix is the duplicate key, so rows differing only in surrounding
                // spaces count as the same prefix.
                if (!declaredPrefixes.Contains(dataRow[0].ToString().Trim()))
                { 
                    declaration += "PREFIX " + dataRow[0].ToString().Trim() + ": ";
                    declaration += "<" + dataRow[1].ToString().Trim() + "> " + "\r\n";

                    declaredPrefixes.Add(dataRow[0].ToString().Trim());
                }
            }
            return declaration;  
      }

      #region Event handling for initial tab

        /// <summary>
        /// CheckedChanged also fires when the button is unchecked, so all work is guarded by
        /// Checked. The current connection is dropped first, the UI is switched to local mode, and
        /// then the local repository manager is read to fill both the connect and the removal combo
        /// boxes.
        /// </summary>
        private void localRepositoryRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (localRepositoryRadioButton.Checked)
			{
                #region Set up variables
                this.Cursor = Cursors.WaitCursor;
				
				Disconnect();
				remoteGroupBox.Enabled = false;
				localGroupBox.Enabled = true;
				
				localDisconnectButton.Enabled = false;
				localConnectButton.Enabled = true;
				repositoryCreationTab.Enabled = true;

                // Stays 0 if listing fails, so the status line then reports 0 repositories.
                int loaded = 0;
                #endregion

				try 
				{
                    // Must run before RetrieveRepositories, which reads LocalRepositoryManager.
                    SesameRepositoryHelper.InitializeLocalRepositoryManager();
                    loaded = RetrieveRepositories(localRepComboBox, SesameRepositoryHelper.LocalRepositoryManager);
					// Only the count from the connect combo box is reported; this call's return
					// value is ignored.
					RetrieveRepositories(repRemovalComboBox, SesameRepositoryHelper.LocalRepositoryManager);
				}
				catch (SesameWindowsClientException) 
				{
                    MessageBox.Show("Could not retrieve the list of local repositories!", "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

                // Runs after a failure too, because the catch block does not return.
                connectionStatusLabel.Text = "Working locally. " + loaded + " local repositories retrieved.";

                this.Cursor = Cursors.Default;
            }
		}

        /// <summary>
        /// Unlike the local handler, the cursor is set and reset whether or not the button is
        /// checked. In remote mode the connect, disconnect and repository controls all start
        /// disabled, and the repository list is emptied.
        /// </summary>
        private void remoteConnectionRadioButton_CheckedChanged(object sender, EventArgs e)
		{
            this.Cursor = Cursors.WaitCursor;
			if (remoteConnectionRadioButton.Checked)
			{
				Disconnect();
				repositoryCreationTab.Enabled = false;
				remoteGroupBox.Enabled = true;
				localGroupBox.Enabled = false;
                connectionStatusLabel.Text = string.Empty;
				disconnectButton.Enabled = false;
				repositoryComboBox.Enabled = false;
                repositoryComboBox.Items.Clear();
                fetchContextsCheckBox.Enabled = false;
				connectButton.Enabled = false;
            }
            this.Cursor = Cursors.Default;
        }

        #endregion
		
		#region Event handling for Query tab

        private void clearButton_Click(object sender, EventArgs e)
		{
			selectQueryTextBox.Text = String.Empty;
		}

		#endregion
		
		#region Event handling for 'remove from repository' tab

        /// <summary>
        /// Removes every statement matching a subject/predicate/object pattern, optionally limited
        /// to one context. An empty box parses to null, which acts as a wildcard in both
        /// getStatements and remove. The matches are counted first and only removed after the user
        /// confirms the count.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
		{
            Resource subject = null;
			URI predicate = null;
			Value obj = null;

            Resource context = null;

			try
			{
				// The "as" casts turn a value of the wrong kind into null, for example a literal
				// typed as subject.
				subject = getValueForText(subjectMatchBox.Text) as Resource;
				predicate = getValueForText(predicateMatchBox.Text) as URI;
				obj = getValueForText(objectMatchBox.Text);
				// Tells a wrong kind apart from an empty box: subject text "\"abc\"" parses to a
				// literal, the cast yields null, the box is not empty, so this throws and the
				// catch below shows the message.
				if ((subject == null && !String.Empty.Equals(subjectMatchBox.Text)) || (predicate == null && !String.Empty.Equals(predicateMatchBox.Text)))
					throw new java.lang.IllegalArgumentException("The subject must be a URI or a blank node and the predicate a URI");

				// "(entire repository)" is the sentinel for no context; with it, the context stays
				// null and the calls below search all contexts.
				if (!"(entire repository)".Equals(removeTabRemoveContextBox.Text))
				{
					context = SesameRepositoryHelper.ValueFactory.createURI(removeTabRemoveContextBox.Text);
				}
			}
			catch (java.lang.IllegalArgumentException illArg)
			{
				// Only IllegalArgumentException is handled here; the handler returns before any
				// connection is opened.
				MessageBox.Show(illArg.Message);
				return;
			}

            this.Cursor = Cursors.WaitCursor;
                                    
            // The connection is opened outside the try so the finally block can always close it.
            RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
			try
			{
				RepositoryResult removeMatches = null;
				
				if (context != null)
				{
					// The true argument includes inferred statements in the match.
					removeMatches = conn.getStatements(subject, predicate, obj, true, context);
				}
				else
				{
					removeMatches = conn.getStatements(subject, predicate, obj, true);
				}

				// asList loads every matching statement into memory only to count them, so large
				// matches cost memory before the dialog appears.
				int removeMatchesCount = removeMatches.asList().size();
				removeMatches.close();

                // The wait cursor is cleared before the modal dialog so the user is not shown a
                // busy state while deciding.
                this.Cursor = Cursors.Default;

				DialogResult decision = MessageBox.Show("This will remove " + removeMatchesCount +
					" statements from the repository. Do you wish to proceed?", 
					"Pattern matches " + removeMatchesCount + " statements", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				
                if (decision == DialogResult.Yes)
				{
                    this.Cursor = Cursors.WaitCursor;

					if (context != null)
					{
						// Uses the same pattern and context as the count, so the confirmed figure
						// describes what this call targets.
						conn.remove(subject, predicate, obj, context);
					}
					else
					{
						conn.remove(subject, predicate, obj);
					}
				}
			}
			finally
			{
				// Runs whether the user chose Yes or No, so contexts are refreshed even when
				// nothing was removed.
				conn.close();

				ContextHelper.RefreshContexts();

				this.Cursor = Cursors.Default;
			}
		}
		
        /// <summary>
        /// Turns the user's text into an RDF value by checking shapes in a fixed order: angle
        /// brackets give a URI, a leading quote gives a literal, a colon after the first character
        /// gives a prefixed name, and any other non-empty text goes to the generic N-Triples
        /// parser. Because of that order, "_:b1" has its colon at index 1 and is handled as prefix
        /// "_" rather than as a blank node, while ":x" (colon at index 0) reaches the generic
        /// parser. Empty text returns null.
        /// </summary>
        private Value getValueForText(string text)
		{
			Value val = null;

			if (text.StartsWith("<") && text.EndsWith(">"))
			{
				// full URI
				val = NTriplesUtil.parseURI(text, SesameRepositoryHelper.ValueFactory);
			}
			else if (text.StartsWith("\""))
			{
				// literal
				val = NTriplesUtil.parseLiteral(text, SesameRepositoryHelper.ValueFactory);
			}
			else if (text.IndexOf(':') > 0)
			{
				// QName, try to resolve namespace prefix
				int colonIndex = text.IndexOf(':');

				// Splits at the first colon only, so "ex:a:b" gives prefix "ex" and local name
				// "a:b".
				string prefix = text.Substring(0, colonIndex);
				string localName = text.Substring(colonIndex + 1);

                foreach (DataRow dataRow in NamespaceHelper.NamespacesTable.Rows)
				{
					// Compares the untrimmed prefix cell exactly, and the first matching row wins.
					if (prefix.Equals(dataRow[0].ToString()))
					{
						// The namespace cell and the local name are concatenated: prefix "ex"
						// bound to "<ns>" and text "ex:Thing" give the URI "<ns>Thing".
						val = SesameRepositoryHelper.ValueFactory.createURI(dataRow[1] + localName);
						break;
					}
				}

				if (val == null)
				{
					// An unbound prefix throws the same exception type that removeButton_Click
					// catches and shows.
					throw new java.lang.IllegalArgumentException("Unknown prefix for QName: " + text);
				}
			}
			else if (!String.Empty.Equals(text))
			{
				// might be a bnode
				val = NTriplesUtil.parseValue(text, SesameRepositoryHelper.ValueFactory);
			}
			// Null here means the input was empty, which callers treat as a wildcard.
			return val;

        }
		
        #endregion

        #region Event handling for 'clear repository' tab

        /// <summary>
        /// Clears either the whole repository or one context after confirmation. The context URI is
        /// built before the dialog, so a value that createURI rejects fails before the user is
        /// asked.
        /// </summary>
        private void removeTabClearButton_Click(object sender, EventArgs e)
        {                        
            String message = String.Empty;
            String clearContext = removeTabClearContextBox.Text;

            URI context = null;
            if ("(entire repository)".Equals(clearContext))
            {
                message = "This will clear the ENTIRE repository! Do you wish to proceed?";
            }
            else
            {
                message = "This will remove all statements from the context <" + clearContext + ">." +
                    " Do you wish to proceed?";
                context = SesameRepositoryHelper.ValueFactory.createURI(clearContext);
            }

			DialogResult decision = MessageBox.Show(message, "Confirm clear operation",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

			if (decision == DialogResult.Yes)
			{
                this.Cursor = Cursors.WaitCursor;

				RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
				try
				{
					if (context != null)
					{
						// clear with a context removes only that context's statements; the
						// argument-less clear below removes statements in every context.
						conn.clear(context);
					}
					else
					{
                        conn.clear();
                    }
				}
				finally
				{
					conn.close();
					// Runs in the finally block so the context lists are refreshed even if
					// clearing throws.
					ContextHelper.RefreshContexts();
                    this.Cursor = Cursors.Default;
                }
			}            
        }
        #endregion 

        /// <summary>
        /// Event handler (click) for the 'Disconnect' Button.
        /// </summary>
        private void disconnectButton_Click(object sender, EventArgs e)
		{			
			// Disconnect runs before the button states are switched, so the controls change only
			// after the repository has been released.
			Disconnect();			
			activateButtonsOnDisconnect();
        }

        /// <summary>
        /// Unchecking both radio buttons does not rebuild the tree, because their CheckedChanged
        /// handlers act only when Checked is true.
        /// </summary>
        private void resetExplorer()
        {
            // Reset explorer tab
            this.treeViewBuilder.Clear();
            this.explorerSelectionBox.Text = "(no selection)";
            this.dataGridView1.DataSource = null;
            this.classRadioButton.Checked = false;
            this.skosRadioButton.Checked = false;
        }
        
        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            AboutWindow aboutWindow = new AboutWindow();
            // Shown without blocking, so the main window stays usable while it is open.
            aboutWindow.Show();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

		private void evaluateConstructQueryButton_Click(object sender, EventArgs e)
		{
			ExecuteConstructQuery();
		}

		/// <summary>
		/// Runs a SPARQL CONSTRUCT or DESCRIBE query and writes its result as text in the format
		/// chosen in the format box. The query streams its statements straight into an RDFWriter
		/// backed by a StringWriter. Syntax and evaluation errors are shown in a dialog; other
		/// exceptions propagate after the connection is closed.
		/// </summary>
		private void processConstructQuery(string queryString)
		{
            // valueOf resolves the format by the display name held in the combo box.
            var format = RDFFormat.valueOf(constructQueryFormatBox.SelectedItem.ToString());
		
            java.io.StringWriter sw = new java.io.StringWriter();
			RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
			try
			{
				GraphQuery graphQuery = conn.prepareGraphQuery(QueryLanguage.SPARQL, queryString);

				// The registry maps the format to a writer factory, and the writer it returns
				// writes into sw.
				RDFWriter writer = ((RDFWriterFactory)RDFWriterRegistry.getInstance().get(format)).getWriter(sw);
                
				// evaluate pushes each result statement to the writer as a handler, so no result
				// list is held in memory.
				graphQuery.evaluate(writer);
			}
			catch (MalformedQueryException e) 
			{
				MessageBox.Show(e.Message, "SPARL syntax error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (QueryEvaluationException e) 
			{
				MessageBox.Show(e.Message, "SPARQL error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				conn.close();
			}

			// Also runs after a handled error, replacing the box with whatever the writer had
			// produced, possibly nothing.
			constructQueryResultBox.Clear();
			constructQueryResultBox.AppendText(sw.ToString());
		}

		private void constructQueryResultClearButton_Click(object sender, EventArgs e)
		{
			// The save, add, remove and context controls act on the result text, so they are
			// disabled once it is gone.
			constructQueryResultBox.Clear();
            constructQueryResultSaveButton.Enabled = false;
            addResultButton.Enabled = false;
            removeResultButton.Enabled = false;
            constructTabContextComboBox.Enabled = false;
		}

		private void clearConstructQueryButton_Click(object sender, EventArgs e)
		{
			constructQueryTextBox.Clear();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			// The format chosen now only sets the file extension and dialog filter; the text is
			// saved as it stands.
			var format = RDFFormat.valueOf(constructQueryFormatBox.SelectedItem.ToString());
			
			saveToFile(format, constructQueryResultBox.Text);
		}

		/// <summary>
		/// Writes a string to a file chosen by the user; the format only builds the dialog filter.
		/// For a format named "Turtle" with default extension "ttl" the filter is "Turtle files
		/// (*.ttl)|*.ttl|All files (*.*)|*.*", with the first entry preselected. Cancelling the
		/// dialog writes nothing.
		/// </summary>
		private void saveToFile(RDFFormat format, string contents)
		{
			Stream myStream;
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			string ext = "*." + format.getDefaultFileExtension();
			saveFileDialog.Filter = format.getName() + " files (" + ext + ")|" + ext + "|All files (*.*)|*.*"; 
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.RestoreDirectory = true;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if ((myStream = saveFileDialog.OpenFile()) != null)
				{
					StreamWriter wrt = new StreamWriter(myStream);
					wrt.Write(contents);
					// Closing the writer flushes its buffer; the stream is closed afterwards.
					wrt.Close();
					myStream.Close();
				}
			}
		}

		private void saveExportButton_Click(object sender, EventArgs e)
		{
			// Same as saveButton_Click, but takes the export tab's format and text.
			var format = RDFFormat.valueOf(exportFormatBox.SelectedItem.ToString());
			
			saveToFile(format, exportTextBox.Text);
		}

        /// <summary>
        /// Lets the user pick a file and stores only its path; the file is opened and closed at
        /// once, so a file that cannot be opened leaves the path box unchanged.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();

            URI context = null;

            if(addTabContextBox.Text != "" && !"(entire repository)".Equals(addTabContextBox.Text))
            {
                context = SesameRepositoryHelper.ValueFactory.createURI(addTabContextBox.Text);
            }
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                Stream myStream;
                if ((myStream = dialog.OpenFile()) != null)
                {
                    addTabFileTextBox.Text = dialog.FileName;
                    myStream.Close();
                }
            }
        }

        /// <summary>
        /// Uploads a file into the current repository, or, when a background import is running,
        /// cancels it, so the same button serves as Add and Cancel. Inputs are checked, the user
        /// confirms an add or replace, the format is fixed by name or by file extension, and then
        /// the import runs inline or on ImportHelper's worker.
        /// </summary>
        private void addTabUploadButton_Click(object sender, EventArgs e)
        {
        
            #region User Input Checks

            if(radioButtonVirtuosoSesame.Checked && !addTabContextBox.Text.ToLower().StartsWith("http://"))
            {
                 MessageBox.Show("When you using OpenLink Virtuoso you must specify a graph/context URI. Please select one or enter a new one. The context must start with 'http://'.", "Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {

                bool isAsyncImport = checkBoxAsyncImport.Checked;

                //To add content we must provide an async operation.
                //Therefor we use the addFeedbackTextBox to write progress feedback.
                //and we also need the button which infleunces the async operation.
                if (isAsyncImport)
                {
                    // The worker reports progress through these static references, so they are set
                    // before the busy check and before any start.
                    ImportHelper.addFeedbackTextBox = this.addFeedbackTextBox;
                    ImportHelper.addTabUploadButton = this.addTabUploadButton;
                }

                //Check if an async operation is already in place, cancel it.
                if (isAsyncImport && ImportHelper.AsyncWorker.IsBusy)
                {
                    addTabUploadButton.Enabled = false;
                    addFeedbackTextBox.AppendText("Cancelling...\r\n");
                    ImportHelper.AsyncWorker.CancelAsync();                
                }
                else
                {

                    addFeedbackTextBox.Text = "";

                    #region Prepare for async or synchron

                    if (isAsyncImport)
                    {
                        // The label becomes "Cancel" so that the next click reaches the cancel
                        // branch above; the abort and No paths below set it back to "Add".
                        addTabUploadButton.Text = "Cancel";

                        //Init the progress bar
                        progressBarImport.Value = 0;

                        //Build the progress bar
                        progressBarImport.Visible = checkBoxProgressBar.Checked;

                        if(ImportHelper.CheckIsRemoteFile(addTabFileTextBox.Text))
                        {

                            // Unchecking here makes ProgressBarEnabled false when the worker is
                            // configured below.
                            checkBoxProgressBar.Checked = false;

                            MessageBox.Show("Progress bar is disabled for remote files.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                        
                    }
                                        
                    addFeedbackTextBox.Clear();
                    
                    #endregion

                    bool replace = replaceCheckBox.Checked;

                    string filePath = addTabFileTextBox.Text;
                    string selectedFormat = uploadFormatComboBox.SelectedItem as string;
                    URI context = null;

                    // An empty box or the sentinel leaves context null, meaning the data goes to
                    // the repository without a named context.
                    if (addTabContextBox.Text != "" && !"(entire repository)".Equals(addTabContextBox.Text))
                    {
                        context = SesameRepositoryHelper.ValueFactory.createURI(addTabContextBox.Text);
                    }

                    DialogResult decision = DialogResult.No;

                    string msg = string.Empty;
                    if (replace)
                    {
                        if (context == null)
                        {
                            msg = "All existing data in the repository will be replaced! Do you wish to proceed?";
                        }
                        else
                        {
                            msg = "All existing data in context <" + context.stringValue() + "> will be replaced! Do you wish to proceed?";
                        }

                        decision = MessageBox.Show(msg, "Confirm replace operation",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (context == null)
                        {
                            // Only the last part of the path is shown in the dialog; the full path
                            // is used for the import.
                            msg = "Contents of file " + PlatformHelper.GetLastPartOfPath(filePath)
                           + " will be added to the repository.\r\n Do you wish to proceed?";
                        }
                        else
                        {
                            msg = "Contents of file " + PlatformHelper.GetLastPartOfPath(filePath)
                           + " will be added to context <" + context.stringValue() + ">.\r\n Do you wish to proceed?";
                        }

                        decision = MessageBox.Show(msg, "Confirm upload operation",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    }

                    #endregion

                    if (decision == DialogResult.Yes)
                    {

                        // The history entry is written before the format check, so a file whose
                        // format cannot be detected is still recorded.
                        ImportHelper.AddNewImportEntry(addTabFileTextBox.Text, listBoxFileImportHistory);

                        this.Cursor = Cursors.WaitCursor;
                        addFeedbackTextBox.Clear();
                              
                        RDFFormat format;
                        if ("(autodetect)".Equals(selectedFormat))
                        {
                            // Detection uses only the file name, for example its extension; null
                            // means no format is registered for it.
                            format = RDFFormat.forFileName(filePath);
                            if (format == null)
                            {
                                addFeedbackTextBox.AppendText("File format autodetection failed.\r\n");
                                addFeedbackTextBox.AppendText("Operation aborted.\r\n");
                                addTabUploadButton.Text = "Add";
                                this.Cursor = Cursors.Default;
                                return;
                            }
                        }
                        else
                        {
                            // An explicit choice is resolved by format name, as in
                            // processConstructQuery.
                            format = RDFFormat.valueOf(selectedFormat);
                        }

                        if (replace)
                        {
                            addFeedbackTextBox.AppendText("Replacing data in ");
                            if (context != null)
                            {
                                addFeedbackTextBox.AppendText(" context " + context.stringValue());
                            }
                            else
                            {
                                addFeedbackTextBox.AppendText(" repository ");
                            }
                            addFeedbackTextBox.AppendText("with contents of file " + filePath + "...\r\n");
                        }
                        else
                        {
                            addFeedbackTextBox.AppendText("Adding " + filePath);
                            if (context != null)
                            {
                                addFeedbackTextBox.AppendText(" to context " + context.stringValue());
                            }
                            addFeedbackTextBox.AppendText("...\r\n");
                        }

                        if (isAsyncImport)
                        {
                            // The worker reads every setting from these static fields, so all of
                            // them must be assigned before RunWorkerAsync.
                            ImportHelper.fileLocation = filePath;
                            ImportHelper.replace = replace;
                            ImportHelper.context = context;
                            ImportHelper.format = format;
                            ImportHelper.ProgressBarEnabled = checkBoxProgressBar.Checked;
                            ImportHelper.ProgressBarImport = this.progressBarImport;
                            // Converts the chunk-size control's decimal value through its text
                            // form.
                            ImportHelper.ChunkSize = int.Parse(numericUdChunkSize.Value.ToString());
                            ImportHelper.IsRemoteFile = ImportHelper.CheckIsRemoteFile(filePath);
                            ImportHelper.labelAvailableMemory = this.labelAvailableMB;
                            ImportHelper.labelCPU = this.labelProcessorTime;
                            ImportHelper.labelPrivateMemory = this.labelPrivateBytes;
                            ImportHelper.IsPcEnabled = this.checkEnablePC.Checked;
                            // Returns at once; the import continues on the worker while this
                            // handler resets the cursor below.
                            ImportHelper.AsyncWorker.RunWorkerAsync();
                        }
                        else
                        {
                            // Blocks the UI thread until the import finishes; namespaces and
                            // contexts are then reloaded because the file may have added both.
                            ImportHelper.SynchronousImport(filePath, replace, context, format, addFeedbackTextBox);

                            //Refreshing the namespace and context info
                            NamespaceHelper.RefreshNamespacesTable();
                            ContextHelper.RefreshContexts();

                        }

                        // In the background case this runs while the import is still going.
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        // The user declined, so the button goes back to Add; feedback and history
                        // stay as they are.
                        addTabUploadButton.Text = "Add";
                    }
                }
            }
        }

        #region Event handling for 'namespaces' tab

        /// <summary>
        /// Copies the whole namespace table into the store: all stored namespaces are cleared and
        /// each valid row is bound again, in a single transaction that is rolled back on a store
        /// error. It does nothing without a current repository or before the table is initialized.
        /// The namespace dictionaries are then refreshed even if the store update failed.
        /// </summary>
        void namespace_Changed(object sender, EventArgs e)
        {
            if (SesameRepositoryHelper.CurrentRepository != null && NamespaceHelper.NamespacesTableInitialized)
            {
                RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
                // With autocommit off, the clear and the re-binding commit together, so a failure
                // does not leave the store with no namespaces.
                conn.setAutoCommit(false);

                try
                {
                    conn.clearNamespaces();
                    foreach (DataRow nsRow in NamespaceHelper.NamespacesTable.Rows)
                    {
                        // Check if row has been deleted
                        if (DataRowState.Detached.Equals(nsRow.RowState) || nsRow.IsNull(0) || nsRow.IsNull(1))
                        {
                            // Yes: skip this row
                            continue;
                        }

                        // The "as" casts give null for non-string cells; rows with null cells were
                        // already skipped above.
                        string prefix = nsRow[0] as string;
                        string ns = nsRow[1] as string;

                        // Bind the namespace to the prefix in the Sesame Repository
                        conn.setNamespace(prefix, ns);
                    }
                    conn.commit();
                }
                catch (org.openrdf.OpenRDFException)
                {
                    MessageBox.Show("Error updating namespaces in store");
                    conn.rollback();
                }
                finally
                {
                    conn.close();
                }

                try
                {
                    // Refresh the namespaces dictionary (this also applies update of the combobox)
                    NamespaceHelper.RefreshNamespaceDictionaries();
                }
                catch (SesameWindowsClientException ex)
                {
                    MessageBox.Show("Error updating namespaces: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Each of these buttons adds one fixed, widely used prefix and namespace pair to the
        /// table.
        /// </summary>
        private void skosButton_Click(object sender, EventArgs e)
        {
            NamespaceHelper.AddNamespaceToTable("skos", "http://www.w3.org/2004/02/skos/core#");
        }

        private void rdfButton_Click(object sender, EventArgs e)
        {
            NamespaceHelper.AddNamespaceToTable("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
        }

        private void rdfsButton_Click(object sender, EventArgs e)
        {
            NamespaceHelper.AddNamespaceToTable("rdfs", "http://www.w3.org/2000/01/rdf-schema#");
        }

        private void dcButton_Click(object sender, EventArgs e)
        {
            NamespaceHelper.AddNamespaceToTable("dc", "http://purl.org/dc/elements/1.1/");
        }

        private void owlButton_Click(object sender, EventArgs e)
        {
            NamespaceHelper.AddNamespaceToTable("owl", "http://www.w3.org/2002/07/owl#");
        }

        private void xsdButton_Click(object sender, EventArgs e)
        {
            NamespaceHelper.AddNamespaceToTable("xsd", "http://www.w3.org/2001/XMLSchema#");
        }

        private void foafButton_Click(object sender, EventArgs e)
        {
            NamespaceHelper.AddNamespaceToTable("foaf", "http://xmlns.com/foaf/0.1/");
        }
        #endregion

        private void clearTableResultButton_Click(object sender, EventArgs e)
        {
            // An empty DataTable instead of null keeps the grid bound while showing no rows.
            queryResultGridView.DataSource = new DataTable();
            selectQueryResultLabel.Text = string.Empty;

        }

        /// <summary>
        /// The flag must be set before FillHierarchyTree, which reads it to choose the SKOS or the
        /// class hierarchy; Clear empties the old tree first.
        /// </summary>
        private void skosRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (skosRadioButton.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                treeViewBuilder.ShowSKOSHierarchy = true;
                treeViewBuilder.Clear();
                treeViewBuilder.FillHierarchyTree();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same as the SKOS handler but with the flag false, so the class hierarchy is built.
        /// </summary>
        private void classRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (classRadioButton.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                treeViewBuilder.ShowSKOSHierarchy = false;
                treeViewBuilder.Clear();
                treeViewBuilder.FillHierarchyTree();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the context the tree builder works in; the sentinel gives null for the whole
        /// repository. The tree is only refilled when a hierarchy mode is active, and here without
        /// a Clear call first.
        /// </summary>
        private void browseContextBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            String context = browseContextBox.SelectedItem as String;
            URI cntxt = null;
            if (!"(entire repository)".Equals(context))
            {
                cntxt = SesameRepositoryHelper.ValueFactory.createURI(context);               
            }
            this.treeViewBuilder.Context = cntxt;
            if (classRadioButton.Checked || skosRadioButton.Checked)
            {
                this.treeViewBuilder.FillHierarchyTree();
            }            
        }

        /// <summary>
        /// Connects either to a repository held by the local repository manager or to a native
        /// store folder elsewhere on disk. A folder must pass four checks in order (exists, is a
        /// directory, is a native store, is not loadable through the manager), and each failure
        /// shows a message, resets the cursor and returns. After a successful connect, namespaces,
        /// contexts, import history and the button states are refreshed. If neither option is
        /// checked, only these refresh steps run.
        /// </summary>
        private void localConnectButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            connectionStatusLabel.Text = String.Empty;


            // Working with files already managed by repository manager
            if (rbuttonLocalFromRepManager.Checked)
            {
                // Retrieving the repository definition for the selected repo
                RepositoryKey repoKeyForSelectedRepoName = localRepComboBox.SelectedItem as RepositoryKey;
                // The repository is looked up by the Id of the selected RepositoryKey, and that Id
                // also becomes the current repository ID below.
                SesameRepositoryHelper.SetCurrentRepository(SesameRepositoryHelper.LocalRepositoryManager.getRepository(repoKeyForSelectedRepoName.Id), false, false);
                SesameRepositoryHelper.CurrentRepositoryID = repoKeyForSelectedRepoName.Id;

                connectionStatusLabel.Text = "Successfully connected to local repository ";
                connectionStatusLabel.Text += SesameRepositoryHelper.CurrentRepositoryID;

            }

            // Working with repositories stored somewhere else in the hard drive
            else if (rbuttonFromDisk.Checked)
            {

                this.Cursor = Cursors.WaitCursor;
                java.io.File repositoryDir = new java.io.File(textBoxDiskRepository.Text);

                // First we check that the file exists
                if (!repositoryDir.exists())
                {
                    MessageBox.Show("The file does not exist: " + textBoxDiskRepository.Text, "File not found");
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Then that the file is of 'Directory' type
                if (!repositoryDir.isDirectory())
                {
                    MessageBox.Show("Not a folder: " + textBoxDiskRepository.Text, "Not a folder");
                    this.Cursor = Cursors.Default;
                    return;
                }
                
                // Then that it is a native store folder
                if (!SesameRepositoryHelper.IsDiskBasedAdunaNativeStore(repositoryDir))
                {
                    MessageBox.Show("Not a native store: " + textBoxDiskRepository.Text, "Not a native store");
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Then check that it is not manageable through the repository manager
                if (SesameRepositoryHelper.IsRepositoryLoadableThroughLocalRepositoryManager(repositoryDir.getAbsolutePath()))
                {
                    MessageBox.Show("You can load this repository through the repository manager. Please use this option instead. Opening your repository has been canceled.", "Warning");
                    this.Cursor = Cursors.Default;
                    return;
                }

                try
                {
                    // Wraps the folder in a native store and then a SailRepository; initialize
                    // must run before getConnection.
                    NativeStore nativeStore = new NativeStore(repositoryDir);



                    //Create Repository object
                    SailRepository repositoryToLoad = new SailRepository(nativeStore);

                    //Initializing the repo connection
                    repositoryToLoad.initialize();

                    // Opening and closing a connection at once makes failures to read the store
                    // surface inside this try.
                    RepositoryConnection conn = repositoryToLoad.getConnection();
                    conn.close();


                    //Set the repository we just instantiated as our current repository
                    SesameRepositoryHelper.SetCurrentRepository(repositoryToLoad, false, true);

                    //Generate a unique repository id based on the disk path given
                    SesameRepositoryHelper.CurrentRepositoryID = SesameRepositoryHelper.GenerateRepoIdFromDisk(textBoxDiskRepository.Text);

				
                    connectionStatusLabel.Text = "Successfully connected to local repository ";
                    connectionStatusLabel.Text += "from disk: " + SesameRepositoryHelper.CurrentRepositoryID;
                }
                catch (Exception ex)
                {
                    // Any failure while opening the store leaves the current repository unchanged
                    // and skips all refresh steps.
                    MessageBox.Show("Error: " + ex.Message, "Error");
                    this.Cursor = Cursors.Default;
                    return;
                }
            }

            // Refresh the namespaces table
            NamespaceHelper.RefreshNamespacesTable(); 
            
            // Refresh the contexts
            ContextHelper.RefreshContexts();
            // add import entries
            ImportHelper.RefreshImportEntries(this.listBoxFileImportHistory);
            PrepareForUserInput();
            
            activateButtonsOnConnect();
            // The "connectButton" of the Local groupBox
            localConnectButton.Enabled = false;
            localDisconnectButton.Enabled = true;

            // Retrieved namespaces are selected by default after each connect.
            cboxNSAllRetrieved.Checked = true;
            cboxNSAllRetrieved.Enabled = true;
            cboxNSUserSupplied.Enabled = true;

            this.Cursor = Cursors.Default;
        }

		/// <summary>
		/// Removes the statements of the current construct result from the repository. The result
		/// text is parsed back into a temporary in-memory repository using the format chosen in the
		/// format box, so the text must be in that format. Each parsed statement is then removed
		/// from the current repository, in the chosen context or without one, within one
		/// transaction. Empty result text removes nothing.
		/// </summary>
		private void removeResultButton_Click(object sender, EventArgs e)
		{			
			String message = String.Empty;
			
			URI context = null;
			if (!"(entire repository)".Equals(constructTabContextComboBox.Text))
			{
				context = SesameRepositoryHelper.ValueFactory.createURI(constructTabContextComboBox.Text);
			}
			if (context != null)
			{
				message = "This will remove the result of the query from the context <" + context + "> ! Do you wish to proceed?";
			}
			else
			{
				message = "This will remove the result of the query from the repository! Do you wish to proceed?";
			}
			
			DialogResult decision = MessageBox.Show(message, "Confirm remove operation",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

			if (decision == DialogResult.Yes)
			{
                this.Cursor = Cursors.WaitCursor;						

				string queryResult = constructQueryResultBox.Text;

				if (!String.IsNullOrEmpty(queryResult))
				{
					var format = RDFFormat.valueOf(constructQueryFormatBox.SelectedItem.ToString());
					
					// The temporary store exists only for this parse and is shut down in the
					// finally block.
					Repository myRepository = new SailRepository(new MemoryStore());
					myRepository.initialize();
					
					RepositoryConnection memConnection = myRepository.getConnection();
					RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
					
                    conn.setAutoCommit(false);
					try
					{
                      // An empty base URI is passed, so only absolute URIs in the text resolve as
                      // written.
                      memConnection.add(new java.io.StringReader(queryResult),
							"", format);
						// Wildcards in all three positions return every parsed statement.
						RepositoryResult removeMatches = memConnection.getStatements(null, null, null, true);

						while (removeMatches.hasNext())
						{
							Statement statement = removeMatches.next() as Statement;
							
							if (context != null)
							{
								// Passing the context limits the removal to that context; the
								// other branch passes only the statement.
								conn.remove(statement, context);
							}
							else
							{
								conn.remove(statement);
							}
						}

                        // Commits once after the loop, so either all removals are applied or, if
                        // an exception reaches the catch, none are committed.
                        conn.commit();
                       

						removeMatches.close();
					}
					catch (java.lang.Exception ex)
					{
						MessageBox.Show(ex.getMessage(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					finally
					{
                        // All three resources are released and contexts refreshed whether or not
                        // the removal succeeded.
                        conn.close();
						memConnection.close();
						myRepository.shutDown();

						ContextHelper.RefreshContexts();

                        this.Cursor = Cursors.Default;
                    }
				}
				// Also covers the empty-result case, where no finally block runs.
				this.Cursor = Cursors.Default;
			}
		}
	}
}
