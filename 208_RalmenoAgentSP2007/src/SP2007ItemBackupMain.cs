/*
 * Runs an item-level SharePoint backup job. Start chooses a full run when the per-process index
 * logs hold no readable last-backup time, or an incremental run when the previous index file
 * exists, and repeats while a failed run asks for a retry. Both kinds of run configure one static
 * BackupController from BackupConfig, then either back up the webs listed in feature XML files or
 * walk the farm content file. The farm walk reads ContentReader items in file order and uses each
 * item's depth to open and close a site, web and list context held in static fields. The retry
 * helpers reset or rebuild that same static context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;

using Ralmeno.Utility;
using Ralmeno.Agents;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 127685 $")]
    class SP2007ItemBackupMain
    {
        private static readonly Common.EvtaBex mLog = Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly BackupConfig mConfig = BackupConfig.GetConfig();
        private static readonly BackupReport mReport = new BackupReport();
        private static readonly BackupController mController = new BackupController(mReport);
        private static Mutex mMutex;
        /// <summary>
        /// Depth of the context currently open in the farm walk; it rises to each item's level and
        /// is lowered when a handler finishes a site or a web.
        /// </summary>
        private static int mLastLevel;
        /// <summary>
        /// Flag character of the item being handled, '1' or '2'.
        /// </summary>
        private static Char mCurrentType;
        private static AveSPSite mBackupSite;
        private static AveSPWeb mBackupWeb;
        private static AveSPList mBackupList;
        /// <summary>
        /// Stream for the site, web or list being backed up; handlers set it to null after queuing,
        /// and level changes dispose one left open.
        /// </summary>
        private static BackupStream mBackupStream;
        private const int ReleaseWebResourceListNum = 1000;
        
        /// <summary>
        /// Temporary index of backed-up sites, flushed when depth drops to a web or higher and
        /// disposed at the end of the walk.
        /// </summary>
        private static IndexItem mSiteIndex;
        private static SPWebApplication mWebApplication;
        /// <summary>
        /// Reset to 0 when a site or web starts, and by DoRetryStock.
        /// </summary>
        private static int mListCount;

        /// <summary>
        /// Urls that DoRetryException takes from the failed record.
        /// </summary>
        private static String mDeleteWebUrl;
        private static String mDeleteSiteUrl;
        /// <summary>
        /// Set by DoRetryException, and at the start of a farm walk when a special retry of the
        /// retry job type or stub-only mode is active.
        /// </summary>
        private static bool mResetListCount = false;

        /// <summary>
        /// Loops until a run succeeds, generates the report and returns, or until no retry is left,
        /// in which case it throws; a normal return therefore always follows a successful run.
        /// </summary>
        public static void Start()
        {
            Boolean retry = false;
            do
            {
                retry = false;
                var rtnCode = new ExitCode();
                var args = mConfig.CmdArgs;
                String last = null;


                // For transfers not marked as large the global send buffer is multiplied by 8;
                // this sits inside the loop and so runs again on each pass.
                if (args != null && !args.TransferMsg.TransferSize.IsLargeFile)
                    AveSPGlobalProperties.SendFileBufferSize = AveSPGlobalProperties.SendFileBufferSize * 8;

                // Each process has its own log: with ProcessNumber 3, _index.log0, _index.log1 and
                // _index.log2 are read in order, and ?? keeps the earlier value when a later file
                // yields null, so the last non-null value wins.
                for( int i = 0; i < mConfig.ProcessNumber ; ++i )
                    last = LastValue.GetInstance().GetLastValue( Path.Combine( mConfig.MappedFolder, "_index.log" + i ) ) ?? last;
                DateTime time;

                // Without a parseable time, only the four full-farm levels start a full run; any
                // other level just logs errors and leaves rtnCode as freshly constructed.
                if (last == null || !DateTime.TryParse(last, out time))
                {
                    if (mConfig.FullBCLevel == (int)AveSPGlobalProperties.FullBackupLevel.FullFarm 
                        || AveSPGlobalProperties.FullBackupLevel.LargeFile == (AveSPGlobalProperties.FullBackupLevel)mConfig.FullBCLevel
                        || AveSPGlobalProperties.FullBackupLevel.NoVersionFullFarm == (AveSPGlobalProperties.FullBackupLevel)mConfig.FullBCLevel
                        || AveSPGlobalProperties.FullBackupLevel.LargeFile1 == (AveSPGlobalProperties.FullBackupLevel)mConfig.FullBCLevel)
                    {
                        mLog.Log(Common.JallaZa.Information, "IM07tBackupAll00023");
                        mController.IsFullBackup = true;
                        rtnCode = RunFullBC();
                    }
                    else
                    {
                        mLog.Error("IM07tSP2007ItemBackupMain00010");
                        mLog.Error("IM07tSP2007ItemBackupMain00011");
                    }
                }
                else
                {
                    // TryParse has already succeeded, so this parse cannot fail.
                    DateTime myLast = DateTime.Parse(last);
                    // With a time, the previous index decides the mode: a path that is configured
                    // but missing forces a full run, an existing file runs incrementally, and no
                    // configured path stops the job with an exception.
                    if (mConfig.IndexPath != null)
                    {
                        if (!File.Exists(mConfig.IndexPath))
                        {
                            mLog.Log(Common.JallaZa.Information, "IM07tBackupAll00025");
                            mController.IsFullBackup = true;
                            rtnCode = RunFullBC();
                        }
                        else
                        {
                            mLog.Log(Common.JallaZa.Information, "IM07tBackupAll00024");
                            rtnCode = RunIncBC(myLast);
                        }
                    }
                    else
                    {
                        throw new BackupException( "The index file does not exist, the BC maybe unfinished.");
                    }
                }
                // The only successful exit: the HTML report is generated from mReport and Start
                // returns.
                if (rtnCode.IsOk())
                {
                    BackupReportHtmlHelper.GenerateReport(AveSPGlobalProperties.BackupScopeType, mReport);
                    return;
                }
                mLog.Log(Common.JallaZa.Information, "IM07tBackupAll00028", rtnCode.GetCode());

                // RetryTimes on the shared config is decremented, so there are at most its
                // starting value plus one passes.
                if (rtnCode.State == ExitState.Retry && mConfig.RetryTimes > 0)
                {
                    --mConfig.RetryTimes;
                    retry = true;
                }

                // For a stock retry, the position saved by StockReader is written into the tree
                // arguments for the next pass; this runs even when no retry was granted.
                if (args.TreeSize != null && mConfig.IsRetryStock)
                {
                    StockReader info = StockReader.Create();
                    if (info != null)
                    {
                        last = info.LastTime;
                        var at = args.TreeSize.StockArgs.AveTree;
                        at.IsRetry = false;
                        at.LastUrl = info.LastUrl;
                        at.MyUrl = info.MyUrl;
                        at.Parent = info.Parent;               
                        at.Skip = (uint)info.Pos;
                    }
                }
            } while( retry );

            mLog.Log(Common.JallaZa.Information, "IM07tBackupAll00027");

            // Reached only when the last pass failed and no retry remained.
            throw new BackupException( "Ok is false" );
        }

        /// <summary>
        /// Takes the first web application of the first web service in the local farm; the two
        /// breaks stop both loops after one element, and if none is found the field keeps its
        /// previous value.
        /// </summary>
        private static void InitWebApplication()
        {
            SPWebServiceCollection wa = new SPWebServiceCollection(SPFarm.Local);
            foreach (SPWebService ws in wa)
            {
                foreach (SPWebApplication webapp in ws.WebApplications)
                {
                    mWebApplication = webapp;
                    break;
                }
                break;
            }
        }

        private static ExitCode RunFullBC()
        {
            // The walk writes the temporary index, and File.Move then renames it to _index.log;
            // the move fails if the temp file is absent or _index.log already exists.
            var indexFile = Path.Combine(mConfig.MappedFolder, "_index.log");
            var tempFile = Path.Combine(mConfig.MappedFolder, "_index_temp.log");

            // Everything that touches SharePoint and the index runs in this delegate with elevated
            // privileges; the code after it runs under the caller's identity.
            SPSecurity.CodeToRunElevated elevatedTask = delegate
            {
                try
                {
                    mController.InitSPRecord();
                    mController.StockLevel = mConfig.StockLevel;
                    mController.ContentReader = new ContentReader(mConfig.ContentPath);
                    mController.BackupLogFilePath = mConfig.BackupLogFilePath;
                    mController.ItemStubInformationPath = mConfig.ItemStubInformationPath;
                    mController.ItemVersionStubInformationPath = mConfig.ItemVersionStubInformationPath;
                    mController.BackupRequestPath = mConfig.BackupRequestPath;
                    mController.BackupRequestFileName = mConfig.BackupRequestFileName;
                    mController.ExpressRestoreFilePath = mConfig.ExpressRestoreFilePath;
                    // Index merging is on for every backup type except FullAlt.
                    if (mConfig.CmdArgs.BackupArgs.FullOrIncr != (byte)BackupArgs.BackupType.FullAlt)
                        mController.IndexItem.IsMergeIndex = true;
                    String lastIndex = mConfig.IndexPath;
                    // The previous index, when present, supplies the unchanged entries; if the
                    // per-process AgentDetails file also exists, SetLastNoChangedReader is called
                    // a second time with that file.
                    if (lastIndex != null && File.Exists(lastIndex))
                        mController.IndexItem.SetLastNoChangedReader(new StreamReader(lastIndex));

                    // With ProcessNumber 2 this is AgentDetails2.log in the mapped folder.
                    var agentDetailName = Path.Combine(mConfig.MappedFolder, "AgentDetails" + mConfig.ProcessNumber + ".log");
                    if (File.Exists(agentDetailName))
                    {
                        mController.IndexItem.SetLastNoChangedReader(new StreamReader(agentDetailName));
                    }

                    // The content file pre-scan is skipped in stub-only mode.
                    if (AveSPGlobalProperties.OnlyBackupItemStub == 0)
                    {
                        mController.PreScan(mConfig.ContentPath);
                    }
                    // In Webs scope, lists and sites are counted first so the controller has
                    // totals, then the configured webs are backed up; any other scope walks the
                    // farm content file.
                    if (AveSPGlobalProperties.BackupScopeType == AveSPGlobalProperties.BackupScopeTypeEnum.Webs)
                    {
                        int siteCount = 0;
                        mController.TotalListCount = CLHelper.GetListCount(ref siteCount);
                        mController.TotalSiteCount = siteCount;

                        mController.BackupResult = BackupWeb();
                    }
                    else
                    {
                        mController.BackupResult = BackupAveSPFarm();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception marks the run as failed; the finally block still closes the
                    // index and the stream and records deleted sub-items, so the index writers are
                    // closed before the move below.
                    mLog.Log(Common.JallaZa.Error, "IM07tSP2007ItemBackupMain00038", "Exception:\r\n" + ex.ToString());
                    mController.BackupResult = false;
                }
                finally
                {
                    if (mController.IndexItem != null)
                        mController.IndexItem.CloseAll();
                    mController.CloseStream();
                    mController.SubListTree.AddDeleted(mReport);
                }
            };
            SPSecurity.RunWithElevatedPrivileges(elevatedTask);

            // The express restore file is removed after every full run, whatever the result.
            if (File.Exists(mConfig.ExpressRestoreFilePath))
            {
                File.Delete(mConfig.ExpressRestoreFilePath);
            }

            File.Move(tempFile, indexFile);

            mController.UpdateBackupStatus();

            // The unchanged-entry reader is disposed only after the elevated block has finished
            // with it.
            var saveReader = mController.IndexItem.NoChangedReader;
            if (saveReader != null)
                saveReader.Dispose();

            // With one process the previous index itself is truncated; otherwise, for example with
            // ProcessNumber 3, _index.log3.last is. FileMode.Open requires that the file already
            // exists, and SetLength(0) empties it.
            String lastIdx = mConfig.ProcessNumber == 1
                ? mConfig.IndexPath
                : Path.Combine(mConfig.MappedFolder, "_index.log" + mConfig.ProcessNumber) + ".last";
            FileStream fs = new FileStream(lastIdx, FileMode.Open, FileAccess.Write, FileShare.None);
            fs.SetLength(0);
            fs.Close();

            // Records where the file, index and account mapping logs are, before the report is
            // written.
            mController.SpecialPath.AddOrUpdate("FilePath", Path.Combine(mConfig.MappedFolder, "_files.log"));
            mController.SpecialPath.AddOrUpdate("IndexPath", Path.Combine(mConfig.MappedFolder, "_index.log"));
            mController.SpecialPath.AddOrUpdate("AccountPath", Path.Combine(mConfig.MappedFolder, "_accounts_mapping.log"));

            mController.WriteReport(BackupAll.GetBackupStatus());

            return mController.BackupResult ? ExitCode.Ok: ExitCode.Fail;
        }

        /// <summary>
        /// Incremental run: configures the controller as the full run does but marks it
        /// incremental, hands the previous index path to the index writer, and opens the check-in
        /// version stream before the walk. Here only the walk runs elevated; the pre-scan runs
        /// before it under the caller's identity.
        /// </summary>
        private static ExitCode RunIncBC(DateTime last)
        {
            try
            {
                mController.InitSPRecord();
                mController.StockLevel = mConfig.StockLevel;
                mController.IsIncremental = true;
                mController.BackupLogFilePath = mConfig.BackupLogFilePath;
                mController.ItemStubInformationPath = mConfig.ItemStubInformationPath;
                mController.ItemVersionStubInformationPath = mConfig.ItemVersionStubInformationPath;
                mController.BackupRequestPath = mConfig.BackupRequestPath;
                mController.BackupRequestFileName = mConfig.BackupRequestFileName;
                mController.ExpressRestoreFilePath = mConfig.ExpressRestoreFilePath;

                mController.IndexItem.SetItemLaster(mConfig.IndexPath);
                mController.IndexItem.IsIncremental = true;
                mController.OpenCheckInItemVersionFileStream();
                if (AveSPGlobalProperties.OnlyBackupItemStub == 0)
                {
                    mController.PreScan(mConfig.ContentPath);
                }
                SPSecurity.CodeToRunElevated elevatedTask = delegate
                {
                    if (AveSPGlobalProperties.BackupScopeType == AveSPGlobalProperties.BackupScopeTypeEnum.Webs)
                    {
                        int siteCount = 0;
                        mController.TotalListCount = CLHelper.GetListCount(ref siteCount);
                        mController.TotalSiteCount = siteCount;

                        mController.BackupResult = BackupWeb();
                    }
                    else
                    {
                        mController.BackupResult = BackupAveSPFarm();
                    }
                };
                SPSecurity.RunWithElevatedPrivileges(elevatedTask);

                // As in the full run, the unchanged-entry reader is disposed after the walk.
                var saveReader = mController.IndexItem.NoChangedReader;
                if (saveReader != null)
                    saveReader.Dispose();
                mController.SpecialPath.AddOrUpdate("FilePath", Path.Combine(mConfig.MappedFolder, "_files.log"));
                mController.SpecialPath.AddOrUpdate("IndexPath", Path.Combine(mConfig.MappedFolder, "_index.log"));
                mController.SpecialPath.AddOrUpdate("AccountPath", Path.Combine(mConfig.MappedFolder, "_accounts_mapping.log"));

                mController.WriteReport(BackupAll.GetBackupStatus());

                return mController.BackupResult ? ExitCode.Ok: ExitCode.Fail;
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the method falls through to return Fail once finally
                // has run.
                mLog.Log(Common.JallaZa.Error, "IM07tSP2007ItemBackupMain00039", ex.Message, ex.StackTrace);
            }
            finally
            {
                // Cleanup runs after success and failure alike: the index and content reader are
                // closed, the stream is closed, any pending list record is updated, and deleted
                // sub-items are reported.
                if (mController.IndexItem != null)
                    mController.IndexItem.CloseAll();
                if (mController.ContentReader != null)
                    mController.ContentReader.Dispose();
                mController.CloseStream();
                if (mController.CurrentItemsEntity != null)
                    mController.UpdateListRecord();
                mController.SubListTree.AddDeleted(mReport);
            }
            return ExitCode.Fail;
        }

        /// <summary>
        /// Walks the content file in order, keeping a site, web and list context in the static
        /// fields. Items flagged '1' open sites, webs and lists through BackupQueueItems; items
        /// flagged '2' back up folders and documents through ItemBackupFromQueue. A drop in depth
        /// closes the contexts below the new level before the item is handled. Returns false as
        /// soon as BackupResult turns false or a folder backup reports a positive state.
        /// </summary>
        private static bool BackupAveSPFarm()
        {
            mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00001", mConfig.JobId);

            mController.BrokenSecurityMapPath = mConfig.BrokenSecurityMapPath;

            InitWebApplication();

            // The using block disposes the reader on every exit, including the early returns
            // inside the loop.
            using (var reader = mController.ContentReader)
            {
                ContentItemType mCurrentItemType;
                
                mSiteIndex = new IndexItem(AveSPGlobalProperties.Temp );

                // The first entry of the job index is the job id and job type, separated by a tab.
                mController.IndexItem.Insert(mConfig.JobId + "\t" + mConfig.JobType, IndexStateType.New);

                Int32 nextLevel;
                mLastLevel = 0;

                // Set when a folder backup returns a negative state; while it is set, every '1'
                // and '2' item is skipped, and only a drop in depth to 1 or 2 clears it.
                Boolean isSkipRestSubs = false;
                
                mResetListCount = (mConfig.IsSpecialRetry && mConfig.IsRetryJobType)
                                    || AveSPGlobalProperties.OnlyBackupItemStub == 1;

                foreach (ContentItem item in reader)
                {
                    // Checked before each item, so a failure recorded by any earlier step ends the
                    // walk.
                    if (!mController.BackupResult)
                        return false;
                    mCurrentType = item.Flag;
                    mCurrentItemType = item.Type;
                    nextLevel = item.Level;
                    // A rise in depth only logs unexpected jumps and then takes the new level. The
                    // Site and Web handlers below lower mLastLevel to 1 and 2 after their work, so
                    // a rise is measured from that lowered value and not from the previous line's
                    // level; for example, a list at 4 after a web arrives as a rise from 2.
                    if (nextLevel > mLastLevel)
                    {
                        switch (mLastLevel)
                        {
                            // Rises from level 3, 4 or above 5 end up here.
                            default:
                                {
                                    mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00002", nextLevel, mLastLevel, item.Name);
                                    break;
                                }
                            case 5:
                                {
                                    mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00003", item.Name);
                                    break;
                                }
                            case 0:
                                {
                                    if (nextLevel != 1)
                                    {
                                        mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00004", nextLevel);
                                    }
                                    break;
                                }
                            case 1:
                                {
                                    if (nextLevel != 2)
                                    {
                                        mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00005", nextLevel, item.Name);
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    if (nextLevel != 3)
                                    {
                                        mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00006", nextLevel, item.Name);
                                    }
                                    break;
                                }
                        }
                        mLastLevel = nextLevel;
                    }
                    else if (nextLevel < mLastLevel)
                    {
                        // A drop in depth closes whatever is open: a stream left open is disposed
                        // and logged, and deleted sub-items are recorded. Dropping to 1 clears the
                        // site and then does what 2 does. Dropping to 2 clears the web, the
                        // sub-item and list counters, the My Site web and the skip flag, then does
                        // what 3 does. Dropping to 3 flushes the site index and inserts the new
                        // item's name into the job index.
                        if (mBackupStream != null)
                        {
                            mLog.Log(Common.JallaZa.Error, "IM07tSP2007ItemBackupMain00007", mBackupStream.Controller.Name);
                            mBackupStream.Dispose();
                            mBackupStream = null;
                        }
                        mController.SubListTree.AddDeleted(mReport);
                        switch (nextLevel)
                        {
                            default:
                                mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00008", nextLevel, mLastLevel, item.Name);
                                break;
                            case 1:
                                {
                                    mBackupSite = null;
                                    goto case 2;
                                }
                            case 2:
                                {
                                    mBackupWeb = null;
                                    mController.SubListTree.SubItemCount = 0;
                                    mListCount = 0;
                                    if (mController.SPRecord is MySiteSPRecord)
                                    {
                                        ((MySiteSPRecord)mController.SPRecord).Web = null;
                                        ((MySiteSPRecord)mController.SPRecord).CreateUFPEs();
                                    }
                                    isSkipRestSubs = false;
                                    goto case 3;
                                }
                            case 3:
                                {
                                    mSiteIndex.Flush();
                                    mController.IndexItem.Insert(item.Name, IndexStateType.New);
                                    break;
                                }
                            // Dropping to 4 only forgets the current list and keeps the web
                            // context.
                            case 4:
                                {
                                    mBackupList = null;
                                    break;
                                }
                        }
                        mLastLevel = nextLevel;
                    }

                    // Under flag '1' only agent, web application, site, web and list kinds are
                    // handled, and under '2' only folders and documents; other flags are logged
                    // and only counted.
                    switch (mCurrentType)
                    {
                        default:
                            mLog.Log(Common.JallaZa.Error, "IM07tSP2007ItemBackupMain00009", mCurrentType);
                            break;
                        case '1':
                            {
                                // continue skips the counter at while_loop, so skipped items are
                                // not counted.
                                if (isSkipRestSubs)
                                    continue;

                                // Every branch under '1' leaves with goto while_loop, which counts
                                // the item.
                                switch (mCurrentItemType)
                                {
                                    default:
                                        mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00010", mCurrentItemType);
                                        goto while_loop;
                                    case ContentItemType.WebApplication:
                                        {
                                            mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00011", item.Name);
                                            goto while_loop;
                                        }
                                    case ContentItemType.Agent:
                                        {
                                            mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00012", item.Name);
                                            goto while_loop;
                                        }
                                    case ContentItemType.Site:
                                        {
                                            // In stub-only mode, sites, and likewise webs, are
                                            // only counted.
                                            if (AveSPGlobalProperties.OnlyBackupItemStub == 0)
                                            {
                                                mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00013", item.Name);
                                                mController.SPRecord = new SiteSPRecord(item.Name, item.Id);
                                                mController.InitSPRecordPerf(mController.SPRecord);
                                                // A site that cannot be opened is logged and leaves
                                                // mBackupSite null, so the webs that follow log a
                                                // warning instead of being backed up.
                                                mBackupSite = mController.CLHelper.GetSPSite(mController.SPRecord.BackupId);
                                                if (mBackupSite != null)
                                                {
                                                    mBackupStream = new BackupStream(mController, (SiteSPRecord)mController.SPRecord);
                                                    // The site's queue is backed up first, and only when
                                                    // BackupQueueItems returns true are the old guid and
                                                    // the name added to the site index.
                                                    if (mController.BackupQueueItems(mBackupStream))
                                                    {
                                                        mSiteIndex.Insert(mController.SPRecord.OldGuid + "\t" + mController.SPRecord.Item.Name, IndexStateType.New);
                                                    }
                                                }
                                                else
                                                {
                                                    mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00014", item.Name);
                                                }
                                                mBackupStream = null;
                                                // Unwinds from level 2 to 1, clearing the web
                                                // context and the sub-item count, so the site's webs
                                                // later arrive as rises from 1.
                                                while (mLastLevel >= 2)
                                                {
                                                    mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00015", mLastLevel, 2);
                                                    if (mBackupStream != null)
                                                    {
                                                        mLog.Log(Common.JallaZa.Error, "IM07tSP2007ItemBackupMain00016", mBackupStream.Controller.Name);
                                                        mBackupStream.Dispose();
                                                        mBackupStream = null;
                                                    }
                                                    mController.SubListTree.AddDeleted(mReport);
                                                    mBackupWeb = null;
                                                    mController.SubListTree.SubItemCount = 0;

                                                    if (mController.SPRecord is MySiteSPRecord)
                                                    {
                                                        ((MySiteSPRecord)mController.SPRecord).Web = null;
                                                        ((MySiteSPRecord)mController.SPRecord).CreateUFPEs();
                                                    }
                                                    mLastLevel--;
                                                }
                                            }
                                            goto while_loop;
                                        }
                                    case ContentItemType.Web:
                                        {
                                            if (AveSPGlobalProperties.OnlyBackupItemStub == 0)
                                            {
                                                // A web is backed up only when the depth is exactly
                                                // 3 and its site was opened.
                                                if (mLastLevel == 3 && mBackupSite != null)
                                                {
                                                    mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00017", item.Name);

                                                    // A new web keeps the MySiteSPRecord type when the
                                                    // current record already has it; otherwise a
                                                    // WebSPRecord is used.
                                                    if (mController.SPRecord is MySiteSPRecord)
                                                        mController.SPRecord = new MySiteSPRecord(item.Name, item.Id);
                                                    else
                                                        mController.SPRecord = new WebSPRecord(item.Name, item.Id);

                                                    mController.InitSPRecordPerf(mController.SPRecord);

                                                    mBackupWeb = mController.CLHelper.GetSPWeb(mController.SPRecord.BackupId);
                                                    if (mBackupWeb != null)
                                                    {
                                                        mBackupStream = new BackupStream(mController, (WebSPRecord)mController.SPRecord);
                                                        mController.BackupQueueItems(mBackupStream);
                                                    }
                                                    else
                                                    {
                                                        mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00018", item.Name);
                                                    }

                                                    mBackupStream = null;
                                                    // The list count starts again for each web.
                                                    mListCount = 0;

                                                    // Unwinds from 3 to 2 and clears the list context,
                                                    // so the web's lists later arrive as rises from 2.
                                                    while (mLastLevel >= 3)
                                                    {
                                                        mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00019", mLastLevel, 3);
                                                        if (mBackupStream != null)
                                                        {
                                                            mLog.Log(Common.JallaZa.Error, "IM07tSP2007ItemBackupMain00020", mBackupStream.Controller.Name);
                                                            mBackupStream.Dispose();
                                                            mBackupStream = null;
                                                        }
                                                        mController.SubListTree.AddDeleted(mReport);
                                                        mBackupList = null;
                                                        mLastLevel--;
                                                    }
                                                }
                                                else
                                                {
                                                    mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00021", item.Name);
                                                }
                                            }
                                            goto while_loop;
                                        }
                                    case ContentItemType.List:
                                    // In old mighty version, MyProfileList was considered as generic list.
                                    // So List and MyProfileList must be put together here.
                                    case ContentItemType.MyProfileList:
                                        {
                                            if (mController.BackupResult)
                                            {
                                                mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00022", item.Name);
                                                // A list under a My Site record or under the Central
                                                // Administration web gets a CommonListSPRecord; any
                                                // other list gets a ListSPRecord that carries the
                                                // item time.
                                                if (mController.SPRecord is MySiteSPRecord ||  (mController.SPRecord is WebSPRecord && ((WebSPRecord)mController.SPRecord).WebType == SPWebType.CentralAdministration))
                                                {
                                                    mController.SPRecord = new CommonListSPRecord(item.Name, item.Id);
                                                }
                                                else
                                                {
                                                    mController.SPRecord = new ListSPRecord(item.Name, item.Id, item.Time);
                                                }
                                                String incPath = mConfig.ChangeLogFolderPath;
                                                // The per-list change log stream is opened only when
                                                // a change log folder is configured; it is passed to
                                                // the queue backup and then flushed, disposed and
                                                // cleared, together with the cached item count.
                                                if (incPath != null)
                                                {
                                                    mController.OpenListChangeLogFileStream(incPath, item.Id);
                                                }

                                                mController.InitSPRecordPerf(mController.SPRecord);
                                                mBackupList = mController.CLHelper.GetSPList(mController.SPRecord.BackupId);
                                                if (mBackupList != null)
                                                {
                                                    mBackupStream = new BackupStream(mController, (ListSPRecord)mController.SPRecord);
                                                    mController.BackupQueueItems(mBackupStream, mController.ChangeSprInfo.ListChangeLog);
                                                    // Counted as succeeded once the list has opened and
                                                    // its queue backup has been called, whatever that
                                                    // call returned.
                                                    mReport.SucceededListsCount++;
                                                }
                                                else
                                                {
                                                    mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00023", item.Name);
                                                }

                                                if (mController.ChangeStream != null)
                                                {
                                                    mController.ChangeStream.Flush();
                                                    mController.ChangeStream.Dispose();
                                                    mController.ChangeStream = null;
                                                    mController.ChangeSprInfo = null;
                                                    mController.CacheItemAmount = 0;
                                                }

                                                mBackupStream = null;
                                            }
                                            else  // if mController.BackupResult == false;
                                            {
                                                // With BackupResult false, unwinds to level 3 and
                                                // disposes any stream left open at each level.
                                                while (mLastLevel >= 4)
                                                {
                                                    mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00024", mLastLevel, 4);
                                                    if (mBackupStream != null)
                                                    {
                                                        mLog.Log(Common.JallaZa.Error, "IM07tSP2007ItemBackupMain00025", mBackupStream.Controller.Name);
                                                        mBackupStream.Dispose();
                                                        mBackupStream = null;
                                                        mController.SubListTree.AddDeleted(mReport);
                                                    }

                                                    mLastLevel--;
                                                }
                                            }
                                            goto while_loop;
                                        }
                                }
                            }
                            break;
                        case '2':
                            {
                                if (isSkipRestSubs)
                                    continue;

                                switch (mCurrentItemType)
                                {
                                    default:
                                        mLog.Log(Common.JallaZa.Warning, "IM07tSP2007ItemBackupMain00026", mCurrentItemType);
                                        break;
                                    case ContentItemType.Folder:
                                        {
                                            mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00027", item.Name);
                                            // Inside a My Site the folder is added to the existing
                                            // record; otherwise a new FolderSPRecord becomes the
                                            // current record.
                                            if (mController.SPRecord is MySiteSPRecord)
                                            {
                                                ((MySiteSPRecord)mController.SPRecord).BackupFolderRecord(item.Name, item.Id);
                                            }
                                            else
                                            {
                                                mController.SPRecord = new FolderSPRecord(item.Name, item.Id, item.Time);
                                                mController.InitSPRecordPerf(mController.SPRecord);
                                            }
                                            // State 0 goes on; a negative state skips the
                                            // following items until the depth drops to 2 or 1; a
                                            // positive state ends the walk with false.
                                            int state = mController.ItemBackupFromQueue(mController.SPRecord);
                                            if (state < 0)
                                            {
                                                isSkipRestSubs = true;
                                            }
                                            else if (state > 0)
                                            {
                                                return false;
                                            }

                                            break;
                                        }
                                    case ContentItemType.Document:
                                    {
                                        // In stub-only mode, documents are skipped and not counted
                                        // while an items entity is current.
                                        if (mController.CurrentItemsEntity != null && AveSPGlobalProperties.OnlyBackupItemStub == 1)
                                            continue;

                                        mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00028", item.Name);
                                        if (mController.SPRecord is MySiteSPRecord)
                                        {
                                            ((MySiteSPRecord)mController.SPRecord).BackupRecord(item.Name, item.Id);
                                        }
                                        else
                                        {
                                            mController.SPRecord = new FileSPRecord(item.Name, item.Id, item.Time);
                                            mController.InitSPRecordPerf(mController.SPRecord);
                                        }

                                        // Unlike a folder's, a document's return value is not
                                        // inspected.
                                        mController.ItemBackupFromQueue(mController.SPRecord);

                                        break;
                                    }
                                }
                            }
                        break;
                    }

                    // Counts every item that did not leave through continue, including items with
                    // unknown flags or kinds.
                    while_loop:
                    mController.SubListTree.SubItemCount++;
                }
                // After the last item, a list-level stream still open is disposed and the depth is
                // unwound to 3, recording deleted sub-items at each step.
                while (mLastLevel >= 4)
                {
                    if (mBackupStream != null)
                    {
                        mBackupStream.Dispose();
                        mBackupStream = null;
                    }
                    mController.SubListTree.AddDeleted(mReport);
                    mBackupList = null;
                    mLastLevel--;
                }
                mSiteIndex.Dispose();
            }
        
            return mController.BackupResult;
        }

        /// <summary>
        /// Backs up the webs named by each file in the ItemBackup feature folder of the configured
        /// app. Each file is read as XML at backup/webs/web: the address is lowercased and opened
        /// as a site and a web, and the web's title plus the optional id (Guid.Empty when absent)
        /// form the WebSPRecord. A failure in one file is logged and the next file is still
        /// processed.
        /// </summary>
        private static bool BackupWeb()
        {
            var folder = SPUtility.GetGenericSetupPath("Template\\Features\\ItemBackup");
            folder = Path.Combine(folder, mConfig.WebsBackupApp);
            folder = Path.GetFullPath(folder);
            String[] fileNames = Directory.GetFiles(folder);

            mSiteIndex = new IndexItem(AveSPGlobalProperties.Temp);

            mController.IndexItem.Insert(mConfig.JobId + "\t" + mConfig.JobType, IndexStateType.New);
            foreach (var filename in fileNames)
            {
                try
                {
                    XmlNode node = XmlUtility.GetStandardBackupActionXmlDoc(filename, "backup/webs/web");
                    // A missing address attribute throws here and skips only this file.
                    var url = node.Attributes["address"].Value;

                    var guid = Guid.Empty;
                    if (node.Attributes["id"] != null)
                        guid = new Guid(node.Attributes["id"].Value);

                    mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00017", filename);

                    url = url.ToLower();

                    // The SPSite and the SPWeb are both disposed after the web's queue has been
                    // backed up.
                    using (SPSite site = new SPSite(url))
                    using (SPWeb web = site.OpenWeb())
                    {
                        mController.SPRecord = new WebSPRecord(web.Title, guid);
                        mController.InitSPRecordPerf(mController.SPRecord);
                        mBackupStream = new BackupStream(mController, (WebSPRecord)mController.SPRecord);
                        mController.BackupQueueItems(mBackupStream);
                        mBackupStream = null;
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(Common.JallaZa.Information, "IM07tSP2007ItemBackupMain00018", ex.Message);
                }
                
            }
            return mController.BackupResult;
        }

        #region Retry
        /// <summary>
        /// Retries the item recorded in the controller's exception info, choosing the path by
        /// SpecificTree. The file-and-version modes back up missing items through the sub-list node
        /// when there is one, and otherwise through the record's queue. ExcludeSubList first sets
        /// the retry layer to -1. OnlySubList creates the sub-list node if needed and retries
        /// missing lists from the recorded incremental path. Returns true when the chosen call
        /// reports success, where ItemBackupFromQueue counts as success only with a state of 0.
        /// </summary>
        private static bool DoRetryCurrent()
        {
            var currentItem = mController.ExceptionInfo.CurrentItem;
            bool backupResult = false;

            if (mConfig.SpecificTree == AveSPGlobalProperties.RetryType.OnlyFileAndVersionTop 
                || mConfig.SpecificTree == AveSPGlobalProperties.RetryType.OnlyFileAndVersion)
            {
                if (currentItem.SPRecord.SubList != null)
                {
                    if (mConfig.SpecificTree == AveSPGlobalProperties.RetryType.OnlyFileAndVersion)
                        currentItem.SPRecord.SubList.AveTreeSize = int.MaxValue;
                    backupResult = mController.BackupMissingItem(new BackupStream(mController, currentItem.SPRecord));
                }
                else
                {
                    backupResult = mController.ItemBackupFromQueue(currentItem.SPRecord) == 0;
                }
            }
            else if (mConfig.SpecificTree == AveSPGlobalProperties.RetryType.ExcludeSubList)
            {
                mController.SubListRetryLayer = -1;
                backupResult = mController.BackupMissingItem(new BackupStream(mController, currentItem.SPRecord));
            }
            else if (mConfig.SpecificTree == AveSPGlobalProperties.RetryType.OnlySubList)
            {
                if (currentItem.SPRecord.SubList == null)
                    currentItem.SPRecord.SubList = new SubListTree.Node(currentItem.SPRecord);
                
                // Set before BackupMissingList, so the sub-list tree holds the node being retried.
                mController.SubListTree.RetryNode = currentItem.SPRecord.SubList;
                backupResult = mController.BackupMissingList(currentItem.SPRecord, currentItem.IncPath);
            }
            else
            {
                // for all levels of retry : add root level
                // for items inside the root: just backup the sub items
                if (!(currentItem.SPRecord is FolderSPRecord) && !(currentItem.SPRecord is FileSPRecord))
                {
                    var stream = new BackupStream(mController, currentItem.SPRecord);
                    backupResult = mController.BackupMissingItem(stream);
                }
                else
                {
                    backupResult = mController.ItemBackupFromQueue(currentItem.SPRecord) == 0;
                }
            }

            return backupResult;
        }

        /// <summary>
        /// Clears the context from the current depth upward: the list at depth 3 or more, the web
        /// and sub-item count at 2 or more, and the site at 1 or more. It then flushes the site
        /// index and sets the depth to 0, so the next item is handled as a rise from the agent
        /// level. The list count is reset when the stock retry failed or no stream is open.
        /// </summary>
        private static void DoRetryStock(bool isStockRetryFailed)
        {
            if (isStockRetryFailed || mBackupStream == null)
            {
                mListCount = 0;
            }

            if (mLastLevel >= 3)
            {
                mBackupList = null;
            }

            if (mLastLevel >= 2)
            {
                mBackupWeb = null;
                mController.SubListTree.SubItemCount = 0;
                if (mController.SPRecord is MySiteSPRecord)
                {
                    ((MySiteSPRecord)mController.SPRecord).Web = null;
                    ((MySiteSPRecord)mController.SPRecord).CreateUFPEs();
                }
            }

            if (mLastLevel >= 1)
            {
                mBackupSite = null;
            }

            mSiteIndex.Flush();
            mLastLevel = 0;
        }

        /// <summary>
        /// Prepares a retry after an exception: closes the open stream after recording deleted
        /// sub-items, adds the failed record's lowercased name to the special retry list, records
        /// the web or site url of the failed record, and reloads the backup web by url through
        /// CLHelper. mBackupWeb must be non-null by the last step, either from MasterId or from
        /// before, or the reload throws.
        /// </summary>
        static void DoRetryException()
        {
            if (mBackupStream != null)
            {
                mController.SubListTree.AddDeleted(mReport);
                mBackupStream.Dispose();
                mBackupStream = null;
            }
            var exceptionRecord = mController.ExceptionInfo;
            if (exceptionRecord != null)
            {
                // The Contains check keeps duplicates out of the list, and names are compared in
                // lower case.
                if (!AveSPGlobalProperties.SpecialBackupRetryList.Contains(exceptionRecord.CurrentItem.SPRecord.Item.Name.ToLower()))
                    AveSPGlobalProperties.SpecialBackupRetryList.Add(exceptionRecord.CurrentItem.SPRecord.Item.Name.ToLower());
                if (exceptionRecord.CurrentItem.SPRecord.MasterId != Guid.Empty)
                    mBackupWeb = mController.CLHelper.GetSPWeb(exceptionRecord.CurrentItem.SPRecord.MasterId);
                if (exceptionRecord.CurrentItem.SPRecord is WebSPRecord)
                    mDeleteWebUrl = ((WebSPRecord)exceptionRecord.CurrentItem.SPRecord).Url;
                if (exceptionRecord.CurrentItem.SPRecord is SiteSPRecord)
                    mDeleteSiteUrl = ((SiteSPRecord)exceptionRecord.CurrentItem.SPRecord).Url;

                mResetListCount = true;
                mBackupWeb = mController.CLHelper.GetSPWeb(mBackupWeb.SPWeb.Url);
            }
        }
        #endregion
    }
}
