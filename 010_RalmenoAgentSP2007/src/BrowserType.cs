/*
 * String constants: five level codes rising by 100 from "100" to "500", and three template keys.
 */
#region using


#endregion

namespace Ralmeno.AgentSP2007
{
    public class BrowserType
    {
        /// <summary>
        /// Being const, these strings are copied into each referencing assembly at compile time, so
        /// a changed value needs those assemblies rebuilt; compare them as text, since "100" and
        /// "0100" differ.
        /// </summary>
        public const string APP = "100";
        public const string SITE = "200";
        public const string WEB = "300";
        public const string LIST = "400";
        public const string FOLDER = "500";

        public const string newSiteTemplate = "siteTemplate";
        public const string newWebTemplate = "webTemplate";
        public const string newListTemplate = "listTemplate";
    }
}
