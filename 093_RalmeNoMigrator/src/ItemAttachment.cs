/*
 * Describes an attachment by name, URL, permanent URL, hidden flag and an unsigned 64-bit
 * attachment type.
 */
using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 111829 $")]
    public class ItemAttachment
    {
        public bool isHidden;
        public ulong attachmentType;
        public string name;
        public string url;
        public string permanenturl;
    }
}
