/*
 * Maps a URL to a folder on disk by finding the IIS web site bound to the URL's port in the W3SVC
 * directory tree and reading that site's root path. GetPathForEDiscovery calls the two private
 * lookups in order: the site identifier first, then the root Path with "\_app_bin" appended. Each
 * step logs through Form1.myLog with a localized message and returns null on error.
 */
using System;
using System.DirectoryServices;
using System.Collections;


namespace ElbeTix
{
    /// <summary>
    /// Resolves the physical path of an IIS web site.
    /// </summary>
    class GetPhysicsPath
    {
        /// <summary>
        /// Gets the identifier of the IIS web site bound to a port.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        private static string GetWebSiteIdentifier(string portNumber)
        {
            string identifier;
            try
            {
                DirectoryEntry iis = new DirectoryEntry("IIS://LOCALHOST/W3SVC");

                IEnumerator ChildEnumerator = iis.Children.GetEnumerator();
                try
                {
                    while (ChildEnumerator.MoveNext())
                    {
                        DirectoryEntry Child = (DirectoryEntry)ChildEnumerator.Current;
                        if (Child.SchemaClassName == "IIsWebServer")
                        {
                            foreach (Object serverbinding in Child.Properties["ServerBindings"])
                            {
                                if (serverbinding.Equals(":" + portNumber + ":"))
                                {
                                    identifier = Child.Name;
                                    return identifier;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // This runs on the early return too. The non-generic enumerator is disposed
                    // only when it implements IDisposable.
                    IDisposable disposable = ChildEnumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }

            }
            catch (Exception e)
            {
                Form1.myLog.Error(Form1.log.GetString("L0090", Form1.culture), e);
                identifier = null;
                return identifier;
            }
            // When no binding matches, the result falls back to site identifier "1". Null is
            // returned only when the lookup throws.
            return "1";
        }

        /// <summary>
        /// Gets the web virtual directory path.
        /// </summary>
        /// <param name="identifier">The web site identifier.</param>
        /// <returns></returns>
        private static string GetWebVirtualDirectoryPath(string identifier)
        {
            try
            {
                DirectoryEntry web = new DirectoryEntry("IIS://LOCALHOST/W3SVC/" + identifier + "/ROOT");
                // Reads the root virtual directory's Path and appends the _app_bin subfolder, so
                // "C:\inetpub\wwwroot" becomes "C:\inetpub\wwwroot\_app_bin".
                string webPath = (string)web.Properties["Path"].Value + "\\_app_bin";
                return webPath;
            }
            catch (Exception e)
            {
                Form1.myLog.Error(Form1.log.GetString("L0091", Form1.culture), e);
                return null;
            }
        }

        /// <summary>
        /// Gets the physical path for the web site of a url.
        /// </summary>
        /// <param name="url">The url.</param>
        /// <returns></returns>
        public static string GetPathForEDiscovery(string url)
        {
            string returnPath = null;
            Uri oUri;
            string portNumber = null;
            string identifier = null;
            string path = null;
            try
            {
                oUri = new Uri(url);
                portNumber = oUri.Port.ToString();
                identifier = GetWebSiteIdentifier(portNumber);
                path = GetWebVirtualDirectoryPath(identifier);

                returnPath = path;
            }
            catch (Exception e)
            {
                Form1.myLog.Error(Form1.log.GetString("L0092", Form1.culture), e);
                return null;
            }

            return returnPath;
        }
    }
}
