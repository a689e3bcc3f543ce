/*
 * Stores the casted name for link.
 */


namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Plain holder: records oldName replaced by newName for a path in listName.
    /// </summary>
    public class NameCast
    {
        public string path;
        public string oldName;
        public string newName;
        public string listName;
    }
}
