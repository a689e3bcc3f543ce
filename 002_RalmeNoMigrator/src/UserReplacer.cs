using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    /// <summary>
    /// This class performs user Name Mapping logic.
    /// </summary>
    public class UserReplacer
    {
        /// <summary>
        /// user relacement
        /// </summary>
        private UserMapping mUserMapping;

        /// <summary>
        /// domain replacement for user field.
        /// </summary>
        private DomainMapping mDomainMapping;

        /// <summary>
        /// default user name for replacement.
        /// </summary>
        private string mDefaultDstUser;

        /// <summary>
        /// Logger
        /// </summary>
        public static EvtaBex mLog;
    }
}
