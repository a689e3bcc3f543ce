/*
 * Holds a shared logger, a message client, a browse message, a session id and a temporary file
 * path, with no methods.
 */
using Ralmeno.Common;
using System.Windows.Forms;
using eRoom.eRoomAPI;
namespace Ralmeno.AgenteRoomMigrator
{
    class eRoomBrowser
    {
        public static EvtaBex mLog = EvtaBex.getLogger();
        private AveMQClient mClient;
        private string mBrowseMessage;
        private string mSessionId;
        private string mTempFile;
    }
}
