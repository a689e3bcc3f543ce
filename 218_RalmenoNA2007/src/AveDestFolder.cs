using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public class AveDestFolder : AveNADestItem
    {
        AveDestList mDestList;

        //if a folder, this is a wrapper of members.
        //member variable that easy and fast to access
        SPFolder mFolder;
        AveDestWeb mDestWeb;

        /// <summary>
        /// Web returns the folder's own mDestWeb, not List.DestWeb, so both must be set
        /// consistently.
        /// </summary>
        public AveDestWeb Web
        {
            get { return mDestWeb; }
        }

        public SPFolder Folder
        {
            get { return mFolder; }
        }

        public AveDestList List
        {
            get { return mDestList; }
        }
    }
}
