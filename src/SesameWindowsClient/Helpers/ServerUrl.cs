using System;

namespace SesameWindowsClient.Helpers
{
    /// <summary>
    /// A recently used server URL, stored with db4o by ServerUrlCache.
    /// </summary>
    public class ServerUrl
    {
        public string Text { get; set; }
        public DateTime LastUsed { get; set; }
    }
}
