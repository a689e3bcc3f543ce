/*
 * Extends LLItem with a parent SPFolder, reusing LLItem's protected logger, parent list and
 * CreateDecisionMaker.
 */
#region Usings

using System.Data.SqlClient;

using Microsoft.SharePoint;

#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LLFolderItem : LLItem
    {
        private SPFolder mParentFolder;
    }
}
