/*
 * Exports the statements of the current repository, or of one named graph, to a file in a chosen
 * RDF format on a BackgroundWorker thread. Progress and the final result are written into a
 * WinForms text box. The static fields are set before the worker starts, and DoWork reads them.
 * ExportListener sits between the connection and the format's writer, where it counts statements,
 * reports progress and stops when cancellation is requested. ProgressChanged and
 * RunWorkerCompleted then write to the text box and reset the button.
 */
using System;
using System.ComponentModel;
using java.util;
using java.io;
using org.openrdf.rio;
using org.openrdf.repository;
using System.Windows.Forms;
using SesameWindowsClient.Definitions;

namespace SesameWindowsClient.Helpers
{
    public class ExportHelper
    {
        #region Export options
        /// <summary>
        /// The handlers and DoWork read these fields, so they must be set before the worker starts.
        /// A context of null or "(entire repository)" exports all graphs.
        /// </summary>
        public static TextBox exportTextBox;
        public static Button exportButton;
        public static string fileLocation;
        public static org.openrdf.rio.RDFFormat format;
        public static string context;
        #endregion

        /// <summary>
        /// The worker is created on first access, with its handlers attached once, so later exports
        /// reuse the same worker.
        /// </summary>
        private static BackgroundWorker asyncWorker = null;
        private static DateTime startTime;

        public static BackgroundWorker AsyncWorker
        {
            get
            {
                if (asyncWorker == null)
                {
                    asyncWorker = new BackgroundWorker();
                    asyncWorker.WorkerReportsProgress = true;
                    asyncWorker.WorkerSupportsCancellation = true;
                    // Attach event handlers:
                    asyncWorker.ProgressChanged += new ProgressChangedEventHandler(bwAsync_ProgressChanged);
                    asyncWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwAsync_RunWorkerCompleted);
                    asyncWorker.DoWork += new DoWorkEventHandler(bwAsync_DoWork);
                }
                return asyncWorker;
            }
        }

        /// <summary>
        /// Messages arrive as strings starting with "message:", and Substring drops that prefix
        /// including the colon, so "message:Export started ..." shows as "Export started ...". Any
        /// other report carries the running statement count as its progress value, for example
        /// 20000 after the twenty-thousandth statement.
        /// </summary>
        public static void bwAsync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null && ((string)e.UserState).StartsWith("message"))
            {
                exportTextBox.Text += ((string)e.UserState).Substring("message".Length + 1);
            }
            else
            {
                //this is the progressbar count, don't change
                exportTextBox.Text += e.ProgressPercentage + " statements exported.\r\n";
            }
        }

        /// <summary>
        /// The elapsed time is shown after a cancellation or a success, but not after an error.
        /// Whole days are not part of the Hours value.
        /// </summary>
        public static void bwAsync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            exportButton.Text = "Export";
            exportButton.Enabled = true;

            if (e.Error != null)
            {
                exportTextBox.AppendText("Export operation failed with an error: " + e.Error.Message + ".\r\n");
                MessageBox.Show(e.Error.Message);
            }
            else
            {
                if (e.Cancelled)
                {
                    exportTextBox.AppendText("Export operation canceled by user.\r\n");
                }
                else
                {
                    exportTextBox.AppendText("Export operation completed successfully.\r\n");
                }
                DateTime endTime = DateTime.Now;
                TimeSpan diffResult = endTime - startTime;
                exportTextBox.AppendText(String.Format("Time elapsed: Hours:{0}, Minutes:{1}, Seconds:{2}, Milliseconds:{3}",
                    diffResult.Hours, diffResult.Minutes, diffResult.Seconds, diffResult.Milliseconds));
            }
        }

        public static void bwAsync_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bwAsync = sender as BackgroundWorker;
            // startTime is set on the worker thread and read later by RunWorkerCompleted.
            startTime = DateTime.Now;

            OutputStream os = new FileOutputStream(fileLocation);

            //link and write to file
            // Instantiate an RDFWriter
            var writerFactory = RDFWriterRegistry.getInstance().get(format) as org.openrdf.rio.RDFWriterFactory;
            var writer = writerFactory.getWriter(os);

            RepositoryConnection conn = SesameRepositoryHelper.CurrentRepository.getConnection();
            // An empty Resource array exports all contexts. Otherwise only the statements in the
            // named graph are exported.
            try
            {
                // Export to the RDFHandler.
                conn.export(new ExportListener(bwAsync, writer, e), context == null || "(entire repository)".Equals(context) ? new org.openrdf.model.Resource[0] : new org.openrdf.model.Resource[] { SesameRepositoryHelper.ValueFactory.createURI(context) });
            }
            catch (StopException ex)
            {
                // ExportListener sets e.Cancel before throwing StopException, so the completion
                // handler reports a cancellation rather than an error.
                bwAsync.ReportProgress(-1, "message:Aborted. Stop signal received. Number of statements exported: " + ex.StatementsImported + ".\r\n");
            }
            catch (org.openrdf.OpenRDFException ex)
            {
                bwAsync.ReportProgress(-1, "message:Aborted. Error while performing update: " + ex.getMessage() + "\r\n");
                // The exception is rethrown so that it reaches RunWorkerCompleted as e.Error.
                throw;
            }
            finally
            {
                // The file and the connection are closed after a success, a cancellation or an
                // error.
                writer = null;
                os.close();
                conn.close();
            }
        }
    }

    /// <summary>
    /// Wraps the format's writer and forwards every call to it, adding a statement count and
    /// progress messages.
    /// </summary>
    class ExportListener : RDFWriter
    {
        RDFWriter wrappedWriter;
        BackgroundWorker bwAsync;
        DoWorkEventArgs e;
        int count = 0;

        public ExportListener(BackgroundWorker bwAsync, RDFWriter wrappedWriter, DoWorkEventArgs e)
        {
            this.wrappedWriter = wrappedWriter;
            this.bwAsync = bwAsync;
            this.e = e;
        }

        public void startRDF()
        {
            wrappedWriter.startRDF();

            bwAsync.ReportProgress(-1, "message:Export started ...\r\n");
        }

        public void endRDF()
        {

            wrappedWriter.endRDF();

            bwAsync.ReportProgress(-1, "message:Statements exported: " + count + ".\r\n");
        }

        public void handleNamespace(String prefix, String @namespace)
        {
            wrappedWriter.handleNamespace(prefix, @namespace);
        }

        public void handleStatement(org.openrdf.model.Statement s)
        {
            count++;
            // Progress is reported every 10000 statements, so a smaller export shows only the
            // start and end messages.
            if (count % 10000 == 0)
            {
                bwAsync.ReportProgress(count);
            }

            wrappedWriter.handleStatement(s);

            // Cancellation is checked after the write, so the statement being handled when
            // cancellation is seen is still written and counted.
            if (bwAsync.CancellationPending)
            {
                e.Cancel = true;
                throw new StopException(count);
            }
        }

        public void handleComment(String comment)
        {
            wrappedWriter.handleComment(comment);
        }

        public RDFFormat getRDFFormat()
        {
            return wrappedWriter.getRDFFormat();
        }
    }}
