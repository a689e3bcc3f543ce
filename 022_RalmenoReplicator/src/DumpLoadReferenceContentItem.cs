/*
 * A small record of a content node's flag, name, type and level; Flag here is a char, while
 * ContentItem's Flag is an int.
 */
using System;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public class DumpLoadReferenceContentItem
    {
        public char Flag;
        public string Name;
        public ContentItemType Type;
        public int Level;
    }
}
