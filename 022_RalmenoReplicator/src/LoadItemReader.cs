/*
 * Holds a RestoreStream reader, a workflow flag, an XmlDocument created along with the object, a
 * last level, and a count of bytes sent for the current file, read through CurrentFileSendSize.
 */
using System.Xml;

using Ralmeno.AgentSP2007;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class LoadItemReader
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        Ralmeno.AgentSP2007.RestoreStream reader;
        bool mIsWorkflow = false;
        XmlDocument xdoc = new XmlDocument();

        long mCurrentFileSendSize = 0;
        public long CurrentFileSendSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mCurrentFileSendSize; }
        }

        int lastLevel = 0;
    }
}
