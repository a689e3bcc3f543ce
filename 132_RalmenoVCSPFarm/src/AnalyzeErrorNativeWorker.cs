/*
 * Declares a worker derived from NativeWorker that holds an error message string.
 */
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    class AnalyzeErrorNativeWorker : NativeWorker
    {
        private string mErrMsg;
    }
}
