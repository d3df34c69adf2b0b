namespace SesameWindowsClient
{
    /// <summary>
    /// A query of the query book ("My Query Book"), stored with db4o and searched with LuceneHelper.
    /// </summary>
    public class Query
    {
        public string Title { get; set; }
        public string SPARQL { get; set; }
        public string Description { get; set; }
        public float Score { get; set; }
    }
}
