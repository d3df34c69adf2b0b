namespace SesameWindowsClient
{
    /// <summary>
    /// An error of the client itself, with a message for the user.
    /// </summary>
    public class SesameWindowsClientException : java.lang.Exception
    {
        public SesameWindowsClientException(string message)
            : base(message)
        {
        }

        public SesameWindowsClientException(string message, System.Exception cause)
            : base(message, cause)
        {
        }
    }
}
