/*
 * Holds the main browser state: one shared static logger, a deadline time and a messaging client.
 */
using System;
using Ralmeno.Common;
using DFCLib;
using System.Runtime.CompilerServices;

namespace BrameVia
{
    internal class DocumentumBrowserMain
    {
        #region Fields
        public static EvtaBex mLog;
        private DateTime mDeadLine;
        private AveMQClient mClient;
        #endregion
    }
}
