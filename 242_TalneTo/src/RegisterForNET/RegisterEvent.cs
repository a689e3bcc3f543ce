namespace RegisterForNET
{
    /// <summary>
    /// Registers the site bin event receiver; TalneTo keeps one as a field and calls none of its members.
    /// </summary>
    public class RegisterEvent
    {
    }
}
