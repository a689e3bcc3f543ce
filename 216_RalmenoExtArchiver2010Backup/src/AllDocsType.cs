/*
 * Byte codes for document entry kinds: file 0, folder 1, site 2, and 128 for a backward link.
 */
using Ralmeno.Common;


namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class AllDocsType
    {
        public const byte File = 0;
        public const byte Folder = 1;
        public const byte Site = 2;
        public const byte Backward_Link = 128;
    }
}
