/*
 * Holds a shared logger, a message client, a deadline and a timeout value, with no methods.
 */
using Ralmeno.Common;
using System;
using System.Windows.Forms;
using eRoom.eRoomAPI;
namespace Ralmeno.AgenteRoomMigrator
{
    class eRoomBrowserMain
    {

        public static EvtaBex mLog = EvtaBex.getLogger(); 
        private DateTime mDeadLine;
        private AveMQClient mClient;
        private int browserTimeOut;
    }
}
