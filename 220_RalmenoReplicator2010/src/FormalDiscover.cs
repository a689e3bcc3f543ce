using Ralmeno.Replicator;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    [AveVersion("$Revision: 104038 $")]
    public class FormalDiscover : DiscoverBase
    {
        /// <summary>
        /// List information, to cancel books release for special moments to get the Web object qualifications
        /// </summary>
        private class ListInfo
        {
            /// <summary>
            /// Private, unlike the protected ListInfo in FormalCLDiscover, so derived classes
            /// cannot reach it. It carries no URL fields.
            /// </summary>
            public string Title;
            public bool Hidden;
            public string OwnerName;
            public bool IsUserInformationList;
            public bool IsMettingSeriesList;
            public bool IsTemplate;
            public string Template;
        }
    }
}
