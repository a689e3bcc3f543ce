/*
 * Holds the file name of the Notes address book database.
 */
namespace RenlaTra
{
    public class NotesDB
    {
        public const string NotesAddressDB = "names.nsf";
    }
}
