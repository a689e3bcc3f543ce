namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The type of the result searched
    /// </summary>
    public enum SearchResultType
    {
        /// <summary>
        /// All of the item retrieved
        /// </summary>
        AllResults = 0,
        /// <summary>
        /// Result type only contain documents
        /// </summary>
        Documents = 1,
        /// <summary>
        /// The result only contain the word document 
        /// </summary>
        WordDocuments = 2,
        /// <summary>
        /// The result only contain the excel document
        /// </summary>
        ExcelDocuments = 3,
        /// <summary>
        /// The result only contain the powerpoint document
        /// </summary>
        Presentations = 4,
        /// <summary>
        /// The result only contain the list item
        /// </summary>
        ListItem = 5,
        /// <summary>
        /// The result contain documents and list item
        /// </summary>
        DocumentsAndListItem = 6,
    }
}
