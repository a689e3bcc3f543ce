/*
 * Visio graphics service application wrapper holding the configuration XML and when it was last
 * updated.
 */
using System;

namespace Ralmeno.VCSPFarm
{
    public class VisioGraphicsServiceApplicationWrapper : SPIisWebServiceApplicationWrapper
    {
        public DateTime ConfigurationLastUpdateDateTime;
        public string ConfigurationXml;
    }
}
