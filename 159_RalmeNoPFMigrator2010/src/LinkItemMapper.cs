/*
 * Keeps a private list, created empty with each mapper, of nested LinkItem records.
 */
using System.Collections.Generic;
using Ralmeno.Common;


namespace RalmeNo.PFMigrator2010
{
    public class LinkItemMapper
    {
        private List<LinkItem> mLinkItems = new List<LinkItem>();
        
        /// <summary>
        /// Each record holds a name, a target field, a display name and an IsBuildIn flag.
        /// </summary>
        private class LinkItem
        {
            public string Name;
            public string TargetField;
            public string DisplayName;
            public bool IsBuildIn;
        }
    }
}
