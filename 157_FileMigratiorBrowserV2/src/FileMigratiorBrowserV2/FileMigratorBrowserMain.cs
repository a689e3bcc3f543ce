using System;
using Ralmeno.Common;
using PIPE = System.IO.Pipes;
using Microsoft.Win32;

namespace FileMigratiorBrowserV2
{
    class FileMigratorBrowserMain
    {
        /// <summary>
        /// The logger is shared across instances. Each instance has its own client and deadline.
        /// </summary>
        private static EvtaBex mLog;
        private AveMQClient mClient;
        private DateTime mDeadLine;
    }
}
