namespace NorreZo.SP2010.CMDMRP.Common
{
    /// <summary>
    /// A request a secondary command handles; the import command keeps one in a field and calls none of its members.
    /// </summary>
    public class Request
    {
    }
}
