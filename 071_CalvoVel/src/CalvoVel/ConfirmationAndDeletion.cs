using System.Collections;
using System.Web;
using Ralmeno.Common;

namespace CalvoVel
{
    class ConfirmationAndDeletion
    {
        private EvtaBex mLog;
	    private string mRootDir;
        private string mFarmName;
        private bool addWebEventError;
	    private string hostName;
        private string hostFullName;
        /// <summary>
        /// Every instance starts with port 29857.
        /// </summary>
        private int serverPort = 29857;
        private string mServerName;
        private string outputMessage ="";
        private AveNetwork mWork;
        /// <summary>
        /// Non-generic table: keys and values come back as object and need casts.
        /// </summary>
        private Hashtable mErrorTable;
        private AveMQClient mClient;
        private string mSessionID;
        private string mMessage;
    }
}
