namespace Ralmeno.Item.Backup
{
    using System;
    using System.Collections.Generic;
    using Ralmeno.Common;
    using Ralmeno.Wrapper.Common;

    /// <summary>
    /// AveContentNodeItem
    /// </summary>
    public class AveContentNodeItem
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name;

        /// <summary>
        /// Level
        /// </summary>
        public int Level;

        /// <summary>
        /// Type
        /// </summary>
        public AveObjectType Type;

        /// <summary>
        /// CheckState
        /// </summary>
        public AveObjectCheckState CheckState;

        /// <summary>
        /// Children
        /// </summary>
        public List<AveContentNodeItem> Children;
    }
}
