/*
 * Reads the SharePoint farm hierarchy and returns it as sorted lists of URL strings for display.
 * GetFarmNode has to be called first, since it caches the content service that GetWebApplication
 * checks for. Each listing method clears and refills the single shared mResultList and returns
 * that same instance, so a later call overwrites what an earlier caller still holds. Failures come
 * back as one localized message inside the list rather than as an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Resources;
using SiteBinTool;

namespace SiteBinTool
{
    class SiteBrowser
    {
        private SPWebService mGlobalAdmin;
        private SPWebApplication mWebApp;
        /// <summary>
        /// This is copied once at construction, so Program.manager must already be set by then.
        /// </summary>
        private ResourceManager manager = Program.manager;
        /// <summary>
        /// Callers receive this instance itself, not a copy.
        /// </summary>
        private List<string> mResultList = new List<string>();

        /**
         * <summary>ファームを取得します</summary>
         * <returns>ファーム名</returns>
         **/
        public string GetFarmNode()
        {
            mGlobalAdmin = SPWebService.ContentService;

            return mGlobalAdmin.Farm.DisplayName;
        }
        /**
         * <summary>Webアプリケーションのルートを取得します</summary>
         * <param name="farmName">ファーム名</param>
         * <returns>Webアプリケーションのルートのリスト</returns>
         **/
        public List<string> GetWebApplication(string farmName)
        {
            mResultList.Clear();

            // グローバル管理者インスタンスがない場合は抜ける
            if (mGlobalAdmin == null)
            {
                mResultList.Add(manager.GetString("Loadwebapplicationfailed"));
                return mResultList;
            }
            // ファーム名が見つからない場合も抜ける
            if (mGlobalAdmin.Farm.DisplayName != farmName)
            {
                mResultList.Add(manager.GetString("FindSharePointfarmfailed"));
                return mResultList;
            }

            // Each web application contributes the response URL of its Default zone.
            foreach (SPWebApplication webApps in mGlobalAdmin.WebApplications)
            {
                mResultList.Add(webApps.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString());
            }

            mResultList.Sort();
            return mResultList;
        }
        /**
         * <summary>サイトコレクションを取得します</summary>
         * <param name="webAppName">Webアプリ名</param>
         * <returns>サイトコレクションのリスト</returns>
         **/
        public List<string> GetSiteCollections(string webAppName)
        {
            mResultList.Clear();

            // A malformed string makes the Uri constructor throw before the null check is reached.
            mWebApp = SPWebApplication.Lookup(new Uri(webAppName));
            if (mWebApp == null)
            {
                mResultList.Add(manager.GetString("Loadsitecollectionfailed"));
                return mResultList;
            }

            foreach (SPSite site in mWebApp.Sites)
            {
                mResultList.Add(site.Url);
                // Each site collection is disposed right after its URL has been read.
                site.Dispose();
            }

            mResultList.Sort();
            return mResultList;
        }
        /**
         * <summary>サイトコレクション配下のサブサイトを取得します</summary>
         * <param name="webAppName">Webアプリ名</param>
         * <param name="siteName">サイト名</param>
         * <returns>サブサイトの相対パスのリスト</returns>
         **/
        public List<string> GetAllWebs(string webAppName, string siteName)
        {
            mResultList.Clear();

            mWebApp = SPWebApplication.Lookup(new Uri(webAppName));
            if (mWebApp == null)
            {
                mResultList.Add(manager.GetString("Loadsitecollectionfailed"));
                return mResultList;
            }

            SPSite mSite;
            foreach (Object siteItem in mWebApp.Sites)
            {
                mSite = (SPSite)siteItem;
                // The URL must match exactly, and only the matching collection's webs are listed;
                // every enumerated site is still disposed below.
                if (mSite.Url == siteName)
                {
                    foreach (SPWeb web in mSite.AllWebs)
                    {
                        // The root web's URL equals siteName, so the Substring below would run
                        // past the end of the string for it.
                        if (!(web.IsRootWeb))
                        {
                            mResultList.Add(web.Url.Substring(siteName.Length + 1, web.Url.Length - siteName.Length - 1));
                        }
                        web.Dispose();
                    }
                }
                mSite.Dispose();
            }

            mResultList.Sort();
            return mResultList;
        }

    }
}
