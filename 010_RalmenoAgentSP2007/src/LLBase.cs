/*
 * Supplies the protected state that LLFile, LLFolder, LLList and LLItem, and LLItem's own
 * subclasses, work from: the target web, item metadata, user ids, configuration, impersonation,
 * source XML and SQL access.
 */
using System.Xml;
using System.Collections;
using System.Data.SqlClient;

using Microsoft.SharePoint;

using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    internal class LLBase
    {
        /// <summary>
        /// Private, so subclasses cannot use it; LLFile, LLFolder and LLList each declare their own
        /// mLog.
        /// </summary>
        private static EvtaBex mLog;

        protected SPWeb mWeb;

        protected Hashtable metadata;

        protected int mCreatorID;

        protected int ModifierID;

        protected SPListTemplate mListTemplate;

        protected string subType;

        protected RestoreConfig mConfig;

        protected Impersonator mImpersonator;

        protected XmlElement mSrcInfo;

        protected SqlCommand mSqlCommand;
    }
}
