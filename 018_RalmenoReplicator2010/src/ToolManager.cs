/*
 * Holds domain credentials, an enable switch, interval settings and a timer for a periodic tool
 * run.
 */
using System;
using System.Threading;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;



namespace Ralmeno.Replicator2010
{
    public class ToolManager
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private string mDomain;
        private string mUserName;
        private string mPassword;
        private bool enableTool;
        private int interval;
        private int hourBefore;
        /// <summary>
        /// System.Threading is imported and System.Timers is not, so this is
        /// System.Threading.Timer, whose callbacks run on thread pool threads.
        /// </summary>
        private Timer toolTimer;
        private DateTime CleanTime;
    }
}
