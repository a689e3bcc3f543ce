namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The IIS application pool of a service application, as the wrappers keep it.
    /// </summary>
    public class IisWebServiceApplicationPoolInfo
    {
    }
}
