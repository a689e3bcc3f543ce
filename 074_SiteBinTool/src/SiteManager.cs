/*
 * Clears the backup marker from SharePoint webs, strips a specific event receiver and feature, and
 * deletes site collections or individual webs. The marker is a title suffix in English or
 * Japanese, the same text in the description, and a property-bag key. Each public method opens its
 * own SPSite from the given URL, catches exceptions and reports failure as false instead of
 * throwing. Methods taking a web name list treat "." as the root web and open other names with
 * OpenWeb. Deletion runs only while the static MainForm.fixRemoveSite flag is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SharePoint;

namespace SiteBinTool
{
    class SiteManager
    {
        /// <summary>
        /// Key removed from each affected web's property bag while its title marker is stripped.
        /// </summary>
        private const string SITE_BIN_SITEPROPERTY = "BackedUp";
        /// <summary>
        /// Full assembly name that a receiver's Assembly string must equal exactly, ordinal and
        /// case-sensitive, for GetEventHandleStatus to select it.
        /// </summary>
        private const string SITE_BIN_EVENTHANDLER = "GarroZa, Version=1.0.0.0, Culture=neutral, PublicKeyToken=729db82b9bf251ee";
        /// <summary>
        /// Stripping cuts this many characters off the end of the title, so it relies on the marker
        /// being a suffix.
        /// </summary>
        private const string SITE_BIN_SITETITLE = "(This site is being backed up by RalmeNo before being deleted, please wait...)";
        private const string SITE_BIN_SITETITLE_JAPANESE = "(このサイトは NorreZo が削除前のバックアップを実行しています。しばらくお待ちください。)";
        /// <summary>
        /// Feature removed from each processed web; it is force-removed because Remove is passed
        /// true.
        /// </summary>
        private Guid SITE_BIN_FEATUREID = new Guid("b2e92f11-7f65-41d1-acec-ba051b418bdf");


        /// <summary>
        /// remove site collection backup property
        /// </summary>
        public bool RemoveSiteCollectionProperty(string siteName)
        {
            SPSite siteCollection;
            try
            {
                siteCollection = new SPSite(siteName);
                // Every web in the collection is visited and disposed once handled; only webs
                // whose title contains a marker are changed.
                foreach (SPWeb web in siteCollection.AllWebs)
                {
                    // Example: title "Team" followed by the marker gives Length minus marker
                    // length, so Substring keeps "Team". The description loses every occurrence,
                    // and Update saves all three changes at once.
                    if (web.Title.IndexOf(SITE_BIN_SITETITLE) >= 0)
                    {
                        web.Title = web.Title.Substring(0, web.Title.Length - SITE_BIN_SITETITLE.Length);
                        web.Description = web.Description.Replace(SITE_BIN_SITETITLE, "");
                        web.Properties.Remove(SITE_BIN_SITEPROPERTY);
                        web.Update();
                    }
                    // This test sees the title already changed by the block above, so a web
                    // carrying both markers has both removed in one pass.
                    if (web.Title.IndexOf(SITE_BIN_SITETITLE_JAPANESE) >= 0)
                    {
                        web.Title = web.Title.Substring(0, web.Title.Length - SITE_BIN_SITETITLE_JAPANESE.Length);
                        web.Description = web.Description.Replace(SITE_BIN_SITETITLE_JAPANESE, "");
                        web.Properties.Remove(SITE_BIN_SITEPROPERTY);
                        web.Update();
                    }
                    web.Dispose();
                }
                siteCollection.Dispose();
                return true;
            }
            catch
            { return false; }
        }

        public bool RecoverSiteProperty(string siteName, List<string> webNameList)
        {
            SPSite siteCollection;
            SPWeb web = null;
            try
            {
                siteCollection = new SPSite(siteName);

                // Only the listed webs are handled, each opened, cleared and disposed in turn; an
                // empty list changes nothing and still returns true.
                foreach (string webName in webNameList)
                {
                    // "." selects the root web; any other name is passed to OpenWeb as a path
                    // inside the collection.
                    if (webName == ".")
                        web = siteCollection.RootWeb;
                    else
                        web = siteCollection.OpenWeb(webName);

                    if (web.Title.IndexOf(SITE_BIN_SITETITLE) >= 0)
                    {
                        web.Title = web.Title.Substring(0, web.Title.Length - SITE_BIN_SITETITLE.Length);
                        web.Description = web.Description.Replace(SITE_BIN_SITETITLE, "");
                        web.Properties.Remove(SITE_BIN_SITEPROPERTY);
                        web.Update();
                    }
                    if (web.Title.IndexOf(SITE_BIN_SITETITLE_JAPANESE) >= 0)
                    {
                        web.Title = web.Title.Substring(0, web.Title.Length - SITE_BIN_SITETITLE_JAPANESE.Length);
                        web.Description = web.Description.Replace(SITE_BIN_SITETITLE_JAPANESE, "");
                        web.Properties.Remove(SITE_BIN_SITEPROPERTY);
                        web.Update();
                    }
                    web.Dispose();
                }
                siteCollection.Dispose();
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// remove site collection eventhandler and features
        /// </summary>
        public bool RemoveSiteCollectionEventHandler(string siteName)
        {
            SPSite siteCollection;
            Guid definitionId;

            try
            {
                siteCollection = new SPSite(siteName);
                // Placeholder value that is read only after GetEventHandleStatus has found a match
                // and replaced it.
                definitionId = Guid.NewGuid();
                foreach (SPWeb web in siteCollection.AllWebs)
                {
                    if (this.GetEventHandleStatus(web, ref definitionId))
                    {
                        try
                        {
                            // A failed receiver delete is swallowed so that the feature removal
                            // below still runs for this web.
                            web.EventReceivers[definitionId].Delete();
                        }
                        catch { }
                    }
                    // The indexer yields null when the feature is not activated on this web, and
                    // such webs are skipped.
                    if (web.Features[SITE_BIN_FEATUREID] != null)
                    {
                        web.Features.Remove(SITE_BIN_FEATUREID, true);
                    }

                    web.Dispose();
                }
                siteCollection.Dispose();

                return true;
            }
            catch (Exception)
            { return false; }
        }

        public bool RecoverSiteEventHandler(string siteName, List<string> webNameList)
        {
            SPSite siteCollection;
            SPWeb web = null;
            Guid definitionId;

            try
            {
                siteCollection = new SPSite(siteName);
                definitionId = Guid.NewGuid();
                foreach (string webName in webNameList)
                {
                    if (webName == ".")
                        web = siteCollection.RootWeb;
                    else
                        web = siteCollection.OpenWeb(webName);

                    // Same receiver and feature cleanup as the whole-collection version, but
                    // limited to the named webs.
                    if (this.GetEventHandleStatus(web, ref definitionId))
                    {
                        try
                        {
                            web.EventReceivers[definitionId].Delete();
                        }
                        catch { }
                    }
                    if (web.Features[SITE_BIN_FEATUREID] != null)
                    {
                        web.Features.Remove(SITE_BIN_FEATUREID, true);
                    }

                    web.Dispose();
                }
                siteCollection.Dispose();

                return true;
            }
            catch (Exception)
            { return false; }
        }

        /// <summary>
        /// Scans the web's receivers in order and writes the Id of the first one whose Assembly
        /// matches into the ref argument. When none matches it returns false and leaves the
        /// argument unchanged.
        /// </summary>
        private bool GetEventHandleStatus(SPWeb web, ref Guid defitionId)
        {
            foreach (SPEventReceiverDefinition definition in web.EventReceivers)
            {
                if (definition.Assembly.Equals(SITE_BIN_EVENTHANDLER))
                {
                    defitionId = definition.Id;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// delete the site collection or site at last
        /// </summary>
        public bool RemoveSiteCollection(string siteName)
        {
            SPSite siteCollection = null;

            try
            {
                siteCollection = new SPSite(siteName);
                // When the flag is off nothing is deleted and false is returned; the finally block
                // disposes the SPSite on every path.
                if (MainForm.fixRemoveSite)
                {
                    siteCollection.Delete();
                    return true;
                }

                return false;
            }
            catch { return false; }
            finally
            {
                if (siteCollection != null)
                {
                    siteCollection.Dispose();
                }
            }
        }

        /// <summary>
        /// Result is true when at least one listed web was removed. A failure on one name does not
        /// stop the loop from trying the rest.
        /// </summary>
        public bool RemoveSite(string siteName, List<string> webNameList)
        {
            bool result;
            try
            {
                result = false;
                foreach (string webName in webNameList)
                {
                    if (this.RemoveSite(siteName, webName))
                    {
                        result = true; ;
                    }
                }

                return result;
            }
            catch { return false; }
        }

        private bool RemoveSite(string siteName, string webName)
        {
            SPSite siteCollection = null;
            SPWeb web = null;
            try
            {
                siteCollection = new SPSite(siteName);
                if (webName == ".")
                    web = siteCollection.RootWeb;
                else
                    web = siteCollection.OpenWeb(webName);
                // A web with child sites is refused with a message box before the flag is checked,
                // so the message appears even when deletion is switched off.
                if (web.Webs.Count > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Error deleting Web site \"" + web.Url + "\".You can't delete a site that has subsites.", "", MessageBoxButtons.OK);
                    return false;
                }

                if (MainForm.fixRemoveSite)
                {
                    // Reached only for a web with no child sites, so the recursive overload
                    // deletes just this web, or its whole site collection when it is the root web.
                    return this.RemoveSite(web);
                }

                return false;
            }
            catch { return false; }
            finally
            {
                if (web != null)
                {
                    web.Dispose();
                }
                if (siteCollection != null)
                {
                    siteCollection.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes depth first: each child's descendants are removed before the child itself, then
        /// the given web. Any exception along the way stops the walk and returns false.
        /// </summary>
        private bool RemoveSite(SPWeb web)
        {
            try
            {
                foreach (SPWeb subWeb in web.Webs)
                {
                    // The recursive result is not checked, and the child's own Delete is attempted
                    // next either way.
                    this.RemoveSite(subWeb);
                    subWeb.Delete();
                    if (subWeb != null)
                    {
                        subWeb.Dispose();
                    }
                }

                // For a root web the whole site collection is deleted through web.Site; any other
                // web deletes only itself.
                if (web.IsRootWeb)
                {
                    web.Site.Delete();
                }
                else
                {
                    web.Delete();
                }

                return true;
            }
            catch { return false; }
        }


    }
}
