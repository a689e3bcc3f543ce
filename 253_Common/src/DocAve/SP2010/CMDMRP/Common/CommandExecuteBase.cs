namespace NorreZo.SP2010.CMDMRP.Common
{
    /// <summary>
    /// The base of the content and design manager commands; the commands call none of its members.
    /// </summary>
    public class CommandExecuteBase
    {
    }
}
