namespace ElsaRio.LanguageResources
{
    /// <summary>
    /// The languages of the report center's resources: SharePoint's 1033 (English) and 1041 (Japanese).
    /// </summary>
    public enum Language
    {
        EN_US,
        JP
    }
}
