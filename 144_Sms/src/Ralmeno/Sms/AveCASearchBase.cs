namespace Ralmeno.Sms
{
    /// <summary>
    /// The base of the Central Administration searches of the administration report (the site
    /// settings search and the security search).
    /// </summary>
    internal class AveCASearchBase
    {
    }
}
