using System;

namespace SesameWindowsClient.Definitions
{
    /// <summary>
    /// An entry of the import history, stored with db4o.
    /// </summary>
    public class FileImportEntry
    {
        public string Filename { get; set; }
        public DateTime Date { get; set; }
        public string RepositoryName { get; set; }
    }
}
