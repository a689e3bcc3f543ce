/*
 * Holds the main browser's state: one log shared by all instances, an end-of-process flag, a queue
 * client and a deadline.
 */
using System;
using System.IO;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    class FileShareBrowserMain
    {
        private static EvtaBex mLog;
        private bool isEndProcess;
        private AveMQClient mClient;
        private DateTime mDeadLine;
    }
}
