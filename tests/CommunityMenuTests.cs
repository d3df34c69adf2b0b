// Community tab (news feed through RSSHelper), the menus, Preferences and "close" on the Connection tab.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SesameWindowsClient.Definitions;
using SesameWindowsClient.Helpers;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public class CommunityMenuTests : IDisposable
    {
        // three posts, not in date order; two also carry a "replies" link
        static readonly string Feed = Atom(
            Entry("First release", "2011-01-05", "&lt;p&gt;The first release.&lt;/p&gt;", "replies", "alternate"),
            Entry("Third post", "2011-03-01", "&lt;p&gt;My Query Book.&lt;/p&gt;", "alternate"),
            Entry("Second post", "2011-02-01", "&lt;p&gt;It runs under Mono.&lt;/p&gt;", "replies", "alternate"));

        /// <summary>
        /// The PATH at construction, put back in Dispose after FakeBrowser has prepended its
        /// folder.
        /// </summary>
        readonly string path = Environment.GetEnvironmentVariable("PATH");
        /// <summary>
        /// Shutdown actions for listeners and servers started by a test, run in Dispose.
        /// </summary>
        readonly List<Action> stops = new List<Action>();
        /// <summary>
        /// Incremented on the listener thread once per request; the newest-first test expects
        /// exactly 1 fetch.
        /// </summary>
        int requests;
        /// <summary>
        /// The settings collection last edited, kept so Dispose can remove the keys the tests add.
        /// </summary>
        KeyValueConfigurationCollection settings;

        /// <summary>
        /// Each rel becomes a link whose href is the title with spaces turned into hyphens, plus
        /// ".html" for "alternate" or "#" and the rel for any other. "Second post" with alternate
        /// gives "Second-post.html", the link that the grid and Post Comment checks expect. A null
        /// content leaves the content element out, and the updated time is an hour after the
        /// published one.
        /// </summary>
        static string Entry(string title, string published, string content, params string[] rels)
        {
            string links = string.Concat(rels.Select(r => "<link rel='" + r + "' type='text/html' href='http://blog.example/"
                + title.Replace(' ', '-') + (r == "alternate" ? ".html" : "#" + r) + "'/>"));
            return "<entry><id>" + title + "</id><published>" + published + "T09:00:00.000+01:00</published><updated>" + published
                + "T10:00:00.000+01:00</updated><title type='text'>" + title + "</title>"
                + (content == null ? "" : "<content type='html'>" + content + "</content>") + links + "</entry>";
        }

        static string Atom(params string[] entries)
        {
            // Wraps the entries in a feed with a fixed id, title, updated time and site link.
            return "<?xml version='1.0' encoding='UTF-8'?><feed xmlns='http://www.w3.org/2005/Atom'><id>news</id>"
                + "<updated>2011-03-10T10:00:00.000+01:00</updated><title type='text'>News</title>"
                + "<link rel='alternate' type='text/html' href='http://blog.example/'/>" + string.Concat(entries) + "</feed>";
        }

        /// <summary>Serves the feed from this machine and points the NewsFeedUrl setting at it.</summary>
        void ServeFeed(string body)
        {
            string url = "http://127.0.0.1:" + Ui.FreePort() + "/feed.xml";
            var listener = new HttpListener();
            // The listener prefix is the URL with "feed.xml" cut off, so it ends in the slash
            // HttpListener requires and the server answers any path under it.
            listener.Prefixes.Add(url.Replace("feed.xml", ""));
            listener.Start();
            // Closing the listener makes the pending GetContext throw, which ends the serving loop
            // below.
            stops.Add(listener.Close);
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = listener.GetContext();
                        requests++;
                        // Every request gets the same body, whatever path it asks for.
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // stopped
                }
            }) { IsBackground = true }.Start();
            SetSetting("NewsFeedUrl", url);
        }

        /// <summary>Sets a setting as an edited exe.config would: Mono builds AppSettings afresh on each read from the
        /// Configuration its ClientConfigurationSystem keeps.</summary>
        void SetSetting(string key, string value)
        {
            const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            // Reflection reads the private static configSystem field of ConfigurationManager, then
            // its non-public Configuration property.
            object system = typeof(ConfigurationManager).GetField("configSystem", F).GetValue(null);
            settings = ((Configuration)system.GetType().GetProperty("Configuration", F).GetValue(system)).AppSettings.Settings;
            // Removing first leaves the new value as the key's only one, even when an earlier test
            // set the same key.
            settings.Remove(key);
            settings.Add(key, value);
        }

        /// <summary>A "firefox" on the PATH that only writes down the URL it is given.</summary>
        string FakeBrowser()
        {
            string dir = Ui.TempDir();
            string log = Path.Combine(dir, "opened.txt");
            // The script appends its first argument as one line to opened.txt in the same folder.
            File.WriteAllText(Path.Combine(dir, "firefox"), "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(dir, "firefox")).WaitForExit();
            // The fake folder comes first on the PATH, so this script is found before any real
            // browser.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            return log;
        }

        static string[] Opened(string log, int count)
        {
            // Waits up to 10 for the log to reach count lines, since the script runs as a process
            // of its own, and then returns every line.
            Ui.WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length >= count, 10);
            return File.ReadAllLines(log);
        }

        static MainWindow OpenCommunity()
        {
            MainWindow w = Ui.NewWindow();
            Ui.ShowTab(w, "communityTab");
            // the worker is busy now: Refresh does not start it again
            Ui.Click(w, "buttonRssChannelRefresh_Click");
            // Returns only after the first fetch has finished, so the grid and the status label
            // are filled.
            Ui.WaitFor(() => !RSSHelper.AsyncWorker.IsBusy);
            return w;
        }

        public void Dispose()
        {
            // Waits for the feed worker first, so no fetch is still running when the listeners are
            // closed below.
            Ui.WaitFor(() => !RSSHelper.AsyncWorker.IsBusy);
            Environment.SetEnvironmentVariable("PATH", path);
            stops.ForEach(stop => stop());
            if (settings != null)
            {
                // Removes the keys that SetSetting may have added, so later tests start without
                // them.
                settings.Remove("NewsFeedUrl");
                settings.Remove("DownloadPageUrl");
            }
        }

        [Fact]
        public void CommunityTabListsTheFeedNewestFirst()
        {
            ServeFeed(Feed);
            MainWindow w = OpenCommunity();

            // One request only: showing the tab fetched the feed and Refresh did not fetch it
            // again.
            Assert.Equal(1, requests);
            Assert.Equal("3 entries retrieved.", Ui.Get<Label>(w, "labelRssStatus").Text);
            var grid = Ui.Get<DataGridView>(w, "dataGridViewRss");
            // Ordered by publication time, newest first, not in feed order.
            Assert.Equal(new[] { "Third post", "Second post", "First release" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Title"].Value));
            Assert.Equal("http://blog.example/Second-post.html", grid.Rows[1].Cells["Link"].Value);
        }

        [Fact]
        public void SelectedPostIsShownAndPostCommentOpensItsLink()
        {
            ServeFeed(Feed);
            string log = FakeBrowser();
            MainWindow w = OpenCommunity();
            var grid = Ui.Get<DataGridView>(w, "dataGridViewRss");
            // Mono's WebBrowser (its null engine) keeps no DocumentText, so the post handed to the pane is read off the selection
            Func<string> shown = () => ((RssItem)grid.SelectedRows[0].DataBoundItem).Text;
            // The newest post is selected first, and its escaped HTML content comes out decoded.
            Assert.Equal("<p>My Query Book.</p>", shown());

            grid.CurrentCell = grid.Rows[1].Cells[0];
            // Lets the grid process the change of current cell, so the selection follows row 1.
            Application.DoEvents();
            Assert.Equal(1, grid.SelectedRows.Count);
            Assert.Equal("<p>It runs under Mono.</p>", shown());

            Ui.Click(w, "buttonPostComment_Click");
            // Post Comment opens the alternate link of the selected post.
            Assert.Equal(new[] { "http://blog.example/Second-post.html" }, Opened(log, 1));
        }

        [Fact]
        public void RefreshWithoutAFeedShowsTheErrorAndNoEntries()
        {
            // Nothing listens on a fresh free port, so the request is refused.
            SetSetting("NewsFeedUrl", "http://127.0.0.1:" + Ui.FreePort() + "/feed.xml");
            MainWindow w = Ui.NewWindow();
            using (var d = new Dialogs(DialogResult.OK))
            {
                Ui.Click(w, "buttonRssChannelRefresh_Click");
                Ui.WaitFor(() => d.Texts.Count > 0);
                Assert.Contains("refused", d.All, StringComparison.OrdinalIgnoreCase);
            }
            // The status line still reports 0 entries after the error.
            Assert.Equal("0 entries retrieved.", Ui.Get<Label>(w, "labelRssStatus").Text);
        }

        [Fact]
        public void FeedKeepsEntriesWithContentAndAnAlternateLinkNewestFirst()
        {
            ServeFeed(Atom(
                Entry("Old", "2010-12-01", "old", "alternate"),
                Entry("Comments only", "2011-04-01", "no page", "replies"),
                Entry("No content", "2011-05-01", null, "alternate"),
                Entry("New", "2011-02-01", "new", "replies", "alternate", "edit")));

            // ReadData is called on its own, without the tab or the worker.
            var items = (List<RssItem>)Ui.Call(typeof(RSSHelper), "ReadData");

            // "Comments only" has no alternate link and "No content" has no content, so both are
            // dropped; "New" was published later than "Old", so it comes first.
            Assert.Equal(new[] { "New", "Old" }, items.Select(i => i.Title));
            Assert.Equal(new[] { "new", "old" }, items.Select(i => i.Text));
            Assert.Equal("http://blog.example/New.html", items[0].Link);
            // 09:00 at the +01:00 offset is 08:00 UTC.
            Assert.Equal(new DateTime(2011, 2, 1, 8, 0, 0, DateTimeKind.Utc), items[0].DatePublished.ToUniversalTime());
        }

        [Fact]
        public void HelpMenusShowAboutAndHelpContents()
        {
            MainWindow w = Ui.NewWindow();
            Ui.Click(w, "aboutToolStripMenuItem_Click");
            Ui.Click(w, "helpToolStripMenuItem1_Click");

            AboutWindow about = Application.OpenForms.OfType<AboutWindow>().Last();
            var program = typeof(MainWindow).Assembly;
            // The About labels come from the product and informational version attributes of the
            // program's assembly.
            Assert.Equal(program.GetCustomAttribute<AssemblyProductAttribute>().Product, Ui.Get<Label>(about, "labelName").Text);
            Assert.Equal("Version " + program.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion,
                Ui.Get<Label>(about, "labelVersion").Text);
            HelpForm help = Application.OpenForms.OfType<HelpForm>().Last();
            string text = Ui.Get<TextBox>(help, "textBoxHelp").Text;
            Assert.Contains("F5: evaluate the query", text);
            Assert.Contains("F6: generate the namespace prefixes", text);
            // Closing both forms keeps them out of the OpenForms lookups in later tests.
            about.Close();
            help.Close();
        }

        [Fact]
        public void UpdatesAndPerformanceCounterLinksOpenTheirPages()
        {
            string log = FakeBrowser();
            SetSetting("DownloadPageUrl", "http://download.example/client");
            MainWindow w = Ui.NewWindow();
            Ui.Click(w, "checkForUpdatesToolStripMenuItem_Click");
            // Waiting for the first line keeps the two URLs in click order.
            Opened(log, 1);
            // The handler is invoked directly with null event args and opens the documentation
            // page for performance counters.
            Ui.Call(w, "linkLabel6_LinkClicked", w, null);

            Assert.Equal(new[] { "http://download.example/client",
                "http://msdn.microsoft.com/en-us/library/system.diagnostics.performancecounter.aspx" }, Opened(log, 2));
        }

        [Fact]
        public void PreferencesChangeTheDataFolderAndKeepIt()
        {
            string other = Ui.TempDir();
            // The data folder already points at the new temp folder before the window is built.
            SesameRepositoryHelper.DataStorageBaseDir = other;
            ServerUrlCache.AddToCache("http://other.example/openrdf-sesame");
            MainWindow w = Ui.NewWindow();
            Ui.Get<RadioButton>(w, "localRepositoryRadioButton").Checked = true;
            SesameRepositoryHelper.LocalRepositoryManager.addRepositoryConfig(
                SesameRepositoryHelper.CreateRepositoryConfig("kept", RepositoryType.MEM_RDF, null));
            var urls = Ui.Get<ComboBox>(w, "serverURLBox");
            // The cached server URL is not in the list until the preferences are confirmed.
            Assert.DoesNotContain("http://other.example/openrdf-sesame", urls.Items.Cast<string>());

            Ui.Click(w, "preferencesToolStripMenuItem_Click");
            SettingsWindow settings = Application.OpenForms.OfType<SettingsWindow>().Single();
            Ui.Get<TextBox>(settings, "textBoxDataFolder").Text = other;
            Ui.Click(settings, "buttonOK_Click");

            Assert.Equal(other, SesameRepositoryHelper.DataStorageBaseDir);
            // The expected text after OK is "(no repositories found)", even though "kept" was
            // added to the local manager earlier.
            Assert.Equal("(no repositories found)", Ui.Get<ComboBox>(w, "localRepComboBox").Text);
            // Confirming the preferences reloads the server URL list from the cache.
            Assert.Contains("http://other.example/openrdf-sesame", urls.Items.Cast<string>());
            // as after a restart: the choice is read again
            typeof(SesameRepositoryHelper).GetField("dataStorageBaseDir", BindingFlags.NonPublic
                | BindingFlags.Static).SetValue(null, null);
            // With the static field cleared, the property has to read the stored choice again, and
            // it yields the same folder.
            Assert.Equal(other, SesameRepositoryHelper.DataStorageBaseDir);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CloseOnConnectionTabClosesTheRepository(bool remote)
        {
            MainWindow w = Ui.NewWindow();
            if (remote)
            {
                int port = Ui.FreePort();
                stops.Add(Ui.StartSesameServer(port).Dispose);
                Ui.Get<ComboBox>(w, "serverURLBox").Text = "http://localhost:" + port + "/openrdf-sesame";
                Ui.Click(w, "serverURLOKButton_Click");
                Ui.Get<TextBox>(w, "newIdTextBox").Text = "news";
                using (var d = new Dialogs(DialogResult.Yes))
                {
                    // The new repository is created inside a Dialogs scope that answers Yes, and
                    // the text shown must report that 'news' was added.
                    Ui.Click(w, "newRepCreateButton_Click");
                    Assert.Contains("'news' added", d.All);
                    // Pressing OK on the server URL again before connecting.
                    Ui.Click(w, "serverURLOKButton_Click");
                    Ui.Click(w, "connectButton_Click");
                }
            }
            else
            {
                Ui.OpenNewLocalRepository(w, "news");
            }
            Assert.Equal("news", SesameRepositoryHelper.CurrentRepositoryID);
            Ui.Click(w, "rdfButton_Click");
            // Starts from exactly one row in the namespace table, so the check after closing can
            // show that it was emptied.
            Assert.Equal(1, NamespaceHelper.NamespacesTable.Rows.Count);

            Ui.Click(w, remote ? "disconnectButton_Click" : "localDisconnectButton_Click");

            // Closing clears the current repository and the namespace table, sets the status text,
            // disables the query and namespace tabs and swaps which of the connect and disconnect
            // buttons is enabled.
            Assert.Null(SesameRepositoryHelper.CurrentRepository);
            Assert.Equal(0, NamespaceHelper.NamespacesTable.Rows.Count);
            Assert.Equal("Repository closed", Ui.Status(w));
            Assert.False(Ui.Get<TabPage>(w, "selectQueryTab").Enabled);
            Assert.False(Ui.Get<TabPage>(w, "namespacesTab").Enabled);
            Assert.False(Ui.Get<Button>(w, remote ? "disconnectButton" : "localDisconnectButton").Enabled);
            Assert.True(Ui.Get<Button>(w, remote ? "connectButton" : "localConnectButton").Enabled);
        }
    }
}
