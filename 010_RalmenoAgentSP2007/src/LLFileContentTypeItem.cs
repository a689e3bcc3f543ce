/*
 * Extends LLItem, and through it LLBase, adding a string and a parent SPFolder; it declares no
 * logger, so it uses the protected static one inherited from LLItem.
 */
#region Using Area

using System.Data.SqlClient;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;

using Ralmeno.Common;
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Taxonomy;
using Microsoft.SharePoint.Administration.Claims;
using System.Security.Principal;
using Microsoft.SharePoint.Utilities.Claims;

#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LLFileContentTypeItem : LLItem
    {
        private string info;

        /// <summary>
        /// A field of this class alone; LLFolderItem declares one of the same name, but the two
        /// sibling classes share nothing.
        /// </summary>
        private SPFolder mParentFolder;
    }
}
