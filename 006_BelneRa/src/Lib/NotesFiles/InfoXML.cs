namespace NotesFiles
{
    /// <summary>
    /// Design element information of a Notes database. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class InfoXML
    {
    }
}
