/*
 * Defines plain data types for migrating Vignette content: task settings, lists of column names
 * and types, item type codes with item records, and security mappings; none of them carry
 * behaviour.
 */
using System;
using Ralmeno.Common;
using System.Collections;

namespace FileMigratorCommon
{
    /// <summary>
    /// A struct for storing Task Information definition
    /// </summary>
    public struct VignetteTaskInfo
    {
        public string isTest;
        public string Name;
        public string Type;
        public string Length;
        public string DestURL;
        public string MaxFileNameLength;
        public bool IncludeSecurity;
        public bool NewObj;
        public string SourcePath;
        public string ContentType;
        public string ADGrouptoSPGroup;
        public string sPath;
        public string MaxSharePointURL;
        public string RootChannel;
        public string ChannelPath;
    }

    public class VignetteColumn
    {
        public ArrayList VCMNames;
        public ArrayList SPNames;
        public ArrayList SPTypes;

    }
    /// <summary>
    /// Each member has an explicit numeric code, so a stored number casts straight to its member;
    /// numbers outside the list still cast without error but match no named member.
    /// </summary>
    public enum VignetteItemType
    {
        LinkItem = 100,
        ArticleItem = 850,
        ImageFile = 101,
        None = 0,
    }
    public class VignetteItem
    {
        public VignetteItemType itemType;
        public string itemName;
        public string rootChannel;
        public string channelPath;
        public string sourcePath;
    }

    /// <summary>
    /// Being a struct, each copy of a security item read from a collection is an independent value,
    /// so changing that copy leaves the stored item unchanged.
    /// </summary>
    public struct VignetteSecurityItem
    {
        public string Name;
        public string SPGroup;
        public string Type;
    }

    public class VignetteUtility
    {
        private static EvtaBex mLog = EvtaBex.Instance;
    }
}
