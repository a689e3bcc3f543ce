/*
 * Worker derived from AveMutexWorkerBase that holds source and destination file names, a mode, and
 * file content exposed read-only.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class ReplicatorGlobalMappingsOperation : AveMutexWorkerBase
    {
        string mSourceFile, mDestFile, mFileContent;
        ReplicatorGlobalMappingsOperationMode mMode;

        public string FileContent
        {
            get {
                return mFileContent;
            }
        }


    }
}
