/*
 * Declares the state of EventDataProcessor: a map from SharePoint audit event types to
 * parameterless translate methods, an XML document and root, and the site. It also holds a length
 * limit with a one-time truncation flag, raw event data and its translation, and the fields a
 * translation uses. User, group, role and content type hashtables, each paired with a has-built
 * flag, sit beside SQL objects.
 */
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.AccessControl;
using Ralmeno.AgentFramework.Common;
using Ralmeno.Common;
using Ralmeno.EnvironmentInfo;
using Microsoft.SharePoint.Security;
using System.Xml;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2007
{
    public class EventDataProcessor
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        private Dictionary<SPAuditEventType, TranslateMethod> methodDic;

        private XmlDocument mDoc;
        private XmlElement mRootElement;
        private SPSite mSite;
        /// <summary>
        /// The delegates take and return nothing, so each translation must work through the fields
        /// below.
        /// </summary>
        private delegate void TranslateMethod();
        private int mLimitLength;
        private bool mStopTruncateOnce;

        // Request data
        private string mRawEventData;
        // Translate Result
        private string mTranslateResult;
        // translate used
        private string mEventType;
        private int mUserID;
        private string mUserName;
        private string mDocLocation;
        private string mSourceName;
        private SPAuditItemType mItemType;
        
        // HashTable
        private Hashtable mUserHT;
        private Hashtable mGroupHT;
        private Hashtable mRoleHT;
        private Hashtable mContentTypeHT;

        /// <summary>
        /// Each flag starts false and pairs with the hashtable of the same letter: U user, G group,
        /// R role, C content type.
        /// </summary>
        private bool mHasBuildUHT = false;
        private bool mHasBuildGHT = false;
        private bool mHasBuildRHT = false;
        private bool mHasBuildCHT = false;

        private SqlConnection mConn;
        private SqlCommand mCmd;
        private SqlDataReader mSr;
        private string mQuery;

        /// <summary>
        /// Write-only; the site can be set but not read back through this property.
        /// </summary>
        public SPSite Site
        {
            set { mSite = value; }
        }
    }
}
