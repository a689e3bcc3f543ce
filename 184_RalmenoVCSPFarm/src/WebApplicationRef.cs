using Ralmeno.Sms;
namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Reference to a SPWebApplication Used in place of a full copy of the SPWebApplication
    /// </summary>
    public class WebApplicationRef : FarmObjectRef
    {
        /// <summary>
        /// Only the default URL is kept next to the base reference.
        /// </summary>
        public string DefaultUrl;
    }
}
