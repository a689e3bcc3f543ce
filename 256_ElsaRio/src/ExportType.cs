namespace ElsaRio
{
    /// <summary>
    /// The formats a report is exported in; the name is the reporting server's rendering format.
    /// </summary>
    public enum ExportType
    {
        image,
        excel
    }
}
