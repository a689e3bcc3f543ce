/*
 * Holds fixed file names for the source and destination target files, the restore content file and
 * the worker executable.
 */
namespace Ralmeno.AgentMigratorDirect2003
{
    public class PortalAveConst
    {
        public const string SourceTargetFilename = "source.tgt";
        public const string DestinationTargetFilename = "destination.tgt";
        public const string RestoreProcessFilename = "content.dat";
        public const string RestoreBinaryName = "DocAvePortalAveWorker.exe";
    }
}
