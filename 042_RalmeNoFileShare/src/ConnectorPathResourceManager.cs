/*
 * Reads strings from a resource set embedded in this assembly, and maps connector package names
 * and a version key to values stored there. GetString, GetSolutionIdFromName and GetSPVersion all
 * read through the ResourceManager property, so any key added to the resource set can be reached
 * through them.
 */
using System;
using System.Text;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Looks up strings from "RalmeNo.FileShare.ConnectorPathResource" embedded in this assembly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ConnectorPathResourceManager
    {
        #region ResourceFile

        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        #endregion

        #region MyStrongPart

        /// <summary>
        /// Every member is static, so no instance is needed; the constructor is internal.
        /// </summary>
        internal ConnectorPathResourceManager()
        {
        }

        /// Returns the cached ResourceManager instance used by this class.

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            // Either branch leaves resourceMan holding a ResourceManager for the same embedded
            // resource name and assembly, and that is what is returned.
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    global::System.Resources.ResourceManager temp = null;
                    temp = new global::System.Resources.ResourceManager("RalmeNo.FileShare.ConnectorPathResource", typeof(ConnectorPathResourceManager).Assembly);
                    resourceMan = temp;
                }
                else
                {
                    resourceMan = new global::System.Resources.ResourceManager("RalmeNo.FileShare.ConnectorPathResource", typeof(ConnectorPathResourceManager).Assembly);
                }
                return resourceMan;
            }
        }

        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up the key under the current UI culture; ResourceManager.GetString returns null
        /// for a key it cannot find.
        /// </summary>
        public static string GetString(string value)
        {
            return ResourceManager.GetString(value);
        }

        #endregion

        #region SolutionInfo

        /// <summary>
        /// Gets the solution id for the given name
        /// </summary>
        /// <param name="value">Solution name</param>
        /// <returns>Solution id</returns>
        public static string GetSolutionIdFromName(string value)
        {
            // value must not be null, or Equals throws. A match ignores case and accepts either
            // the package name stored in the resources or the literal file name, so
            // "RALMENOSPMEDIACONNECTOR.WSP" returns the media library id.
            if (value.Equals(ResourceManager.GetString("FileDocAveSP2010ConnectorContentLibraryWsp"), StringComparison.OrdinalIgnoreCase)
                        || value.Equals("RalmeNoSPFileConnector.wsp", StringComparison.OrdinalIgnoreCase))
            {
                return ResourceManager.GetString("SolutionIdContentLibrary");
            }
            else if (value.Equals(ResourceManager.GetString("FileDocAveSP2010ConnectorMediaLibraryWsp"), StringComparison.OrdinalIgnoreCase)
                || value.Equals("RalmeNoSPMediaConnector.wsp", StringComparison.OrdinalIgnoreCase))
            {
                return ResourceManager.GetString("SolutionIdMediaLibrary");
            }
            // An unrecognised package name gives an empty string, not null.
            return string.Empty;
        }

        public static string GetSPVersion()
        {
            // A missing key gives null and an empty value gives "", and either falls back to
            // "2007".
            string spVersion = ResourceManager.GetString("SPVersion");
            if (string.IsNullOrEmpty(spVersion))
            {
                spVersion = "2007";
            }
            return spVersion;
        }
        #endregion
    }
}
