/*
 * Declares a class tagged with a revision attribute that holds only a static log field.
 */
using System.Data.SqlClient;

using Ralmeno.Common;


namespace Ralmeno.SPDR2007HA
{
    [AveVersion("$Revision: 108454 $")]
    class SPDR2007HADBRestoreMain
    {
        static private EvtaBex mLog = null;
    }
}
