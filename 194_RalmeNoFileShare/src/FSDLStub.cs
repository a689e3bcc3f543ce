/*
 * Names the header and key strings of a stub record: the versioned head, the site, web, list and
 * item IDs, file size, label version and disk name.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    public class FSDLStub
    {
        /// <summary>
        /// Starts with STUB_REALHEAD, so a prefix test for "FSDL" also accepts "FSDL1.1:". Test the
        /// full head to require this version.
        /// </summary>
        public const string STUB_HEAD = "FSDL1.1:";
        public const string STUB_REALHEAD = "FSDL";
        public const string STUB_STUBINFO = "StubInfo";
        public const string STUB_SITEID = "SiteId";
        public const string STUB_WEBID = "WebId";
        public const string STUB_LISTID = "ListId";
        public const string STUB_ITEMID = "ItemId";
        public const string STUB_FILESIZE = "FileSize";
        public const string STUB_LABLEVERSION = "LableVersion";
        public const string STUB_DISKNAME = "DiskName";
    }
}
