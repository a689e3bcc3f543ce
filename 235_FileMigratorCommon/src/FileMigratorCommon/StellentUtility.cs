/*
 * Holds the names of three hda metadata files as string constants, alongside a static logger taken
 * from a shared instance.
 */
using Ralmeno.Common;

namespace FileMigratorCommon
{
    [AveVersion("$Revision: 104248 $")]
    public class StellentUtility
    {
        public const string ARCHIVEHDA = "archive.hda";
        public const string EXPORTSHDA = "exports.hda";
        public const string DOCMETADEFINITION = "docmetadefinition.hda";
        private static EvtaBex mLog = EvtaBex.Instance;
    }
}
