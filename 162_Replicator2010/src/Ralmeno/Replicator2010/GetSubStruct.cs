/*
 * Declares only state: a static EvtaBex logger, string fields for a network root, mTempMapDirve
 * and an error, an AveCrypto, and PathNode pairing a display name with a type.
 */
using System;
using System.Xml.XPath;
using System.Management;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    class GetSubStruct
    {
        static EvtaBex mLog;
        struct PathNode
        {
            internal string DisplayName;
            internal string Type;
        }
        private string mNetWorkRoot;
        private string mTempMapDirve;
        private AveCrypto mCryer;
        private string error;
    }
}
