/*
 * Exposes one shared ResourceManager and a fixed en-US culture as public static fields for looking
 * up resource strings.
 */
using System.Reflection;
using System.Globalization;
using System.Resources;

namespace Ralmeno.AgentSP2007
{
    public class AveResourceManager
    {
        /// <summary>
        /// Resolves the resource set by its fully qualified base name inside the executing
        /// assembly; a wrong name fails at lookup time, not when this field is built.
        /// </summary>
        public static ResourceManager manager = new ResourceManager("Ralmeno.AgentSP2007.EDiscoveryResource", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Public and not readonly, so any caller can replace it for every later lookup.
        /// </summary>
        public static CultureInfo culture = new CultureInfo("en-US");
    }
}
