namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Sends a sub file of a front-end backup; no part holds it, and WFEBackup only keeps one in a field.
    /// </summary>
    public class SubFileSender
    {
    }
}
