namespace SesameWindowsClient.Definitions
{
    /// <summary>
    /// How a Virtuoso or AllegroGraph triplestore is opened; the names equal the items of the access type combo boxes.
    /// </summary>
    public enum AccessType
    {
        Access,
        Create,
        Renew,
        Replace,
        Memory,
        Existing
    }
}
