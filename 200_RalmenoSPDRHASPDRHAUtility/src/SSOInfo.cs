/*
 * Pairs an SSO name with its private SSODBInfo database record.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class SSOInfo
    {
        public string Name;
        private SSODBInfo SsoDbInfo;
    }
}
