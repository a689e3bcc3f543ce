/*
 * A static ResourceManager and CultureInfo, shared by the whole process for resource lookups.
 */
using System.Resources;
using System.Globalization;

namespace Ralmeno.AgentSP2010
{
    public class AveResourceManager
    {
        public static ResourceManager manager;
        public static CultureInfo culture;
    }
}
