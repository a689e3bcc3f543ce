using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Web.Configuration;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Meetings;

using Microsoft.Office.Server.UserProfiles;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// All options are static, so one value applies to every restore running in the process.
    /// </summary>
    public class MigrateDataOption
    {
        /// <summary>
        /// Migrate options. When restore into a team site by standard migration, there will be
        /// an option which wether to restore the website's name to the site's top link bar and 
        /// quick launch.
        /// </summary>
        public static bool addSiteNameToTopLinkBar = false;
        /// <summary>
        /// The quick launch counterpart of addSiteNameToTopLinkBar. It is also false by default.
        /// </summary>
        public static bool addSiteNameToQuickLaunch = false;

        /// <summary>
        /// Migrate options. When inheritTopLinkBar option is true, the destination site will
        /// inherit the top link bar from parent site.
        /// </summary>
        public static bool inheritTopLinkBar = false;

        /// <summary>
        /// Migrate options. When migrateGroupingView option is true, it will create a view 
        /// group for the item.
        /// </summary>
        public static bool migrateGroupingView = false;

        /// <summary>
        /// Migrate options. When migrateComment option is true, eRoom comments will be
        /// not be converted into AST comments.
        /// </summary>
        public static bool migrateComment = false;

        /// <summary>
        /// Migrate options. When migrateCommentLink option is true, eRoom comment link will be
        /// not be converted into AST comment link.
        /// </summary>
        public static bool migrateCommentLink = false;

        /// <summary>
        /// Migrate options. When migrateVote option is true, eRoom vote will be
        /// not be converted into AST vote.
        /// </summary>
        public static bool migrateVote = false;

        /// <summary>
        /// The link counterpart of migrateVote. It is false unless set.
        /// </summary>
        public static bool migrateVoteLink = false;

        /// <summary>
        /// Migrate options. When migrateLinkLink option is true, eRoom link record will be
        /// not be converted into AST link record.
        /// </summary>
        public static bool migrateLinkLink = false;

        /// <summary>
        /// Migrate options. When migrateNoteLink option is true, eRoom note record will be
        /// not be converted into AST note record.
        /// </summary>
        public static bool migrateNoteLink = false;

        /// <summary>
        /// Migrate options. When migrateAttachmentLink option is true, eRoom attachments link will be
        /// not be converted into AST attachments link.
        /// </summary>
        public static bool migrateAttachmentLink = false;

        /// <summary>
        /// Migrate options. Record the hyperlink type list column name. If the options set as true,
        /// the hyperlink type column in eroom space index list will map to this list's description column.
        /// </summary>
        public static string linkColumnName;
        /// <summary>
        /// Migrate options. If migrateNotification set as true, restore ERoom notification as AST notification.
        /// </summary>
        public static bool migrateNotification;
		/// <summary>
		/// Stays null until assigned, like linkColumnName.
		/// </summary>
		public static string commentColumnName;
    }
}
