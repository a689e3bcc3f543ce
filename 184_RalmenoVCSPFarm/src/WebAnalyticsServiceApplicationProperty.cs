/*
 * Key and value string pair for a web analytics service application.
 */
namespace Ralmeno.VCSPFarm
{
    public class WebAnalyticsServiceApplicationProperty
    {
        public string Key;
        public string Value;
    }
}
