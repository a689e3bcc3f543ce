/*
 * Values are stored unchecked as plain strings and an int, so null or empty strings pass through
 * unchanged and Type and EventType carry no enum checks.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    /// <summary>
    /// Record of a logged node; the properties read and write private fields.
    /// </summary>
    [AveVersion("$Revision: 104697 $")]
    public class LogEntity
    {
        public string Name { get { return name; } set { name = value; } }
        public string FullPath { get { return fullPath; } set { fullPath = value; } }
        public string Type { get { return type; } set { type = value; } }
        public string EventType { get { return eventType; } set { eventType = value; } }
        public int Level { get { return level; } set { level = value; } }

        private string name;
        private string fullPath;
        private string type;
        private string eventType;
        private int level;
    }
}
