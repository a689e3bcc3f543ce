/*
 * Bundles an XML string with export location and throttle settings; JobInfo keeps two of these.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class HighAvailabilitySettingsXmlInfo
    {
        public string mXmlString;
        public ExportLocation mExportLocation;
        public ThrottleControlInfo mThrottleControlInfo;
    }
}
