/*
 * Holds the state for building stubs for SharePoint list items: the site, web and list objects
 * with their names, a SQL connection and command, switches such as createStub and changeIcon, and
 * two dictionaries that map a one-character code to a handler taking an XML element. The current
 * item, folder URL and list item sit in single fields, so an instance holds one current item at a
 * time. Dispose releases the SQL command, the connection and the site.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using System.Reflection;
using System.Xml;
using Ralmeno.FileTransfer;
using Ralmeno.ExtArchiver2010.Backup;
using System.Data.SqlClient;
using Ralmeno.Wrapper.Common;
using Ralmeno.Common.SQL;

namespace Ralmeno.ExtArchiver2010.Backup
{
    partial class ArchiveCreateStub : IDisposable
    {
        /// <summary>
        /// Per-stub record of a level byte, the stub text and a UI version number.
        /// </summary>
        internal class InternalStubNode
        {
            public byte Level { get; set; }

            public string StubContent { get; set; }

            public int UIVersion { get; set; }
        }

        /// <summary>
        /// The trailing newline is part of the marker, so any comparison against it must include
        /// that line break.
        /// </summary>
        public const string STUB_IDENTITY = "RalmenoStub4.0\n";
        private static EvtaBex mLog = EvtaBex.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string myPath;
        /// <summary>
        /// Static, so one local path is shared by every instance in the process.
        /// </summary>
        private static string mLocalPath;

        private string mSiteUrl;
        private SPSite mSite;

        private string mWebName;
        private string mTemWebName;
        private SPWeb mWeb;

        private string mListName;
        private SPList mList;

        SqlConnection _mCon = null;
        SqlCommand _mCmd = null;

        /// <summary>
        /// Read-only access to the connection and command fields; code using these properties
        /// cannot replace the objects behind them.
        /// </summary>
        SqlConnection mCon
        {
            get { return _mCon; }
        }
        SqlCommand mCmd
        {
            get { return _mCmd; }
        }

        /// <summary>
        /// Defaults: stub creation and icon change are on; metadata column, read-only stub, size
        /// change and end-user stub are off.
        /// </summary>
        private bool createStub = true;
        private bool changeIcon = true;
        private bool addMetadataColumn = false;
        private bool stubReadOnly = false;
        private bool changeArchSize = false;
        private bool endUserStub = false;
        private string endUserContentXmlPatch;
        private char type;

        private XmlDocument mArchExt;

        #region Create Stub Method

        /// <summary>
        /// Signature shared by every stub handler: it receives one XML element and returns nothing.
        /// </summary>
        private delegate void CreateStubMethod(XmlElement xml);

        /// <summary>
        /// Handlers keyed by a one-character code; RBSMethodDic below has the same shape.
        /// </summary>
        private Dictionary<char, CreateStubMethod> methodDic;

        private Dictionary<char, CreateStubMethod> RBSMethodDic;

        #endregion

        public List<string> listFilter;

        public string lcid;

        public string TempLcid;


        string listArchiveInfo;

        SPItem mCurrentItem;
        string mFolderUrl;
        SPListItem mListItem;

        /// <summary>
        /// The command is disposed before its connection is closed, and the site is disposed last
        /// because SPSite holds unmanaged resources; each null check lets Dispose run even when
        /// setup never created that object.
        /// </summary>
        public void Dispose()
        {
            if (_mCmd != null)
                _mCmd.Dispose();
            if (_mCon != null)
                _mCon.Close();
            if (mSite != null)
                mSite.Dispose();
        }
    }
}
