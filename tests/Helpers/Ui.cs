// Test helpers: build the main window as Program does, reach its members, answer its message boxes and save dialogs,
// open a local repository, start servers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using org.openrdf.repository;
using org.openrdf.rio;
using SesameWindowsClient.Definitions;
using SesameWindowsClient.Helpers;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public static class Ui
    {
        /// <summary>
        /// Instance and Static together let Get and Call take either an object or a Type, the
        /// latter for static members; NonPublic reaches the window's private controls and handlers.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>A fresh temporary folder.</summary>
        public static string TempDir()
        {
            // The "N" format gives 32 hex digits without dashes, so every call makes a distinct
            // folder; nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "swc-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A file of the checkout, from the folder of the test assembly.</summary>
        public static string CheckoutFile(string relative)
        {
            // BaseDirectory is the test assembly's output folder; from a folder such as
            // tests/bin/Debug/net48 the four ".." steps climb back to the checkout root.
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..", relative));
        }

        /// <summary>
        /// Static, so the window of one test is closed by the next NewWindow in the same process.
        /// </summary>
        static MainWindow lastWindow;

        /// <summary>The main window as Program.Main creates it, shown, over a fresh data folder (or, as after a restart,
        /// over the given one); the previous window is closed.</summary>
        public static MainWindow NewWindow(string dataFolder = null)
        {
            // The open repository is closed before the data folder is replaced, so nothing stays
            // open on the previous folder.
            SesameRepositoryHelper.CloseCurrentRepository();
            if (lastWindow != null)
            {
                // the closed window lets go of the namespace table that all windows share
                Get<DataGridView>(lastWindow, "namespacesGridView").DataSource = null;
                lastWindow.Close();
            }
            // Set before the window is constructed, since the new window is to start over this
            // folder.
            SesameRepositoryHelper.DataStorageBaseDir = dataFolder ?? TempDir();
            var window = new MainWindow();
            window.Show();
            // Lets the messages queued by showing the window run before the caller touches it.
            Application.DoEvents();
            lastWindow = window;
            return window;
        }

        /// <summary>
        /// Takes the first method with this name and argument count, so overloads of equal arity
        /// are not told apart; a Type target calls a static method.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the method's own exception, so tests see its type rather than
                // TargetInvocationException.
                throw e.InnerException;
            }
        }

        /// <summary>Calls an event handler of the window with (sender, EventArgs.Empty).</summary>
        public static void Click(object target, string handler)
        {
            // The target itself is passed as sender, as a control's own event would.
            Call(target, handler, target, EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>
        /// A field is looked up first, then a property; a name that is neither ends in a
        /// NullReferenceException.
        /// </summary>
        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            FieldInfo f = type.GetField(name, All);
            if (f != null) return (T)f.GetValue(instance);
            return (T)type.GetProperty(name, All).GetValue(instance);
        }

        /// <summary>A key pressed in the main window.</summary>
        public static void Press(MainWindow w, Keys key)
        {
            // Calls the window's KeyDown handler directly, so the key needs neither focus nor a
            // real keystroke.
            Call(w, "MainWindow_KeyDown", w, new KeyEventArgs(key));
            Application.DoEvents();
        }

        public static void ShowTab(MainWindow w, string tab)
        {
            Get<TabControl>(w, "mainWindowTabControl").SelectedTab = Get<TabPage>(w, tab);
        }

        public static string Status(MainWindow w)
        {
            return Get<ToolStripStatusLabel>(w, "connectionStatusLabel").Text;
        }

        /// <summary>Creates a local repository of the type on the Add/Remove Repository tab (message boxes are the caller's).</summary>
        public static void CreateLocalRepository(MainWindow w, string id, string type)
        {
            Get<RadioButton>(w, "localRepositoryRadioButton").Checked = true;
            Get<TextBox>(w, "newIdTextBox").Text = id;
            Get<ComboBox>(w, "newRepTypeComboBox").SelectedItem = type;
            Click(w, "newRepCreateButton_Click");
        }

        /// <summary>Picks the local repository from the repository manager's list and opens it.</summary>
        public static void OpenLocalRepository(MainWindow w, string id)
        {
            Get<RadioButton>(w, "localRepositoryRadioButton").Checked = true;
            Get<RadioButton>(w, "rbuttonLocalFromRepManager").Checked = true;
            ComboBox list = Get<ComboBox>(w, "localRepComboBox");
            // Items may hold a placeholder string, hence OfType; First throws if the id is not
            // listed.
            list.SelectedItem = list.Items.OfType<RepositoryKey>().First(k => k.Id == id);
            Click(w, "localConnectButton_Click");
            // Fails here, at the open, rather than in a later step that needs the repository.
            Assert.Equal(id, SesameRepositoryHelper.CurrentRepositoryID);
        }

        /// <summary>Creates a local memory repository unless it is listed already, and opens it.</summary>
        public static void OpenNewLocalRepository(MainWindow w, string id)
        {
            Get<RadioButton>(w, "localRepositoryRadioButton").Checked = true;
            // A list showing only its placeholder string counts as not listing the id.
            if (!Get<ComboBox>(w, "localRepComboBox").Items.OfType<RepositoryKey>().Any(k => k.Id == id))
            {
                // Answers the creation's confirmation box with OK.
                using (new Dialogs(DialogResult.OK))
                {
                    CreateLocalRepository(w, id, RepositoryType.MEM_RDF);
                }
            }
            OpenLocalRepository(w, id);
        }

        /// <summary>Loads the data into the current repository (into the contexts, if given), then refreshes the namespaces and
        /// contexts as an import does.</summary>
        public static void Load(RDFFormat format, string data, params string[] contexts)
        {
            RepositoryConnection c = SesameRepositoryHelper.CurrentRepository.getConnection();
            c.add(new java.io.StringReader(data), "", format, Contexts(contexts));
            c.close();
            // The direct add bypasses the window, so its namespace and context tables are
            // refreshed as an import would.
            NamespaceHelper.RefreshNamespacesTable();
            ContextHelper.RefreshContexts();
        }

        /// <summary>Adds the Turtle through the Add data tab in the foreground, into the context typed; answers Yes.</summary>
        public static Dialogs AddTurtle(MainWindow w, string turtle, string context = "")
        {
            // A new folder per call, so repeated adds never share a file.
            string file = Path.Combine(TempDir(), "data.ttl");
            File.WriteAllText(file, turtle);
            Get<TextBox>(w, "addTabFileTextBox").Text = file;
            Get<ComboBox>(w, "addTabContextBox").Text = context;
            // With the asynchronous import off, the upload has finished when Click returns.
            Get<CheckBox>(w, "checkBoxAsyncImport").Checked = false;
            using (var d = new Dialogs(DialogResult.Yes))
            {
                Click(w, "addTabUploadButton_Click");
                // The Dialogs is disposed on return: its timer stops, but the caller can still
                // read Texts.
                return d;
            }
        }

        static org.openrdf.model.Resource[] Contexts(string[] contexts)
        {
            // A null entry stays null, the default graph; an empty array leaves the call
            // unrestricted, over the whole repository.
            return contexts.Select(c => c == null ? null : SesameRepositoryHelper.ValueFactory.createURI(c)).ToArray();
        }

        /// <summary>The number of statements in the repository, or in the contexts given (null: the default graph).</summary>
        public static long Size(Repository repository, params string[] contexts)
        {
            RepositoryConnection c = repository.getConnection();
            try
            {
                return c.size(Contexts(contexts));
            }
            finally
            {
                // Closed even when size throws.
                c.close();
            }
        }

        public static long Size(params string[] contexts)
        {
            return Size(SesameRepositoryHelper.CurrentRepository, contexts);
        }

        /// <summary>The rows of the table behind the grid, values joined by the separator.</summary>
        public static string[] Rows(DataGridView grid, string separator = " ")
        {
            // The grid must be bound to a DataTable; a DBNull cell joins as an empty string.
            return ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => string.Join(separator, r.ItemArray)).ToArray();
        }

        /// <summary>Evaluates the query as SELECT on the SPARQL EVALUATE tab; the result rows.</summary>
        public static string[] Select(MainWindow w, string query)
        {
            Get<ComboBox>(w, "comboBoxEvaluate").Text = "SELECT";
            Get<TextBox>(w, "selectQueryTextBox").Text = query;
            Click(w, "evaluateSelectQueryButton_Click");
            return Rows(Get<DataGridView>(w, "queryResultGridView"));
        }

        /// <summary>Runs the action that opens a save dialog, types the file name into the dialog and presses Save; gives the
        /// name the dialog proposed.</summary>
        public static string SaveAs(string file, Action open)
        {
            const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic;
            string proposed = null;
            // A Windows Forms timer ticks on the UI thread, so it also ticks inside the modal
            // dialog's message loop while open() blocks.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The dialog form is found by its type name on each 100 ms tick.
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    // Once a name is proposed, later ticks do nothing, so the dialog is answered
                    // only once.
                    if (proposed != null || form == null)
                        return;
                    FileDialog dialog = (FileDialog)form.GetType().GetField("owner", Any).GetValue(form);
                    // Read before the file name below replaces it.
                    proposed = dialog.FileName;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
                };
                timer.Start();
                // Blocks until the dialog closes; the timer does the typing meanwhile.
                open();
            }
            // Stays null if no dialog came up.
            return proposed;
        }

        public static int FreePort()
        {
            // Port 0 asks the system for a free port; the listener is stopped so the server can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Starts a server program and waits until it takes connections on the loopback port; disposing stops it.</summary>
        public static IDisposable StartServer(int port, string program, string arguments)
        {
            var server = new Server(Process.Start(new ProcessStartInfo(program, arguments)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }));
            try
            {
                // Polls with a connect that is closed at once, every 20 ms for up to 30 seconds,
                // until the server accepts.
                WaitFor(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                return server;
            }
            catch
            {
                // A server that never accepted is killed before the TimeoutException goes on.
                server.Dispose();
                throw;
            }
        }

        /// <summary>The stand-in Sesame server, at http://localhost:port/openrdf-sesame, writing its requests to the log if given.</summary>
        public static IDisposable StartSesameServer(int port, string log = null)
        {
            // Paths are quoted, as they may contain spaces.
            return StartServer(port, "mono", "\"" + CheckoutFile("stubs/SesameServer/bin/Debug/net48/SesameServer.exe") + "\" --port " + port
                + (log == null ? "" : " --log \"" + log + "\""));
        }

        sealed class Server : IDisposable
        {
            readonly Process process;

            public Server(Process process)
            {
                this.process = process;
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
            }

            public void Dispose()
            {
                process.Kill();
                // Waits until the process is gone, so it no longer holds its port when the next
                // server starts.
                process.WaitForExit();
            }
        }

        /// <summary>Pumps the message loop until the condition holds (background workers report through it).</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // A condition that already holds returns at once, without pumping.
            while (!condition())
            {
                // The deadline is checked only after a failed check, so the condition gets one
                // last try.
                if (DateTime.Now > end) throw new TimeoutException("condition not reached");
                Application.DoEvents();
                // The sleep keeps the loop from spinning between pumps.
                System.Threading.Thread.Sleep(20);
            }
        }
    }

    /// <summary>Answers every message box shown while it lives, and keeps "caption: text" of each.</summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// In the order the boxes appeared.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// A Windows Forms timer, so it ticks within a message box's modal loop on the UI thread.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 100 };

        public Dialogs(DialogResult answer = DialogResult.Yes)
        {
            timer.Tick += delegate
            {
                // Copied with ToList, as closing a form removes it from OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The box text is read from a private field by its name.
                    Texts.Add(f.Text + ": " + Ui.Get<string>(f, "msgbox_text"));
                    // Set before Close, so the call that showed the box returns this answer.
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Newline-joined, so Contains checks span every box seen so far.
        /// </summary>
        public string All { get { return string.Join("\n", Texts); } }

        public void Dispose()
        {
            // Boxes shown after this are no longer answered; Texts stays readable.
            timer.Dispose();
        }
    }
}
