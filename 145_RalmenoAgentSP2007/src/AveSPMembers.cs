/*
 * Holds membership state for one AveSPSite: a Hashtable exposed read-only through Mapping, a
 * current group with an old and a new integer id, and an int-to-int dictionary of groups and
 * source owners. mReader and mStream are static, so every instance shares the same two streams.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Common;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 123000 $")]
    public class AveSPMembers : AveSPObject, IDisposable
    {
        #region Field
        private static EvtaBex mLog;

        private Hashtable mMapping;
        private AveSPSite mAveSite;
        public static RestoreStream mReader;
        public static FileRestoreStream mStream;
        #endregion

        #region Property

        public Hashtable Mapping
        {
            get { return mMapping; }
        }
        #endregion

        SPGroup mGroup;
        int mOldId;
        int mNewId;
        Dictionary<int, int> mGroupAndItsSourceOwner;
        string titleColname = "Title";
        string nameColname = "tp_Name";
        /// <summary>
        /// Parsed when each instance is built. The Guid constructor throws FormatException if the
        /// constant is not in a valid GUID format.
        /// </summary>
        Guid listid = new Guid(ConstString.USERINFOLIST);
    }
}
