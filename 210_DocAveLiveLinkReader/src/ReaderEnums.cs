using System;
using System.Collections.Generic;

namespace DocAveLiveLinkReader
{
    public enum FolderPathType
    {
        folder = 0,
        taskList = 1,
        project = 2
    }

    /// <summary>
    /// 
    /// None -- no privileges
    /// 
    /// User administration rights -- allows permission to make changes in the Users window
    /// 
    /// System administration rights -- allows permission to make changes in all administrative 
    /// windows and perform any task in LiveLink Web
    /// </summary>
    public enum LLPublicPermissions
    {
        Empty = 0,
        Log_in_enabled = 0x1,
        Public_Access_enabled = 0x2,
        Can_create_modify_users = 0x4,
        Can_create_modify_groups = 0x8,
        User_administration_rights = 0x10,
        System_administration_rights = 0x20,
        /// <summary>
        /// 0x3F = 63, all six bits above OR-ed together.
        /// </summary>
        FullPermission=0x3F
    }

    /// <summary>
    /// Full is 0, so an unset RestoreLevel reads as Full.
    /// </summary>
    public enum RestoreLevel{Full,Incremental}

    /// <summary>
    /// Each member is one bit, so levels combine: Item | Web = 0x5.
    /// </summary>
    [Flags]
    enum SizeType
    {
        None = 0x0,
        Item = 0x1,
        List = 0x2,
        Web = 0x4
    }

    public enum StageOption
    {
        Normal = 0,
        Stage = 1,
        Restore = 2
    }
}
