/*
 * Describes one public folder to migrate: an integer migration type, its URLs, folder type,
 * sub-items and a security flag.
 */
using System.Collections.Generic;

namespace RalmeNo.Migrator
{
    public class PublicFolders
    {
        public int migrationType;
        public string sPublicFolderUrl;
        public string mPermanentUrl;
        public string folderType;
        public List<string> subItems;
        public bool security;
    }
}
