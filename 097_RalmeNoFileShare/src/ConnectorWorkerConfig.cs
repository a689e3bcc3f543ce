/*
 * Holds the directories, job id and message text for one connector job. Each public property is a
 * get-only auto-property with its own storage, separate from the private m-prefixed fields, so it
 * can only be set from a constructor. ControlDir alone is a plain public field that any caller can
 * write after construction.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    public class ConnectorWorkerConfig
    {
        private static EvtaBex mLog = EvtaBex.CreateLog(@"ConnectorWorkerConfig.cs");
        private string mJobId = null;

        private string mConnectorDir = null;

        private string mTempDir = null;

        private string mWorkDir = null;

        private string mJobDir = null;


        private string mMessageInfo;
        
        public string ControlDir;

        public string JobId
        {
            // NoInlining keeps this getter a real method call on every access; each property below
            // has the same marking.
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get;
        }


        public string JobDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get;
        }
        
        public string ConnectorDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get;
        }
        public string WorkDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get;
        }
        public string TempDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get;
        }

        public string MessageInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get;
        }
    }
}
