/*
 * Declares the state a Notes browser instance carries. This includes the XML document, messaging
 * client, session id, result and error strings, and lists of databases and places. One Notes
 * session and its lock are static, so every instance shares them. Each instance takes the shared
 * NotesConfig singleton, which is created and initialised under a lock on first access.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;
using Domino;

using RenlaTra;

namespace RenlaTra
{
    internal class LotusNotesBrowser
    {
        public static EvtaBex mLog = EvtaBexFactory.GetLogger();
        private XmlDocument xDoc;
        private AveMQClient mClient;
        private AveMessage mAveMsg;
        private String mBrowseMessage;
        private String mSessionId;
        /// <summary>
        /// Both result strings start as null until something assigns them.
        /// </summary>
        private String result = null;
        private String errorResult = null;
        private string[] nsfs = null;
        private List<string> sysNsfs;
        private List<string[]> AllSubRoomList;
        private List<string> mHandlePlaceList;
        /// <summary>
        /// Static, so a single session object is shared across all browser instances. mLockHelper
        /// below is the shared lock paired with it.
        /// </summary>
        private static NotesSession mNotesSession = null;
        private static object mLockHelper = new object();
        private NotesConfig mConfig = NotesConfig.Instance;

        #region The static constructor
        /// <summary>
        /// To initial the QuickplacePrefixes.
        /// The prefixes mean the current service supported.(base on the useinterface.)
        /// </summary>
        static readonly string[] QuickplacePrefixes = new string[]
		{
			"PlacePrj", "Place", "QuickPlace", "Team Place", "WebPlace"
		};
        #endregion
    }
}
