/*
 * Holds a file path, null at first, and a long state code that starts at 0, the normal running
 * state.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    internal class ArchivePauser
    {
        #region Fields
        Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private String mFilePath = null;
        private long mState = 0;//0:正常运行，1请求停止，2请求取消，3请求暂停
        #endregion
    }
}
