/*
 * RegisterHandler tracks SharePoint event receiver registration state. Static dictionaries keyed
 * by string hold int arrays for listened webs, sites and web applications, and flags for disabled
 * webs and sites, beside the receiver types, assembly name and path. Each instance keeps a
 * WebHandlerImageManager, URL and GUID relations and two maps between web GUIDs and display names
 * in the current site.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Ralmeno.Common;
using Microsoft.SharePoint;


namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 116125 $")]
    public class RegisterHandler
    {
        /// <summary>our log object</summary>
        private static EvtaBex mLog;

        /// <summary>
        /// Static, so these dictionaries are shared by every RegisterHandler instance in the
        /// process.
        /// </summary>
        private static Dictionary<string, int[]> mAlreadyListenedWeb;

        private static Dictionary<string, bool> mAlreadyDisabledWeb;

        private static Dictionary<string, int[]> mAlreadyListenedSite;

        private static Dictionary<string, bool> mAlreadyDisabledSite;

        private static Dictionary<string, int[]> mAlreadyListenedWebApp;

        private static SPEventReceiverType[] mAvailEventReceiverTypes;

        private static string mAssemblyFullName;

        private static string mAssemblyPath;

        private WebHandlerImageManager mImageManager;

        // store all the handles information

        private UrlAndGuidRelations mUrlAndGuidRelations;

        /// <summary>
        /// Together with mWebGuidInCurSite this gives lookups in both directions between a web's
        /// GUID and a string.
        /// </summary>
        private Dictionary<Guid, string> mWebDisplayNamesInCurSite;

        private Dictionary<string, Guid> mWebGuidInCurSite;
    }
}
