using System;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    /// <summary>
    /// Read-only record of a logged node; the properties expose private fields and have no setters.
    /// </summary>
    [AveVersion("$Revision: 104697 $")]
    public class LogEntity
    {
        public string Name { get { return name; } }
        public string FullPath { get { return fullPath; } }
        public string Type { get { return type; } }
        public string EventType { get { return eventType; } }
        public int Level { get { return level; } }

        private string name;
        private string fullPath;
        private string type;
        private string eventType;
        private int level;
    }
}
