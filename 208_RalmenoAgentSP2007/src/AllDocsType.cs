/*
 * Byte codes for document entry kinds, with Backward_Link on the high bit apart from the small
 * kind values, and Int64 single-bit flags for per-list user data that can be combined in one
 * value.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 118449 $")]
    public class AllDocsType
    {
        public const byte File = (byte)0x00;
        public const byte Folder = (byte)0x01;
        public const byte Site = (byte)0x02;
        public const byte Backward_Link = (byte)0x80; // Backward-compatibility link
    }
    
    [Common.AveVersion("$Revision: 118449 $")]
    public class AllUserDataFlag
    {
        public const Int64 EnableVersion = 0x00000080;
        public const Int64 DisableAttachment = 0x00000008;
    }
}
