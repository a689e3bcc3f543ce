/*
 * Lotus Notes and QuickPlace names: worker executables, working file names, expected response
 * strings and two agent labels.
 */
namespace Ralmeno.Service.Lotus
{
    /// <summary>
    /// The members are static readonly rather than const, so each use reads the field at run time
    /// instead of a literal copied into the caller.
    /// </summary>
    internal sealed class LotusConsts
    {
        internal static readonly string ProcNotesBrowser = "DocAve.SP2010.Lotus.NotesBrowser.exe";
        internal static readonly string ProcNotesRestore = "DocAve.SP2010.Lotus.NotesRestore.exe";
        internal static readonly string ProcNotesStageBrowser = "DocAve.SP2010.Lotus.NotesStageBrowser.exe";
        internal static readonly string ProcNotesWorker = "DocAve.SP2010.Lotus.NotesWorker.exe";
        internal static readonly string ProcQuickPlaceRestore = "DocAve.SP2010.Lotus.QuickPlaceRestore.exe";
        internal static readonly string ProcQuickPlaceWorker = "DocAve.SP2010.Lotus.QuickPlaceWorker.exe";
        internal static readonly string ProcSharePointBrowser = "DocAve.SP2010.Lotus.SharePointBrowser.exe";

        internal static readonly string FileBackupMessage = "BackupMessage.ave";
        internal static readonly string FileLNSourceTree = "NotesSourceTree.txt";
        /// <summary>
        /// FileLNBackupJobProfileXml and FileQPJobProfileXml both hold "JobProfile.ave": one file
        /// name under two fields.
        /// </summary>
        internal static readonly string FileLNBackupJobProfileXml = "JobProfile.ave";
        internal static readonly string FileLNRestoreJobProfileTxt = "RestoreJobProfile.txt";
        internal static readonly string FileQPJobProfileXml = "JobProfile.ave";
        internal static readonly string FileQPJobProfileTxt = "QuickPlaceJobProfile.txt";
        internal static readonly string FileQPContent = "QuickPlaceContent.xml";
        internal static readonly string FileQPSourceTree = "MOSSSourceTree.txt";
        internal static readonly string FileQPMOSSTree = "MOSSTree.txt";
        internal static readonly string FileQPBackupSourceTree = "QuickPlaceMOSSSourceTree.txt";

        /// <summary>
        /// The markers differ in case: the normal one is "true" and the QuickPlace source one is
        /// "True", so a case-sensitive string comparison treats them as different.
        /// </summary>
        internal static readonly string MsgExportResponseSucceed = "Succeed";
        internal static readonly string MsgExportResponseFaild = "Faild";
        internal static readonly string MsgNormalResponseSucceed = "true";
        internal static readonly string MsgQPSourceNormalResponseSucceed = "True";

        internal static readonly string AgentLotus = "LOTUSAGENT";
        internal static readonly string AgentMOSS = "MOSSAGENT";
    }
}
