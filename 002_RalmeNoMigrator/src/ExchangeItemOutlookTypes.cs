/*
 * Enumerates Outlook item kinds; ordinals run from 0 (post) to 7 (stickynote) in declaration
 * order.
 */
using System;
namespace RalmeNo.Migrator
{
    /// <summary>
    /// ExchangeItemOutlookTypes Enum
    /// </summary>
    public enum ExchangeItemOutlookTypes
    {
        post,
        note,
        document,
        appointment,
        contact,
        task,
        activity,
        stickynote,
    }
}
