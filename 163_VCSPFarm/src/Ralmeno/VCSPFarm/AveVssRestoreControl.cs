/*
 * Declares a restore control class with one shared static EvtaBex field.
 */
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123877 $")]
    public class AveVssRestoreControl
    {
        public static EvtaBex mLog;
    }
}
