using Ralmeno.Common;
using Microsoft.SharePoint;


namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Core of "Users/Groups Replacer".
    /// It can parse user in the XML format!
    /// </summary>
    public class UserReplacer
    {
        /// <summary>
        /// Maintain all the mapping relation between source and destination.
        /// </summary>
        private UserMapping mUserMapping;

        /// <summary>
        /// Maintain the mapping relation between domain.
        /// </summary>
        private DomainMapping mDomainMapping;

        /// <summary>
        /// Indicate the account which users/groups would map to if user exists neither userreplacer 
        /// list file can be found, nor the user(group) also exists in the target farm.
        /// </summary>
        private string mDefaultDstUser; 

        /// <summary>
        /// For log
        /// </summary>
        public static EvtaBex mLog;
    }
}
