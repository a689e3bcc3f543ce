/*
 * Records a rename at a path within a list, as an old name and a new name.
 */
namespace RalmeNo.Migrator
{
    public class NameCast
    {
        public string path;
        public string oldName;
        public string newName;
        public string listName;
    }
}
