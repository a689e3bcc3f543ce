using System;
using Ralmeno.SocketCommunicationV2;
using Ralmeno.Framework;
using Ralmeno.Common;
using Ralmeno.Potal;
using PIPE = System.IO.Pipes;
using Microsoft.Win32;
using Ralmeno.Common.Enum;
using Mini;
using Mini.Util;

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
