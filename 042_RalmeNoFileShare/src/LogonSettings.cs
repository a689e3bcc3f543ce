using System.Collections;
namespace RalmeNo.FileShare
{
    /// <summary>
    /// Logon Settings
    /// </summary>
    public class LogonSettings : IFileShareSetting
    {
        /// <summary>
        /// Get SelectProfileName if Use Profile
        /// </summary>
        public string SelectProfileName = string.Empty;
        /// <summary>
        /// Get EncryptProfile if Use Profile
        /// </summary>
        public string EncryptProfile = string.Empty;
        /// <summary>
        /// User Profile
        /// </summary>
        public bool IsUseProfile;
        /// <summary>
        /// DiskName
        /// </summary>
        public string DiskName=string.Empty;
        /// <summary>
        /// UserName
        /// </summary>
        public string UserName=string.Empty;
        /// <summary>
        /// Password
        /// </summary>
        public string Password=string.Empty;
        /// <summary>
        /// WMSServerName
        /// </summary>
        public string WMSServerName=string.Empty;
        /// <summary>
        /// WMSPusblishPoint
        /// </summary>
        public string WMSPusblishPoint=string.Empty;

        /// <summary>
        /// Use Custom Storage Settings
        /// </summary>
        public bool IsCustomStorage;
        /// <summary>
        ///Get CustomStorageSetting if Use Custom Storage Settings
        /// </summary>
        public Hashtable CustomStorageSetting;
    }
}
