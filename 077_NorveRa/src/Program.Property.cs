using Microsoft.SharePoint.Administration;

namespace NorveRa
{
    internal partial class Program
    {
        /// <summary>
        /// The value the farm's property bag holds for the property id, or null.
        /// </summary>
        private static string MyGetPropertyValue(string id)
        {
            object value = SPFarm.Local.Properties[id];
            return value == null ? null : value.ToString();
        }
    }
}
