using System.Xml.Serialization;
using Microsoft.SharePoint.Administration;
using System.Collections;
using System.Collections.Generic;
using Ralmeno.SPDRHA.SPDRHAUtility;
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SQLAliasInfoMessage : HAMessage
    {
        /// <summary>
        /// ExecuteAlias:   get alias of the farm
        /// CopyAliasToLocal:  update the target
        /// ModifyAliasToStandby: update standby farm's alias
        /// </summary>
        public SPAgentInfo mAgentInfo;//target agent
        public SQLAgentInfo mSQLAgentInfo;
        public List<SQLAlias> mAlias;
        /// <summary>
        /// Each Hashtable throws on a null key and on Add with a duplicate key.
        /// </summary>
        public List<Hashtable> mLogins;
        /// <summary>
        /// An instance field, unlike the static MessageName used elsewhere, so it is written into
        /// the XML with the message.
        /// </summary>
        public string mMessageName;
        public string mHostName;
        public string mErrorMessage;
        public bool mAdd;
        public bool mSelected;
    }
}
