/*
 * Fetches a news feed over HTTP on a background thread, turns its XML into RssItem objects and
 * shows them in a grid with a status label. Callers assign the static grid and label fields, then
 * start the worker returned by AsyncWorker, which is built once and wired to three handlers.
 * DoWork calls ReadData, stores the list in RssItems and passes it as progress state so
 * ProgressChanged can bind it to the grid. RunWorkerCompleted only reacts to errors and
 * cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using SesameWindowsClient.Definitions;

namespace SesameWindowsClient
{
    public class RSSHelper
    {
        /// <summary>
        /// Must be assigned before the worker runs, because the progress and completion handlers
        /// use these controls without null checks.
        /// </summary>
        public static DataGridView dataGridViewRss;
        public static Label labelRssStatus;
        private static BackgroundWorker asyncWorker = null;
        /// <summary>
        /// Replaced wholesale from the worker thread on each run.
        /// </summary>
        public static List<RssItem> RssItems;
        public static BackgroundWorker AsyncWorker
        {
            get
            {
                // Handlers are attached only when the worker is first created, so reading the
                // property again never subscribes them twice.
                if (asyncWorker == null)
                {
                    // create the BackgroundWorker
                    asyncWorker = new BackgroundWorker();
                    // specify that the BackgroundWorker will report on its progress
                    asyncWorker.WorkerReportsProgress = true;
                    // specify that the BackgroundWorker can handle cancellation
                    asyncWorker.WorkerSupportsCancellation = true;
                    // event handler for when the BackgroundWorker reports progress
                    asyncWorker.ProgressChanged += asyncWorker_ProgressChanged;
                    // event handler for when BackgroundWorker complete
                    asyncWorker.RunWorkerCompleted += asyncWorker_RunWorkerCompleted;
                    // event handler for the actual work the BackgroundWorker will execute
                    asyncWorker.DoWork += asyncWorker_DoWork;
                }
                return asyncWorker;
            }
        }


        static void asyncWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any exception thrown in ReadData, such as a network failure, a missing table or an
            // unparsable date, arrives here as e.Error.
            if (e.Error != null)
            {
                labelRssStatus.Text = "0 entries retrieved.";
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                MessageBox.Show("Cancelled");
            }
            else
            {
            }
        }

        static void asyncWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            List<RssItem> data = ReadData();
            RssItems = data;
            // The -1 is not a percentage; the list travels as UserState so that binding happens in
            // ProgressChanged, which BackgroundWorker raises through the starting thread's
            // synchronization context.
            worker.ReportProgress(-1, data);
        }

        static void asyncWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress reports without a list are ignored.
            if (e.UserState is List<RssItem>)
            {
                List<RssItem> items = (List<RssItem>)e.UserState;
                var source = new BindingSource();
                source.DataSource = items;
                dataGridViewRss.DataSource = source;
                // Widths are set only when there is at least one row; indices 0 to 3 address the
                // first four columns generated from the bound items.
                if (dataGridViewRss.Rows.Count > 0)
                {
                    dataGridViewRss.Rows[0].Selected = true;
                    dataGridViewRss.Columns[0].Width = 384;
                    dataGridViewRss.Columns[1].Width = 140;
                    dataGridViewRss.Columns[2].Width = 120;
                    dataGridViewRss.Columns[3].Width = 120;
                }
                labelRssStatus.Text = dataGridViewRss.Rows.Count + " entries retrieved.";
            }
        }

        private static List<RssItem> ReadData()
        {
            // Uses the NewsFeedUrl app setting, falling back to the built-in address when that key
            // is absent.
            HttpWebRequest request = WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["NewsFeedUrl"] ?? "http://news-feed.example/feeds/posts/default") as HttpWebRequest;
            using (var webResponse = request.GetResponse() as HttpWebResponse)
            {
                var dataSet = new System.Data.DataSet();
                // With DTD processing prohibited and no resolver, a document carrying a DOCTYPE
                // makes reading throw instead of loading external entities.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var xmlReader = XmlReader.Create(webResponse.GetResponseStream(), readerSettings))
                {
                    // ReadXml infers one table per repeated element and links child rows to their
                    // entry through generated entry_Id columns; text of elements that also carry
                    // attributes lands in columns such as title_Text.
                    dataSet.ReadXml(xmlReader);
                }

                var titles = dataSet.Tables["title"].AsEnumerable();
                var contents = dataSet.Tables["content"].AsEnumerable();
                var links = dataSet.Tables["link"].AsEnumerable();
                var entries = dataSet.Tables["entry"].AsEnumerable();

                // Each left join followed by a not-null filter acts as an inner join on entry_Id,
                // and rows with a null entry_Id, like the feed's own title, find no match. An
                // entry with self, alternate and edit links yields one item using the alternate
                // href; several titles or alternate links would yield several items. Results are
                // ordered newest published first.
                var rssEntries = from title in titles
                                 join titleContent in contents on title.Field<int?>("entry_Id") equals titleContent.Field<int?>("entry_Id") into TitleContents
                                 from TitleContent in TitleContents.DefaultIfEmpty()
                                 where TitleContent != null
                                 join titleContentLink in links on TitleContent.Field<int?>("entry_Id") equals titleContentLink.Field<int?>("entry_Id") into TitleContentLinks
                                 from TitleContentLink in TitleContentLinks.DefaultIfEmpty()
                                 where TitleContentLink != null && (string)TitleContentLink["rel"] == "alternate"
                                 join titleContentLinkEntry in entries on TitleContentLink.Field<int?>("entry_Id") equals titleContentLinkEntry.Field<int?>("entry_Id") into TitleContentLinksEntries
                                 from TitleContentLinkEntry in TitleContentLinksEntries.DefaultIfEmpty()
                                 where TitleContentLinkEntry != null
                                 orderby DateTime.Parse(TitleContentLinkEntry.Field<string>("published")) descending
                                 select new RssItem
                                 {
                                     // This is the generated row key, not the feed's own id
                                     // element.
                                     Id = title.Field<int?>("entry_Id"),
                                     Title = title.Field<string>("title_Text"),
                                     Text = TitleContent.Field<string>("content_Text"),
                                     Link = TitleContentLink.Field<string>("href"),
                                     DatePublished = DateTime.Parse(TitleContentLinkEntry.Field<string>("published")),
                                     DateUpdated = DateTime.Parse(TitleContentLinkEntry.Field<string>("updated"))
                                 };
                   
                // ToList runs the query here, so date parsing failures surface from DoWork and
                // reach RunWorkerCompleted.
                return rssEntries.ToList();
            }
        }
    }
}
