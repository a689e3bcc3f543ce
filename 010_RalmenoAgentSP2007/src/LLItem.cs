/*
 * Extends LLBase with a parent SPList and a CreateDecisionMaker, and gives its subclasses a
 * logger.
 */
#region Usings

using System.Data.SqlClient;

using Microsoft.SharePoint;

using Ralmeno.Common;
#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LLItem : LLBase
    {
        /// <summary>
        /// Protected static: one logger shared by LLItem and its subclasses, as
        /// LLFileContentTypeItem, LLFolderItem and LLTopic declare none.
        /// </summary>
        protected static EvtaBex mLog;

        protected SPList mParentList;

        protected CreateDecisionMaker mCreateDecisionMaker;
    }
}
