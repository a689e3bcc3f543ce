namespace NorreZo.SP2010.CMDMRP.RestoreMapping
{
    /// <summary>
    /// An object a restore has written, by its key; the restore control keeps them in a dictionary and calls none of its members.
    /// </summary>
    public class RestoreableObject
    {
    }
}
