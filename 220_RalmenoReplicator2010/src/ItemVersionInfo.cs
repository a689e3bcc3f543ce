/*
 * Serializable record of one item version: UI version number, modification time and user, size,
 * current-version flag and backup flag.
 */
using System;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ItemVersionInfo
    {
        public int UIVersion;
        public DateTime Modified;
        public string ModifiedBy;
        public bool IsCurrentVersion;
        public bool ShouldBackup;
        public int Size;
    }
}
