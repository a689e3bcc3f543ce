/*
 * Shared constants and small value types for the reader: agent type masks, a report request code,
 * fixed file names, an item size, and suffixes added to ids to mark virtual, version and snapshot
 * entries. It also defines the size-type flags, the restore and stage options, attribute type
 * codes, and plain holders for attribute and security details.
 */
using System;
using System.Collections.Generic;


namespace AveDocumentumReader
{
    /// <summary>
    /// With Flags and power-of-two values, kinds can be combined with | and tested with &amp;;
    /// None, at 0, means no kind is set.
    /// </summary>
    [Flags]
    enum SizeType
    {
        None = 0x00000000,
        Item = 0x00000001,
        List = 0x00000002,
        Web = 0x00000004,
    }

    class DocumentumConstance
    {
        /// <summary>
        /// Each of the two agent type values sets one distinct bit, so both can be held in one long
        /// and checked with a mask.
        /// </summary>
        public const long EMCMOSSAgentType = 0x0004000000000000;
        public const long DocumentumAgentType = 0x0002000000000000;
        public const string JobReportRequest = "14";
        public const string MoveFileName = "EMCMoveMessage.xml";
        public const string SourceTreeName = "EMCSrcTree.txt";
        public const string AnalyzeResult = "analyzeResult.txt";
        public const string EMCErrorReport = "EMCErrorReport.txt";

        /// <summary>
        /// 50 * 1024 = 51200.
        /// </summary>
        public const int ItemSize = 50 * 1024;
        public const string VirtualIdSuffix = "-virtual";
        public const string VirtualVersionIdSuffix = "-version";
        public const string VirtualChildIdSuffix = "-virtualchild";
        public const string SnapshotIdSuffix = "-snapshot";
        public const string SnapshotChildIdSuffix = "-snapshotchild";        
    }

    public enum RestoreLevel
    {
        /// <summary>
        /// Full is 0, so an unset RestoreLevel field reads as Full.
        /// </summary>
        Full,
        Incremental
    }

    public enum StageOption
    {
        Normal,
        Stage,
        Restore
    }

    struct AttrInfo
    {
        public bool IsExist, IsHidden, ReadOnly;
        public string LabelText;
    }

    enum AttributeType
    {
        /// <summary>
        /// The values are set explicitly and skip 2, so casting 2 to this enum gives a value with
        /// no name.
        /// </summary>
        Boolean = 0,
        Number = 1,
        Text = 3,
        DateTime = 4,
        Note = 5,
        User = 6
    }

    class SecurityInfo
    {
        public string displayName, loginName, eMail, description, permit;
        public int xpermit;
        public bool isGroup;
    }
}
