/*
 * Keeps a static log, a deadline, a timeout value and a message client for browsing.
 */
using System;
using System.DirectoryServices;
using System.Security.Principal;

using Ralmeno.Common;

namespace Ralmeno.Sms
{
    class AveSPDR2007FEWBrowserMain
    {
        static EvtaBex mLog = EvtaBex.getInstance();
        private DateTime mDeadLine;
        private int mBrowserTimeOut;
        private AveMQClient mClient;
    }
}
