/*
 * Keeps a list of private LinkItem entries, each holding a display name, a name, a target field
 * and an IsBuildIn flag.
 */
using System.Collections.Generic;
namespace RalmeNo.Migrator
{
    public class LinkItemMapper
    {
        private class LinkItem
        {
            public bool IsBuildIn;
            public string DisplayName;
            public string Name;
            public string TargetField;
        }
        private List<LinkItem> mLinkItems;
    }
}
