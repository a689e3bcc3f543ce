/*
 * FMReport subclass adding a total file count, a running count that starts at 0, and a Thread
 * field, mSendProgressThread.
 */
using Ralmeno.Common;
using System.Net.Sockets;
using System.Net.Security;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using Microsoft.Win32;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 109900 $")]
    public class ExcelFileMigratorReport : FMReport
    {
        public int mTotalFileNum;

        public int mCurrentCaculateNum = 0;

        public Thread mSendProgressThread;
    }
}
