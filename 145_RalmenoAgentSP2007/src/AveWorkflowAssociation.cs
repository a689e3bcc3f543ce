/*
 * Holds state for moving workflow associations of one web: a SQL connection, sender and receiver
 * streams, the destination SPWeb, the source lists XML, a string-to-string list id mapping,
 * pending replacements, and the host web and site ids. The destination content type collection and
 * list are exposed through settable properties. Two readonly strings name the send and receive
 * contracts for associations hosted on list content types and on web content types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Workflow;
using Ralmeno;
using Ralmeno.Common;
using System.Windows.Forms;

namespace Ralmeno.AgentSP2007
{
    public class AveWorkflowAssociation
    {
        private static EvtaBex mLog;
        private AveSqlConnection mConn;
        BackupStream mSender;


        RestoreStream mReceiver;
        private SPWeb mWeb;

        public XmlDocument mSrcListsXmlDocument;
        private Dictionary<string, string> mListIdMapping;

        /// <summary>
        /// Destination content types, set from outside through DesSpContentTypeCollection with no
        /// checks.
        /// </summary>
        private SPContentTypeCollection desSPContentTypeCollection;
        public SPContentTypeCollection DesSpContentTypeCollection
        {
            get { return this.desSPContentTypeCollection; }
            set { this.desSPContentTypeCollection = value; }
        }

        private List<WaitForReplaceInWFAssociation> WFReplaceLists;

        Guid mHostWebId, mHostSiteId;

        private SPList mAveSpList;
        public SPList MAveSPList
        {
            get { return this.mAveSpList; }
            set { this.mAveSpList = value; }
        }
        /// <summary>
        /// Readonly instance fields, fixed once the object is built; the two contract names differ
        /// only in their List or Web prefix.
        /// </summary>
        private readonly string mContractOfSendReceiveWorkflowAssociationHostingOnListContentType = "ListContentTypeWFAssociation";
        private readonly string mContractOfSendReceiveWorkflowAssociationHostingOnWebContentType = "WebContentTypeWFAssociation";
    }
}
