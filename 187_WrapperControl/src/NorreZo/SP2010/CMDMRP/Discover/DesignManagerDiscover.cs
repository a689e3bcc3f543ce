namespace NorreZo.SP2010.CMDMRP.Discover
{
    /// <summary>
    /// The design manager's discovery of a farm; the wrapper controls keep one in a field and call none of its members.
    /// </summary>
    public class DesignManagerDiscover
    {
    }
}
