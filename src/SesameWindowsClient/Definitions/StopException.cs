using org.openrdf.rio;

namespace SesameWindowsClient.Definitions
{
    /// <summary>
    /// Thrown by the client's RDF handlers to stop an import or export that the user cancelled.
    /// </summary>
    public class StopException : RDFHandlerException
    {
        private readonly int statementsImported;

        public StopException(int statementsImported)
            : base("Stopped after " + statementsImported + " statements")
        {
            this.statementsImported = statementsImported;
        }

        public int StatementsImported
        {
            get { return statementsImported; }
        }
    }
}
