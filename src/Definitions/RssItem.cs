/*
 * Value-type record of one feed entry: optional id, title, text, link, and publish and update
 * times.
 */
using System;

namespace SesameWindowsClient.Definitions
{
    public struct RssItem
    {
        public int? Id;
        public string Title { get; set; }
        public string Text;
        public string Link { get; set; }
        public DateTime DatePublished { get; set; }
        public DateTime DateUpdated { get; set; }
    }
}
