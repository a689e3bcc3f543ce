/*
 * Pairs a public Name with a private SSODBInfo field.
 */
namespace Ralmeno.SPDR2007HA
{
    public class SSOInfo
    {
        public string Name;
        private SSODBInfo SsoDbInfo;
    }
}
