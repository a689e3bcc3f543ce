namespace NorreZo.SP2010.CMDMRP.Discover.Wrapper
{
    /// <summary>
    /// A site as the design manager's discovery found it; the backup events take one and call none of its members.
    /// </summary>
    public class Web
    {
    }
}
