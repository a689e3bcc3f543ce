/*
 * Enumerations for list setup, field options, field types, item event receivers and item
 * permissions; only LLFieldOption and LLItemPermissions carry [Flags].
 */
using System;

namespace DocAveLiveLinkReader.LiveLinkField
{
    public enum LLListOption
    {
        NothingToDo = 0x0,
        AddNewContentType = 0x1,
        AddItemEventHander = 0x2,
        /// <summary>
        /// Not a flags enum: 0x3 equals AddNewContentType | AddItemEventHander in value, so test
        /// these options by equality and not by bits.
        /// </summary>
        AddListEventHander = 0x3
    }

    [Flags]
    public enum LLFieldOption
    {
        /// <summary>
        /// Bits combine, e.g. ReadOnly | Hidden = 0x3; Default is 0, so HasFlag(Default) is true
        /// for every value.
        /// </summary>
        Default = 0x0,  // 000
        ReadOnly = 0x1,  // 001
        Hidden = 0x2,   //010
        OnlyDefault = 0x4 //100
    }

    public enum LLFieldType
    {
        Text,
        Note,
        DateTime,
        User,
        InternalLink,
        Choice,
        Title,
        URL,
        Boolean,
        Number,
        ContentType,
        RichText,
        FullRichText,
        PercentageNumber
    }

    public enum LLItemEventHanderType
    {
        InvalidReceiver = 0,
        /// <summary>
        /// Values are not consecutive: 10001, 10002, then 3 for ItemDeleting.
        /// </summary>
        ItemAdded = 10001,
        ItemUpdated = 10002,
        ItemDeleting = 3
    }

    /// <summary>
    /// 
    /// 0
    /// Empty -- no permissions
    /// </summary>
    [Flags]
    public enum LLItemPermissions
    {
        /// <summary>
        /// One bit per member, so See | See_Contents | Modify gives 0x7.
        /// </summary>
        Empty = 0x0,
        See = 0x1,
        See_Contents = 0x2,
        Modify = 0x4,
        Edit_Attributes = 0x8,
        Add_Items = 0x10,
        Reserve = 0x20,
        Delete_Versions = 0x40,
        Delete = 0x80,
        Edit_Permissions = 0x100,
        None = 0x200,
        Read = 0x400,
        Write = 0x800,
        Administer = 0x1000
    }
}
