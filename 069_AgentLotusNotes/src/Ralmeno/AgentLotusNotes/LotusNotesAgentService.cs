/*
 * Declares the Lotus Notes agent service on top of AgentServiceBase and IRequestService, and fixes
 * the executable, tree, message and configuration file names it uses for Lotus Notes and
 * QuickPlace.
 */
using Ralmeno.Common;
using Ralmeno.Service;

namespace Ralmeno.AgentLotusNotes
{
public class LotusNotesAgentService : AgentServiceBase, IRequestService
{
    /// <summary>
    /// The field is static, so every service object shares this one log.
    /// </summary>
    public static EvtaBex mLog;

    private AveCrypto aveCrypto;

    private AveMessage mBrowserResponseMessage;

    /// <summary>
    /// Equals 1L &lt;&lt; 36, a value with a single bit set.
    /// </summary>
    public const long MOSSAgentType = 68719476736L;

    public const string LotusNotesBrowserBinary = "RenlaTra.exe";

    public const string LotusNotesWorkerBinary = "DocAveLotusNotesWorker.exe";

    public const string TreeFileName = "LotusNotesTree.txt";

    public const string BackupMessageFileName = "BackupMessage.xml";

    public const string MappingFile = "lotusNotesConfigurations.xml";

    public const string QuickPlaceBrowserBinary = "DocAveQuickPlaceBrowser.exe";

    public const string QuickPlaceWorkerBinary = "NorlaVex.exe";

    public const string QuickPlaceTreeFileName = "QuickPlaceTree.txt";

    /// <summary>
    /// Holds the same file name as BackupMessageFileName.
    /// </summary>
    public const string QuickPlaceBackupMessageFileName = "BackupMessage.xml";

    public const string QuickPlaceMappingFile = "QuickPlaceConfigurations.xml";
}
}
