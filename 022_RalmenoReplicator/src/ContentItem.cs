/*
 * Describes one node of the content tree in public fields: depth, type, name, id, time, and
 * security and property flags, as filled in by ContentReader from one line of the content file.
 */
using System;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public class ContentItem
    {
        #region Fields & Properties

        public long Time;

        public int Level;

        public string Name;

        public Guid Id;

        public ContentItemType Type;

        public bool isProperty = false;

        public bool isSecurity = false;

        public int Flag;

        /// <summary>
        /// Defaults to -1, while index below defaults to 0.
        /// </summary>
        public int OtherIndex = -1;

        public bool isIncr = false;

        public int index = 0;

        public string FullPath = null;

        // Properties
        public ItemPropertyType ItemFlags;

        // Fields
        public string DesignXml = null;

        #endregion
    }
}
