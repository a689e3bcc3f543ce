/*
 * Serializable record describing an item in a conflict: full path, creator, modifier, last
 * modified time, size, result text, and whether it was the winner.
 */
using System;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Xml.Serialization;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ItemConflictInfo
    {
        public string fullPath;
        public string createdBy;
        public string modifiedBy;
        public DateTime lastModifiedTime;
        public int size;
        public string result;
        public bool winner;
    }
}
