using Ralmeno.Common;
using System.Diagnostics.CodeAnalysis;

namespace RalmeNo.Migrator
{
    public class UserReplacer
    {
        /// <summary>
        /// Load mapping user from config file.
        /// </summary>
        private UserMapping mUserMapping = new UserMapping();
        /// <summary>
        /// mUserMapping is created inline, while this field starts null until it is assigned.
        /// </summary>
        private DomainMapping mDomainMapping;
        private string mDefaultDstUser;
        public static EvtaBex mLog;
    }
}
