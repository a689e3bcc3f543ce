using System;

namespace AveCheckUserUtility
{
    /// <summary>
    /// AD User
    ///AD Group
    ///SharePoint User
    ///SharePoint Group
    ///Form User
    /// </summary>
    [Flags]
    public enum AccountType
    {
        None = 0x00,
        ADUser = 0x1,
        ADGroup = 0x2,
        SharePointUser = 0x4,
        SharePointGroup = 0x8,
        FormUser = 0x10,
        /// <summary>
        /// LocalUser and LocalGroup sit one bit lower than the matching AccountSearchFlag values,
        /// so casting between the two enums mismatches them.
        /// </summary>
        LocalUser = 0x20,
        LocalGroup = 0x40
    }    
}
