using eRoom.eRoomAPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using Ralmeno.Common;

namespace Ralmeno.AgenteRoomMigrator
{
    /// <summary>
    /// Loads the site tree; the ID lists and filters limit what is loaded.
    /// </summary>
    public class TreeLoader
    {
        private ERUNetApplication mNetApplication;
        private ERUUserContext mUC;
        private IERUSite mSite;
        public static EvtaBex mLog = EvtaBex.getLogger();
        /// <summary>
        /// State of one tree node: the check fields are strings, and the node keeps its own XML
        /// document.
        /// </summary>
        private class CliXeBulider
        {
            public string DisplanName;
            public string eRoomId;
            public string Type;
            public string CheckState;
            public string CheckNumber;
            public string eRoomUrl;
            public bool ChildBeLoaded;
            public XmlDocument Doc;
            public bool Security;
        }

        private string meRoomVersion;

        private bool mShowTemplateRoom;
        /// <summary>
        /// reader used to access the network share path
        /// </summary>
        private NetWorkShareReader mNetWorkShare;
        /// <summary>
        ///  filter table for all object loading
        /// </summary>
        private Hashtable mFilterTable;
        /// <summary>
        ///  file list Data Table for Container loading
        /// </summary>
        private static System.Data.DataTable mDataTable;
        private bool mHasFilter;
        /// <summary>
        /// as the name indicate ,content size filter
        /// </summary>
        private string[] mSizeFilter;
        /// <summary>
        /// some like {"2011-10-12","2011-12-12"}
        /// </summary>
        private List<string[]> mCreatedTimeFilterList;
        /// <summary>
        /// some like {"2011-10-12","2011-12-12"}
        /// </summary>
        private List<string[]> mModifiedTimeFilterList;
        /// <summary>
        /// Specified Communities
        /// </summary>
        private List<string> mCommunityIds;
        /// <summary>
        /// Specified Facilities
        /// </summary>
        private List<string> mFacilityIds;
        /// <summary>
        /// Specified Rooms
        /// </summary>
        private List<string> mRoomIds;
        /// <summary>
        /// Specified Lists
        /// </summary>
        private List<string> mListIds;
        /// <summary>
        /// Specified Items
        /// </summary>
        private List<string> mItemIds;
    }
}
