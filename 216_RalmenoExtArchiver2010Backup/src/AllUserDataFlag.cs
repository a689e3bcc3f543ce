/*
 * Two long bit flags, 0x0080 and 0x0008, that share no bits and so can be combined with OR.
 */
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class AllUserDataFlag
    {
        public const long EnableVersion = 0x0080L;
        public const long DisableAttachment = 0x0008L;
    }
}
