/*
 * Source item for a folder, exposing the inherited mId as FolderId.
 */
using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public class AveSourceFolder : AveNASourceItem
    {
        static EvtaBex mLog;

        public System.Guid FolderId
        {
            get { return mId; }
        }
    }
}
