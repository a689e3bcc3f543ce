/*
 * Record for one list during discovery. It holds the list and web ids, title, root folder id, base
 * and template types, delete string, hidden and change flags, URL, owner id, check state, extended
 * XML, trash time and a user-defined-system flag.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using Microsoft.SharePoint;
    using System;

    public class ListEntity
    {
        public System.Guid Id;
        public System.Guid WebId;
        public string Title;
        public System.Guid RootFolderId;
        public SPBaseType BaseType;
        public SPListTemplateType TemplateType;
        public string DeleteString;
        public bool Hidden;
        public bool PropertyChange;
        public bool SecurityChange;
        public string FullURL;
        public Int32 OwnerId;

        public DiscoverFlagType CheckState;
        
        public ExtendXml ExXml;

        public long TrashTime = 0;
        public bool IsUserDefineSystem = false;
    }
}
