/*
 * Public-field record of one item version: its id, URL, version numbers, size and current flag.
 */
using System;

namespace Ralmeno.Extender2010.Backup
{
    class AveExtenderBackupItems
    {
        public Guid mId;
        public string mUrl;
        public int mInternalVersion;
        public int mUIVersion;
        public int mSize;
        public bool mIsCurrentVersion;
    }
}
