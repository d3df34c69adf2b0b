/*
 * Imports RDF data from a local file or an HTTP(S) URL into the current repository, either
 * synchronously with text feedback or on a shared BackgroundWorker. Callers set the public static
 * fields (location, format, context, replace flag, chunk size, progress and performance switches,
 * UI controls) before starting AsyncWorker. bwAsync_DoWork reads those fields on the worker
 * thread, can count statements with CountHandler in a first parse, then parses again with
 * RDFImportHandler, which adds each statement to one connection with autocommit off. Progress
 * travels through ReportProgress to bwAsync_ProgressChanged, and bwAsync_RunWorkerCompleted
 * restores the UI and refreshes namespaces and contexts on success. Commit and rollback go through
 * ImportCommit and ImportRollback, and a per-repository db4o file records the imported file names.
 */
using System;
using System.Windows.Forms;
using System.IO;
using org.openrdf.rio;
using org.openrdf.repository;
using System.ComponentModel;
using System.Collections.Generic;
using org.openrdf.model;
using java.io;
using java.net;
using org.openrdf;
using org.openrdf.rio.ntriples;
using org.openrdf.rio.rdfxml;
using org.openrdf.rio.turtle;
using org.openrdf.rio.trig;
using org.openrdf.rio.trix;
using SesameWindowsClient.Definitions;


namespace SesameWindowsClient.Helpers
{
    public static class ImportHelper
    {
        /// <summary>
        /// Location of the asynchronous import; bwAsync_DoWork opens it as a URL when IsRemoteFile
        /// is true and as a local file otherwise, and also passes it to the parser as the base URI.
        /// </summary>
        public static String fileLocation;

        /// <summary>
        /// When true, the target context is cleared on the same connection before parsing, so the
        /// clear and the new data are committed together when commits are supported.
        /// </summary>
        public static Boolean replace;

        /// <summary>
        /// Target context for every imported statement; null adds statements without a forced
        /// context.
        /// </summary>
        public static org.openrdf.model.URI context;

        /// <summary>
        /// Chooses the parser through GetParser; a format outside the five supported ones makes
        /// bwAsync_DoWork throw before any connection is opened.
        /// </summary>
        public static RDFFormat format;

        public static TextBox addFeedbackTextBox;

        public static Button addTabUploadButton;

        public static Boolean ProgressBarEnabled;

        public static ProgressBar ProgressBarImport;

        /// <summary>
        /// Statements per progress step and, for remote repositories, per intermediate commit; it
        /// must be positive because handleStatement takes the count modulo this value.
        /// </summary>
        public static int ChunkSize;

        /// <summary>
        /// Upper bound applied to ChunkSize when the source is a URL, e.g. ChunkSize 2000 becomes
        /// 500 while 300 stays 300.
        /// </summary>
        private static int MaximumRemoteChunkSize = 500;

        /// <summary>
        /// Set by callers, typically from CheckIsRemoteFile; it selects URL streaming and disables
        /// the counting pass.
        /// </summary>
        public static Boolean IsRemoteFile;

        //for measuring performance
        private static DateTime startTime;
        public static System.Windows.Forms.Label labelAvailableMemory;

        public static System.Windows.Forms.Label labelCPU;

        public static System.Windows.Forms.Label labelPrivateMemory;

        public static String CurrentImportLog
        {
            get
            {
                return GenerateImportLogName(SesameRepositoryHelper.CurrentRepositoryID);
            }
        }

        /// <summary>
        /// Builds the log path from the storage base directory, e.g. base "C:\data" and ID "repo1"
        /// give "C:\data\repo1ImportLog".
        /// </summary>
        public static String GenerateImportLogName(String RepositoryID)
        {

            String ret = SesameRepositoryHelper.DataStorageBaseDir;                

            ret += Path.DirectorySeparatorChar + RepositoryID + "ImportLog";

            return ret;

        }

        /// <summary>
        /// Created lazily by AsyncWorker and reused by every later import, so its event handlers
        /// are attached once.
        /// </summary>
        private static BackgroundWorker asyncWorker = null;

        /// <summary>
        /// This property returns whether a file to be imported should be counted first (so that a as a more precise progress bar can be used), or if it should
        /// just be imported without knowing the number of statements beforehand.
        /// </summary>
        private static Boolean GetTotalCountFirst
        {
            get
            {
                // Counting needs a second pass over the input, which is only done for local files,
                // because the stream is reopened with a FileInputStream.
                return ImportHelper.ProgressBarEnabled && !ImportHelper.IsRemoteFile;
            }
        }

        //This function is for a quick and convenient way to import a file synchronously. No count or nice progress
        //bar here, only regular messages of what's going on in the UI
        public static void SynchronousImport(String fileLocation, Boolean replace, org.openrdf.model.URI context, RDFFormat format, TextBox addFeedbackTextBox)
        {
            //See whether we are dealing with a remote file first, if it's remote, we should use a different approach
            if (fileLocation.ToLower().StartsWith("http://") || fileLocation.ToLower().StartsWith("https://"))
            {

                // Only http and https are treated as remote here; any other location goes to the
                // java.io.File branch.
                URL remoteUrl = new URL(fileLocation);
                RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
                // With autocommit off, the clear and the add form one unit that ImportCommit or
                // ImportRollback finishes.
                conn.setAutoCommit(false);
                
                try
                {

                    if (replace)
                    {
                        // Runs on the same uncommitted connection, so a later rollback restores
                        // the cleared data when commits are supported; without commit support the
                        // clear is not undone.
                        conn.clear(new Resource[] { context });
                    }
                    // The location doubles as base URI for relative IRIs; an empty context array
                    // leaves contexts as the data defines them.
                    if(context!=null)
                        conn.add(remoteUrl, fileLocation, format, new Resource[] { context });
                    else
                        conn.add(remoteUrl, fileLocation, format, new Resource[] {  });
                    // ImportCommit does nothing when the repository lacks commit support, so
                    // statements then rely on the connection's own behaviour.
                    ImportCommit(conn);                    
                    addFeedbackTextBox.AppendText("Import operation completed successfully.\r\n");
                }
                catch (OpenRDFException e)
                {

                    addFeedbackTextBox.AppendText("Error while performing update: " + e.Message + "\r\n");
                    // Parse and store errors end in a rollback and an "Aborted." line instead of
                    // propagating to the caller.
                    ImportRollback(conn);
                    addFeedbackTextBox.AppendText("Aborted.\r\n");

                }
                catch (java.io.IOException e)
                {
                    addFeedbackTextBox.AppendText("Error while reading URL: " + e.Message + "\r\n");                    

                    ImportRollback(conn);
                    addFeedbackTextBox.AppendText("Aborted.\r\n");
                }
                finally
                {
                    conn.close();
                }

            }
            else
            {
                // A missing file is reported in the text box without opening a connection.
                java.io.File f = new java.io.File(fileLocation);
                if (f.exists())
                {

                    RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
                    //turn auto commit off
                    conn.setAutoCommit(false);

                    try
                    {

                        if (replace)
                        {
                            // Same clear-then-add sequence as the remote branch, on a connection
                            // with autocommit off; only OpenRDFException is caught here.
                            conn.clear(new Resource[] { context });
                        }
                        if(context != null)
                            conn.add(f, fileLocation, format, new Resource[] { context });
                        else
                            conn.add(f, fileLocation, format, new Resource[] { });

                        ImportCommit(conn);                        
                        addFeedbackTextBox.AppendText("Update complete.\r\n");

                    }
                    catch (OpenRDFException e)
                    {
                        addFeedbackTextBox.AppendText("Error while performing update: " + e.Message + "\r\n");                        
                        ImportRollback(conn);
                        addFeedbackTextBox.AppendText("Aborted.\r\n");
                    }
                    finally
                    {
                        conn.close();
                    }
                }
                else
                {

                    addFeedbackTextBox.AppendText("File not found: " + fileLocation + "\r\n");
                    addFeedbackTextBox.AppendText("Aborted.\r\n");

                }

            }
        }

        //this function is for importing a file asynchronously, see if a file is local or remote and call the appropriate import function
        public static void bwAsync_DoWork(object sender, DoWorkEventArgs e)
        {

            // Counters are created only when IsPcEnabled is set; bwAsync_ProgressChanged reads
            // them under the same flag.
            InitPerformanceCounters();

            BackgroundWorker bwAsync = sender as BackgroundWorker;
            // Stored in a static field so bwAsync_RunWorkerCompleted, which runs on the UI thread,
            // can compute the elapsed time.
            startTime = DateTime.Now;

            //Get a parser for the file at hand and wrap it in a file input stream for faster importing
            RDFParser parser = GetParser(format);

            // An exception thrown here reaches bwAsync_RunWorkerCompleted as e.Error, where it is
            // shown in the text box and a message box.
            if (parser == null)
                throw new System.Exception("Aborted. Unsupported RDF syntax!");

            java.io.File f = new java.io.File(fileLocation);

            java.io.InputStream inputStream;
            
            if (IsRemoteFile)
            {
                URL remoteURL = new URL(fileLocation);
                inputStream = remoteURL.openStream();
            }
            else
            {
                inputStream = new java.io.FileInputStream(f);
            }

            if (!IsRemoteFile && !f.exists())
            {
                throw new System.Exception("Aborted. File not found: " + fileLocation + "\r\n");                
            }

            
            // One connection serves the clear, every add and the final commit; it is closed in the
            // finally block below.
            RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();

            if (replace)
            {
                conn.clear(new Resource[] { context });
            }

            //Before repository commit, before import to repository, use "setAutoCommit(false)" method to skip to 
            //turn off the repository auto transaction mode for corresponding performance.
            if (conn.isAutoCommit())
            {
                // Some stores reject disabling autocommit, so the import goes on with a warning
                // and statements may then be stored as they are added.
                try
                {
                    conn.setAutoCommit(false);
                }
                catch (System.Exception) { 
                    bwAsync.ReportProgress(-1, "message:Warning: Current triple store does NOT support AutoCommit=false!\r\n");                    
                }
            }

            try
            {
                // Stays -1 when counting is skipped; RDFImportHandler only uses it when
                // GetTotalCountFirst is true.
                int total = -1;

                //1. First find out how many statements there are in total by using a handler called CountHandler, but only if 
                //the file is not remote.
                if (GetTotalCountFirst)
                {

                    bwAsync.ReportProgress(-1, "message:Getting the number of statements to be imported...\r\n");                    

                    // First pass: counts statements without storing anything, so the second pass
                    // can report percentages.
                    ImportHelper.CountHandler countHandler = new CountHandler(bwAsync, e);
                    parser.setRDFHandler(countHandler);
                    try
                    {
                        parser.parse(inputStream, fileLocation);
                    }
                    catch (StopException)
                    {
                        // Cancellation during counting happens before any data is added, so
                        // nothing needs a rollback.
                        bwAsync.ReportProgress(-1, "message:No statements imported.\r\n");
                        //in case of errors we still want to be good
                        conn.close();
                        inputStream.close();
                        return;
                    }                    

                    bwAsync.ReportProgress(-1, "message:Importing " + countHandler.GetCount + " statements...\r\n");

                    total = countHandler.GetCount;
                    //Reset stream
                    inputStream.close();
                    // The first parse consumed the stream, so the local file is opened again for
                    // the import pass.
                    inputStream = new java.io.FileInputStream(f);
                }

                //Then perform the actual import
                if (IsRemoteFile)
                {
                    // Remote sources are capped at MaximumRemoteChunkSize, which shortens the
                    // intervals between progress reports and remote commits.
                    ChunkSize = ImportHelper.IsRemoteFile ? System.Math.Min(ChunkSize, MaximumRemoteChunkSize) : ChunkSize;
                    bwAsync.ReportProgress(-1, "message:Chunk size reduced to: " + ChunkSize + ".\r\n");                    
                }
                // Second pass: each statement goes to the connection, with progress, chunk commits
                // and cancellation handled per statement.
                parser.setRDFHandler(new RDFImportHandler(conn, bwAsync, e, context, total));

                parser.parse(inputStream, fileLocation);

                bwAsync.ReportProgress(-1, "message:Committing... \r\n");
                
                // After the parse the progress bar is set to 20 while committing and to 100 once
                // the commit returns.
                if (ProgressBarEnabled)
                {
                    bwAsync.ReportProgress(20);
                }

                ImportCommit(conn);

                if (ProgressBarEnabled)
                {
                    bwAsync.ReportProgress(100);
                }


            }
            catch (StopException stopEx)
            {
                // Cancellation is reported without rollback or rethrow; the count shows how many
                // statements earlier chunk commits already stored.
                bwAsync.ReportProgress(-1, "message:Aborted. Stop signal received. Number of statements imported: " + stopEx.StatementsImported + ".\r\n");

            }            
            catch (OpenRDFException sailEx)
            {

                if (SesameRepositoryHelper.IsCommitSupported)
                    bwAsync.ReportProgress(-1, "message:Error occurred. Performing rollback.\r\n");
                else
                    bwAsync.ReportProgress(-1, "message:Error occurred. Rollback not supported by this repository.\r\n");
                ImportRollback(conn);
                // Rethrown after the rollback so the worker completes with e.Error set, and the UI
                // reports a failure rather than success.
                throw sailEx;

            }
            finally
            {
                inputStream.close();
                // Runs on success, cancellation and error alike, releasing the stream and
                // connection opened above.
                conn.close();
            }

        }

        //This is the displayer of the progress for asynchronous imports
        public static void bwAsync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Runs on the UI thread after every import, so the button becomes usable again
            // whatever the outcome.
            addTabUploadButton.Text = "Add";
            addTabUploadButton.Enabled = true;

            // Errors come from exceptions thrown out of bwAsync_DoWork; cancellation comes from
            // handlers setting e.Cancel before throwing StopException.
            if (e.Error != null)
            {
                addFeedbackTextBox.AppendText("Import operation failed with an error: " + e.Error.Message + ".\r\n");
                MessageBox.Show(e.Error.Message);
            }
            if (e.Cancelled)
            {
                addFeedbackTextBox.AppendText("Import operation canceled by user.\r\n");
            }
            //It's important that the error is not null, otherwise this completed event will consider it a success event
            if (e.Error == null && !e.Cancelled)
            {

                // 1. If the sail implementation supports snapshot isolation, the new triples should now be listed
                // 2. The namespaces table should now contain the namespaces, if the file imported contained namespaces
                NamespaceHelper.RefreshNamespacesTable();
                // 3. If this repository has any contexts, the context list should now reflect it as well, if any context
                //were imported
                ContextHelper.RefreshContexts();

                // Success needs neither an error nor a cancellation, so the namespace and context
                // refreshes only follow a completed commit.
                addFeedbackTextBox.AppendText("Import operation completed successfully.\r\n");
            }

            //Show the amount of time it took to import that file
            DateTime finishTime = DateTime.Now;
            // Hours, Minutes, Seconds and Milliseconds are components of the span, so a run of
            // over a day leaves out the days.
            TimeSpan duration = finishTime - startTime;
            addFeedbackTextBox.AppendText(
                String.Format("Time elapsed: Hours:{0}, Minutes:{1}, Seconds:{2}, Milliseconds:{3}",
                duration.Hours, duration.Minutes, duration.Seconds, duration.Milliseconds));

        }

        //This is the progress messager for asynchronous imports
        public static void bwAsync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            //Update the console log
            if (e.UserState != null && ((String)e.UserState).StartsWith("message"))
            {
                // Drops the "message:" prefix, including the colon, e.g. "message:Committing..."
                // appends "Committing...".
                addFeedbackTextBox.Text += ((String)e.UserState).Substring("message".Length + 1);
            }
            else //Update the progress bar progress
                if(GetTotalCountFirst)
                    ProgressBarImport.Value = e.ProgressPercentage;
                else
                    addFeedbackTextBox.Text += e.ProgressPercentage + "\r\n";


            // Percentages go to the bar only in counting mode; otherwise the raw number, such as a
            // statement count, is appended as a line of text.
            if (IsPcEnabled)
            {

                //performance Checker
                labelAvailableMemory.Text = ramCounter.NextValue() + " MB";
                labelCPU.Text = cpuCounter.NextValue() + "%";
                // Private Bytes is divided by 1048576 to give megabytes, e.g. 52428800 bytes shows
                // as "50 MB".
                labelPrivateMemory.Text = String.Format("{0:#.##}", pmCounter.NextValue() / 1048576f) + " MB";

            }
        }

        public static BackgroundWorker AsyncWorker
        {
            get
            {
                // The worker and its three handlers are created on first access, so later imports
                // reuse the same wiring and static state.
                if (asyncWorker == null)
                {
                    asyncWorker = new BackgroundWorker();

                    //see http://msdn.microsoft.com/en-us/library/system.componentmodel.backgroundworker.aspx
                    asyncWorker.WorkerReportsProgress = true;
                    // Cancellation is honoured by the handlers, which check CancellationPending
                    // after each statement.
                    asyncWorker.WorkerSupportsCancellation = true;


                    asyncWorker.ProgressChanged += new ProgressChangedEventHandler(bwAsync_ProgressChanged);
                    asyncWorker.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(bwAsync_RunWorkerCompleted);
                    asyncWorker.DoWork +=new DoWorkEventHandler(bwAsync_DoWork);
                }

                return asyncWorker;

            }
        }

        /// <summary>
        /// Returns a new parser for NTRIPLES, RDFXML, TURTLE, TRIG or TRIX and null for any other
        /// format.
        /// </summary>
        private static RDFParser GetParser(RDFFormat format)
        {
            if (format == RDFFormat.NTRIPLES)
                return new NTriplesParser();
            else if (format == RDFFormat.RDFXML)
                return new RDFXMLParser();
            else if (format == RDFFormat.TURTLE)
                return new TurtleParser();
            else if (format == RDFFormat.TRIG)
                return new TriGParser();
            else if (format == RDFFormat.TRIX)
                return new TriXParser();
            else
                return null;
        }
        
        /// <summary>
        /// Receives parsed statements in the second pass and adds them to the shared connection,
        /// reporting progress and committing in chunks for remote repositories.
        /// </summary>
        private class RDFImportHandler : RDFHandler
        {



            /// <summary>
            /// Number of statements handled so far, reset in startRDF.
            /// </summary>
            private int count;

            private RepositoryConnection conn;

            private BackgroundWorker bwAsync;

            private DoWorkEventArgs e;

            private org.openrdf.model.URI context;

            //The total amount of imports the file will contain
            private int totalCount;
                        
            /// <summary>
            /// TotalCount is the result of the counting pass, or -1 when no count was made.
            /// </summary>
            public RDFImportHandler(RepositoryConnection conn, BackgroundWorker bwAsync, DoWorkEventArgs e, org.openrdf.model.URI context,int TotalCount)
            {
                
                this.conn = conn;

                this.bwAsync = bwAsync;

                this.e = e;

                this.context = context;

                this.totalCount = TotalCount;
                
            }

            #region RDFHandler Members

            public void endRDF()
            {
                    
            }

            public void handleComment(string comment)
            {
                    
            }

            public void handleNamespace(string prefix, string @namespace)
            {
                // Namespaces go through the same uncommitted connection, so a rollback discards
                // them together with the statements.
                conn.setNamespace(prefix, @namespace);
            }

            //Here is the actual parsing and the handler itself deciding what should be done on each
            //statement
            public void handleStatement(Statement s)
            {

                // Read for every statement, so a change made in bwAsync_DoWork before parsing,
                // such as the remote cap, applies here.
                int chunkSize = ImportHelper.ChunkSize;

                count++;
                if (context != null)
                {
                    conn.add(s, context);
                }
                else
                    conn.add(s);
                
                if(ImportHelper.GetTotalCountFirst)
                {
                    // Every 1000 statements the bar moves to count * 100 / total, e.g. 5000 of
                    // 20000 gives 25.
                    if (ImportHelper.ProgressBarEnabled && count % 1000 == 0) //Report progress after every 1000 statements to update the progress bar
                        bwAsync.ReportProgress(Convert.ToInt32(count * (100.0 / totalCount)));

                    //If the repository is remote, then commit after every customized (keeps connection alive, else we would surely get timeouts)
                    
                    if (SesameRepositoryHelper.CurrentRepositoryIsRemote)
                    {    
                        // Remote repositories are committed every chunkSize statements, so a large
                        // import is split into several transactions.
                        if (count % chunkSize == 0)
                        {
                            ImportHelper.ImportCommit(conn);                            
                        }

                    }

                }
                else
                {

                    if (count % chunkSize == 0)
                    {
                        // Without a total, the raw count is reported every chunk, e.g. 500, 1000,
                        // 1500 with a chunk size of 500, and appended to the text box.
                        bwAsync.ReportProgress(count);
                        //If the current repository is local, then commit at the end of the import only
                        if (SesameRepositoryHelper.CurrentRepositoryIsRemote)
                        {
                            ImportHelper.ImportCommit(conn);                            
                        }
                    }
                }
                
                //Stop if there is a cancellation pending - e.Cancel will not show up as true unless
                //you throw this exception
                if (bwAsync.CancellationPending)
                {
                    // Sets Cancelled for the completed event; StopException then aborts the parse
                    // and is caught in bwAsync_DoWork.
                    e.Cancel = true;

                    //see if we should inform about an amount of getting imports
                    if(SesameRepositoryHelper.CurrentRepositoryIsRemote)
                    {
                        // Rounds down to the last committed chunk, e.g. count 1234 with chunk size
                        // 500 gives 1000.
                        int iLastPackage = (count / chunkSize) * chunkSize;

                        throw new StopException(iLastPackage);
                    }
                    else
                        throw new StopException(0);
               
                    
                }

            }

            public void startRDF()
            {
                // Reset on each parse, and a 0 progress report moves the bar back to the start.
                count = 0;

                if (ImportHelper.ProgressBarEnabled)
                {
                    bwAsync.ReportProgress(count);
                }

            }

            #endregion
        }

        //This class can be used to count import statements and at the same time not insert any data
        private class CountHandler : RDFHandler
        {

            /// <summary>
            /// Statements seen in the counting pass; nothing is stored in this pass.
            /// </summary>
            private int count;

            private BackgroundWorker bwAsync;

            private DoWorkEventArgs e;

            public CountHandler(BackgroundWorker bwAsync, DoWorkEventArgs e)
            {

                this.bwAsync = bwAsync;

                this.e = e;                
            }

            #region RDFHandler Members

            public void endRDF()
            {
                // The bar reaches 100 when counting finishes; RDFImportHandler.startRDF moves it
                // back to 0 for the import pass.
                bwAsync.ReportProgress(100);
            }

            public void handleComment(string comment)
            {
            }

            public void handleNamespace(string prefix, string @namespace)
            {
            }

            public void handleStatement(Statement s)
            {
                // Checked before counting, so the StopException carries the count of the
                // statements handled before this one.
                if (bwAsync.CancellationPending)
                {
                    e.Cancel = true;
                    throw new StopException(count);
                }                    

                count++;
            }

            public void startRDF()
            {
                count = 0;

                if (ImportHelper.ProgressBarEnabled)
                {
                    // Starts the bar at 20 while counting.
                    bwAsync.ReportProgress(20);
                }

            }

            public int GetCount
            {
                get
                {
                    return count;
                }
            }

            #endregion
        }                        

        /// <summary>
        /// Returns whether a location is a remote file or not.
        /// </summary>
        /// <param name="fileLocation">A potential URL</param>
        /// <returns>Whether a given param is a remote file or not.</returns>
        public static Boolean CheckIsRemoteFile(String fileLocation)
        {
            return (fileLocation.ToLower().StartsWith("http://") || fileLocation.ToLower().StartsWith("https://") || fileLocation.ToLower().StartsWith("file://"));
        }


        public static void RefreshImportEntries(ListBox listBoxFileImportHistory)
        {

            // The list is rebuilt from the log file on each call.
            listBoxFileImportHistory.Items.Clear();

            // The log file depends on the current repository ID, and the container is closed in
            // finally after each call.
            global::Db4objects.Db4o.IObjectContainer db = global::Db4objects.Db4o.Db4oEmbedded.OpenFile(global::Db4objects.Db4o.Db4oEmbedded.NewConfiguration(), CurrentImportLog);
            try
            {
                global::Db4objects.Db4o.IObjectSet result = db.QueryByExample(typeof(FileImportEntry));

                String listFeedback;

                System.Collections.IEnumerator enumerator = result.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    FileImportEntry entry = (FileImportEntry)enumerator.Current;
                    // Only entries whose RepositoryName matches the current repository are listed,
                    // even inside that repository's own log file.
                    if (entry.RepositoryName == SesameRepositoryHelper.CurrentRepositoryID)
                    {
                        // Shows the last part of the path from PlatformHelper, the short date and
                        // time, then the full path, separated by commas.
                        listFeedback = PlatformHelper.GetLastPartOfPath(entry.Filename) + ", " + entry.Date.ToShortDateString() + " " + entry.Date.ToShortTimeString() + ", " + entry.Filename;
                        listBoxFileImportHistory.Items.Add(listFeedback);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                db.Close();
            }
           


        }

        public static void AddNewImportEntry(String Filename, ListBox listBoxFileImportHistory)
        {
            // A failure to store the entry only shows a message box; the import itself is
            // unaffected.
            global::Db4objects.Db4o.IObjectContainer db = global::Db4objects.Db4o.Db4oEmbedded.OpenFile(global::Db4objects.Db4o.Db4oEmbedded.NewConfiguration(), CurrentImportLog);
            try
            {
                FileImportEntry fileEntry = new FileImportEntry();
                fileEntry.Filename = Filename;
                fileEntry.Date = System.DateTime.Now;
                fileEntry.RepositoryName = SesameRepositoryHelper.CurrentRepositoryID;
                db.Store(fileEntry);
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to log the file you have just used! This will probably not affect the import operation itself.");
            }
            finally
            {
                db.Close();
                
            }

            // Called after the container is closed, because RefreshImportEntries opens the same
            // log file again.
            RefreshImportEntries(listBoxFileImportHistory);
        }

        public static void ClearImportFileLog(String RepositoryID)
        {

            // Uses the given repository ID instead of the current one, so logs of other
            // repositories can be cleared too.
            global::Db4objects.Db4o.IObjectContainer db = global::Db4objects.Db4o.Db4oEmbedded.OpenFile(global::Db4objects.Db4o.Db4oEmbedded.NewConfiguration(), GenerateImportLogName(RepositoryID));
            try
            {
                global::Db4objects.Db4o.IObjectSet result = db.QueryByExample(typeof(FileImportEntry));
                
                // Deletes every FileImportEntry in the file, whatever its RepositoryName; errors
                // are ignored.
                while (result.HasNext())
                {
                    FileImportEntry fileEntry = (FileImportEntry)result.Next();
                    db.Delete(fileEntry);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                db.Close();
            }

        }

        //Helper to initialize counters
        private static void InitPerformanceCounters()
        {

            // The counters stay null unless IsPcEnabled is set, matching the check in
            // bwAsync_ProgressChanged.
            if (IsPcEnabled)
            {

                cpuCounter = new System.Diagnostics.PerformanceCounter();

                cpuCounter.CategoryName = "Processor";
                cpuCounter.CounterName = "% Processor Time";
                cpuCounter.InstanceName = "_Total";

                ramCounter = new System.Diagnostics.PerformanceCounter("Memory", "Available MBytes");

                pmCounter = new System.Diagnostics.PerformanceCounter();
                pmCounter.CategoryName = "Process";
                pmCounter.CounterName = "Private Bytes";
                // The Process category is looked up by the current process name, so Private Bytes
                // refers to this application.
                pmCounter.InstanceName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

            }

        }

        //Perform a commit if the repository supports it
        public static void ImportCommit(RepositoryConnection conn)
        {            

            // Repositories without commit support skip the commit, so the same import code works
            // for both kinds.
            if (SesameRepositoryHelper.IsCommitSupported)
                conn.commit();
        }

        //Perform a rollback if the repository supports it
        public static void ImportRollback(RepositoryConnection conn)
        {                        
            // Without commit support nothing is undone, including a clear made before the add.
            if (SesameRepositoryHelper.IsCommitSupported)
                conn.rollback();
        }

        //Performance monitoring
        private static System.Diagnostics.PerformanceCounter cpuCounter;
        private static System.Diagnostics.PerformanceCounter ramCounter;
        private static System.Diagnostics.PerformanceCounter pmCounter;

        /// <summary>
        /// Enables both counter creation and the label updates in bwAsync_ProgressChanged; set it
        /// before starting an import.
        /// </summary>
        public static Boolean IsPcEnabled;
    }


}
