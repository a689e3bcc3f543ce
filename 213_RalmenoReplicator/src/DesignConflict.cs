/*
 * Keeps a string-keyed JobDetailList map and conflict settings for each of three levels: site, web
 * and list. Each level has a win-side flag that starts true and a ConflictResolutionType action
 * that starts at DoNothing.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Data.SqlClient;

namespace Ralmeno.Replicator
{
    public class DesignConflict
    {
        private Dictionary<string, JobDetailList> mSecTreeCopy;
        EvtaBex mLog = (EvtaBex)EvtaBex.GetLogger(typeof(DesignConflict));
        bool mSiteWinSide = true;
        bool mWebWinSide = true;
        bool mListWinSide = true;
        ConflictResolutionType mSiteAction = ConflictResolutionType.DoNothing;
        ConflictResolutionType mWebAction = ConflictResolutionType.DoNothing;
        ConflictResolutionType mListAction = ConflictResolutionType.DoNothing;
    }
}
