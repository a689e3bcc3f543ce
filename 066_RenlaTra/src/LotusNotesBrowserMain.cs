/*
 * Holds a logger, a messaging client and a deadline time.
 */
using System;
using Ralmeno.Common;
using RenlaTra;

namespace RenlaTra
{
    internal class LotusNotesBrowserMain
    {
        public static EvtaBex mLog = EvtaBexFactory.GetLogger();
        private AveMQClient mClient;
        private DateTime mDeadLine;
    }
}
