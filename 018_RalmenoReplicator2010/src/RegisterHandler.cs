/*
 * Tracks event receiver registration across webs, sites and web applications. Each instance keeps
 * maps of the current site's webs, while the string-keyed static dictionaries are shared by every
 * RegisterHandler in the process.
 */
using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using System.Security.Principal;
using Microsoft.SharePoint.WebControls;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;


namespace Ralmeno.Replicator2010
{
    [Ralmeno.Common.AveVersion("$Revision: 106043 $")]
    public class RegisterHandler
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private WebHandlerImageManager mImageManager;
        private UrlAndGuidRelations mUrlAndGuidRelations;
        /// <summary>
        /// The two maps run in opposite directions: Guid to display name here, and name string to
        /// Guid below.
        /// </summary>
        private Dictionary<Guid, string> mWebDisplayNamesInCurSite;
        private Dictionary<string, Guid> mWebGuidInCurSite;

        /// <summary>
        /// Static, so the int array and disabled flag for each web key are shared by all instances
        /// and last until someone clears them.
        /// </summary>
        private static Dictionary<string, int[]> mAlreadyListenedWeb;
        private static Dictionary<string, bool> mAlreadyDisabledWeb;

        private static Dictionary<string, int[]> mAlreadyListenedSite;
        private static Dictionary<string, bool> mAlreadyDisabledSite;

        private static Dictionary<string, int[]> mAlreadyListenedWebApp;

        private static SPEventReceiverType[] mAvailEventReceiverTypes;
        /// <summary>
        /// Built on the first read and reused after that, so every caller gets the same array of 15
        /// item-level receiver types; writing into it changes what later callers see.
        /// </summary>
        public static SPEventReceiverType[] AvailEventReceiverTypes
        {
            get 
            {
                if (mAvailEventReceiverTypes == null)
                    mAvailEventReceiverTypes = new SPEventReceiverType[] {       SPEventReceiverType.ItemAdded,
                                                        SPEventReceiverType.ItemAdding,SPEventReceiverType.ItemAttachmentAdded,
                                                        SPEventReceiverType.ItemAttachmentAdding,SPEventReceiverType.ItemCheckedIn,
                                                        SPEventReceiverType.ItemCheckedOut,SPEventReceiverType.ItemCheckingIn,
                                                        SPEventReceiverType.ItemCheckingOut,SPEventReceiverType.ItemDeleted,
                                                        SPEventReceiverType.ItemDeleting,SPEventReceiverType.ItemDeletingInternal,
                                                        SPEventReceiverType.ItemFileMoved,SPEventReceiverType.ItemFileMoving,
                                                        SPEventReceiverType.ItemUpdated,SPEventReceiverType.ItemUpdating};
                return mAvailEventReceiverTypes;
            }
        }

        private static string mAssemblyFullName, mAssemblyPath;
    }
}
