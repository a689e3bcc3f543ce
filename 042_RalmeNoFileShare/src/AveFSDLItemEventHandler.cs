/*
 * Keeps SharePoint documents and folders in step with an external storage area. Each loaded folder
 * describes that area with a serialized AveRootFolder record in its "AVEROOTFOLDER" property.
 * ItemAdding, ItemUpdating and ItemFileMoving cancel changes involving folders without such a
 * record, among other checks, and ItemDeleting marks removals in the parent's record. The
 * after-event handlers move, copy or rename stored files through a BasicConnection, rewrite folder
 * records and post AveFSDLWebMessage notices through AveFileUtilities.SendMessage. Before each
 * UpdateFolderProperties call the code tries to take a named Mutex keyed by the folder's UniqueId,
 * waits up to 15 seconds, then reads the folder again.
 */
#region "Namespace"

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Runtime.InteropServices;
using System.Xml;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Data;
using System.Security.Principal;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Security;

using Ralmeno.FSDL.Common;
#endregion

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Its only in-memory state is three fields: the static logger, the static video extension list
    /// and versionFileIsExist. Everything else the handlers share travels through folder properties
    /// ("AVEROOTFOLDER", "FolderDiskName"), the item fields "FileShareFlag" and
    /// "38D7918E8D62_DiskName", and the named mutexes.
    /// </summary>
    [Guid("301CA75D-76AF-4f9e-A92E-C15BDCC6440E")]
    [CLSCompliant(false)]
    public class AveFSDLItemEventHandler : SPItemEventReceiver
    {
        /// <summary>
        /// Conn Logger
        /// </summary>
        static AveConLogger mLog = AveConLogger.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Video extendsions
        /// </summary>
        static List<string> mVideoExts = new List<string>(new string[] { "avi", "mpg", "asf", "mov", "mpeg", "rmvb", "wmv", "rm", "swf", "flv", "mp4" });

        /// <summary>
        /// Set by CopyRenamedFileToVersion to whether a history copy for the previous version label
        /// already exists on the storage, and read by SendMessageToFSDLServer when it picks the old
        /// version for an Updated message; it starts false and keeps its last value for later calls
        /// on the same instance.
        /// </summary>
        bool versionFileIsExist = false;

        #region SPItemEventReceiver
        /// <summary>
        /// Does nothing but mark the constructing thread as a foreground thread; the runtime keeps
        /// a process alive while any foreground thread runs, whereas background threads are stopped
        /// when the process ends.
        /// </summary>
        public AveFSDLItemEventHandler()
        {
            Thread currentThread = Thread.CurrentThread;
            currentThread.IsBackground = false;
        }

        /// <summary>
        /// Runs before an update is saved and refuses it in these cases: a link-to-large-document
        /// item is renamed or retyped; another item is switched to a content type with the fixed
        /// prefix below; a file whose FileShareFlag is null or "-1" is updated (.aspx pages
        /// excepted); or a folder without its own record is renamed outside the list's Forms area.
        /// Cancel is set only on those explicit paths, so an exception leaves the update allowed.
        /// </summary>
        public override void ItemUpdating(SPItemEventProperties properties)
        {
            base.ItemUpdating(properties);
            mLog.Log(JallaZa.Debug, "AveFSDLItemEventHandler00123", "Begin [ItemUpdating]: " + properties.BeforeUrl + " :: " + properties.AfterUrl);
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                try
                {
                    // The update passes unchecked when the current process name matches either
                    // name stored in ConnectorPathResourceManager; ItemUpdated, ItemAdded,
                    // ItemDeleting and ItemAdding open with the same test, the two move handlers
                    // do not.
                    if (System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010StorageArchServ"), StringComparison.OrdinalIgnoreCase)
                    || System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010ConnectorWorker"), StringComparison.OrdinalIgnoreCase))
                        return;
                    // CheckUrlAvailable sets Cancel and ErrorMessage itself when reading ListItem
                    // throws, so returning here ends the handler with the update refused.
                    if (!CheckUrlAvailable(properties)) return;
                    if (properties.ListItem != null)
                    {
                        if (properties.ListItem.File != null)
                        {
                            // Stays empty unless the incoming values carry a ContentTypeId; below,
                            // an empty value counts as a content type change for link items but as
                            // no change for other items.
                            string currentContentTypeId = String.Empty;
                            SPContentType contentType = properties.ListItem.ContentType;
                            if (properties.AfterProperties["ContentTypeId"] != null)
                            {
                                currentContentTypeId = properties.AfterProperties["ContentTypeId"].ToString();
                            }
                            // Items accepted by AveFileUtilities.IsLinkToLargeDocument may keep
                            // neither their URL nor their content type.
                            if (AveFileUtilities.IsLinkToLargeDocument(contentType))
                            {
                                // URLs are compared with case here, so "Docs/a.txt" to
                                // "Docs/A.txt" counts as a rename; the else-if then cancels when
                                // ContentTypeId is missing or differs from the current id (case
                                // ignored), so an update that sends no ContentTypeId at all is
                                // refused as well.
                                if (!properties.AfterUrl.Equals(properties.BeforeUrl))
                                {
                                    properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_Deny_AveLink_Rename");
                                    properties.Cancel = true;
                                    return;
                                }
                                else if(string.IsNullOrEmpty(currentContentTypeId)|| !contentType.Id.ToString().Equals(currentContentTypeId, StringComparison.OrdinalIgnoreCase))
                                {
                                    properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_Deny_AveLink_ChangeType");
                                    properties.Cancel = true;
                                    return;
                                }                                
                            }
                            else
                            {                                    
                                // Other items may not be switched to a content type whose id
                                // starts with this fixed prefix, case ignored; an update that
                                // names no content type passes this test.
                                if (!string.IsNullOrEmpty(currentContentTypeId) && currentContentTypeId.StartsWith("0x010100095BCBF847944a23AD842FA2618DA76", StringComparison.OrdinalIgnoreCase))
                                {
                                    properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_Deny_AveNotLink_ChangeType");
                                    properties.Cancel = true;
                                    return;
                                }
                            }

                            // Only files that have an item reach the flag test; a null or "-1"
                            // FileShareFlag makes the update fail with the FS_Error_AddedToUpdate
                            // message.
                            if (properties.ListItem.File.Item != null)
                            {
                                // Null and the string "-1" take the same path; a name ending in
                                // ".aspx" (case ignored) returns without canceling, every other
                                // name is logged and canceled.
                                if (properties.ListItem["FileShareFlag"] == null || properties.ListItem["FileShareFlag"].ToString().Equals("-1"))
                                {
                                    // For report file
                                    if (Path.GetExtension(properties.ListItem.Name).Equals(".aspx", StringComparison.OrdinalIgnoreCase))
                                    {
                                        return;
                                    }

                                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00096", properties.ListId, properties.AfterUrl, properties.BeforeUrl);
                                    properties.ErrorMessage = FSDLResourceManager.GetString("FS_Error_AddedToUpdate");
                                    properties.Cancel = true;
                                    return;
                                }
                            }
                        }


                        // For folders only renames are checked, and only for folders that have no
                        // AVEROOTFOLDER property of their own.
                        if (properties.ListItem.Folder != null)
                        {
                            // if the folder is an AVEROOTFOLDER
                            if (!properties.ListItem.Folder.Properties.ContainsKey("AVEROOTFOLDER")
                                && IsRename(properties))
                            {
                                // The prefix is built from the list title and matched ignoring
                                // case. Example: title "Docs" gives "Docs/Forms", which matches
                                // folder URL "Docs/Forms/Sub" but not "Shared
                                // Documents/Forms/Sub".
                                string rootFormUrl = properties.ListTitle+"/Forms";
                                if (properties.ListItem.Folder.Url.StartsWith(rootFormUrl, StringComparison.OrdinalIgnoreCase))
                                {
                                    return;

                                }
                                properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_SFolderNotLoad");
                                properties.Cancel = true;
                                mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00158", FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad"));
                                return;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // An exception is only logged; Cancel stays false and the update proceeds.
                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00011", properties.ListId, properties.AfterUrl, properties.BeforeUrl, ex.ToString());
                }
            });
        }

        /// <summary>
        /// Reads properties.ListItem once to learn whether it can be read at all. When that read
        /// throws, the event is canceled with the exception message, logged as a warning, and false
        /// is returned. A null ListItem does not throw, so it returns true.
        /// </summary>
        private bool CheckUrlAvailable(SPItemEventProperties properties)
        {
            try
            {
                SPListItem tempItem = properties.ListItem;
            }
            catch (Exception ex)
            {
                properties.ErrorMessage = ex.Message;
                properties.Cancel = true;
                mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00420", ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs after an update is saved. Link items and unflagged .aspx files are skipped. For
        /// files in the two list templates below that are not checked out long-term, it first moves
        /// a renamed file's key in the parent's RealFiles map. Then, when FileShareFlag is "0", it
        /// may fill V3Rating and sends an Updated message.
        /// </summary>
        public override void ItemUpdated(SPItemEventProperties properties)
        {
            base.ItemUpdated(properties);
            mLog.Log(JallaZa.Debug, "AveFSDLItemEventHandler00171", "Begin [ItemUpdated]:  " + properties.BeforeUrl + " :: " + properties.AfterUrl);

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                try
                {
                    if (System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010StorageArchServ"), StringComparison.OrdinalIgnoreCase)
                        || System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010ConnectorWorker"), StringComparison.OrdinalIgnoreCase))
                        return;
                    // Turned off before the SystemUpdate below so writing V3Rating does not raise
                    // ItemUpdated again on this thread; the finally at the end turns firing back
                    // on after early returns too.
                    base.DisableEventFiring();

                    // When ListItem is null this block is skipped and the ParentList access after
                    // it throws; the catch below logs that.
                    if (properties.ListItem != null)
                    {
                        SPContentType contentType = properties.ListItem.ContentType;
                        // Link items return here, so they never get a RealFiles change or an
                        // Updated message.
                        if (AveFileUtilities.IsLinkToLargeDocument(contentType))
                        {
                            return;
                        }
                        if (properties.ListItem["FileShareFlag"] == null
                            || properties.ListItem["FileShareFlag"].ToString().Equals("-1"))
                        {
                            if (Path.GetExtension(properties.ListItem.Name).Equals(".aspx", StringComparison.OrdinalIgnoreCase))
                            {
                                return;
                            }
                        }
                    }

                    // .aspx or .htm will be in FileOutLibrary
                    if (properties.ListItem.ParentList.BaseTemplate.ToString().Equals("30000")
                        || properties.ListItem.ParentList.BaseTemplate.ToString().Equals("32888"))
                    {
                        // This section is reached only for lists whose BaseTemplate, written as a
                        // string, is "30000" or "32888"; folder items, whose File is null, do
                        // nothing further.
                        if (properties.ListItem.File != null)
                        {
                            #region check out
                            // A file checked out long-term (LongTerm or LongTermOffline) is
                            // skipped entirely, so saves to a checked-out copy send no message.
                            if (IsInCheckOut(properties))
                            {
                                return;
                            }
                            #endregion

                            #region rename, refresh xml in version history
                            // if the file is rename, update the xml in version history, refresh log
                            if (IsRename(properties))
                            {

                                // The mutex is created already owned, and createNew says whether
                                // this call made it. A later caller waits up to 15000 ms, and
                                // createNew then records whether ownership was gained, so the
                                // finally releases only a mutex this call holds.
                                Mutex innerMutex = null;
                                bool createNew = false;
                                try
                                {

                                    // Convert.ToInt32 turns a null field into 0. Any flag other
                                    // than 1 returns from the whole delegate, not just this block,
                                    // so the update-file region below is skipped as well and no
                                    // Updated message is sent for such a rename; both finally
                                    // blocks still run.
                                    if (1 != Convert.ToInt32(properties.ListItem["FileShareFlag"]))
                                    {
                                        // no need to process
                                        return;
                                    }
                                    string content = string.Empty;
                                    SPFolder root = properties.ListItem.File.ParentFolder;
                                    try
                                    {
                                        // Keyed by the parent folder's UniqueId, the same name
                                        // DeleteStateInXml and UpdateXmlCancalDeleted use for a
                                        // file's parent, so their read-modify-write cycles on this
                                        // record take turns while the lock is held; a failure to
                                        // create or wait is swallowed and work continues without
                                        // it.
                                        innerMutex = new Mutex(true, root.UniqueId.ToString(), out createNew);
                                        if (!createNew)
                                        {
                                            // wait
                                            createNew = innerMutex.WaitOne(15000, false);
                                        }
                                    }
                                    catch { }

                                    // Read again after locking so the AVEROOTFOLDER value includes
                                    // writes made by earlier holders of the mutex; the folder
                                    // object obtained before locking would still carry the older
                                    // property bag.
                                    using (SPWeb web = properties.OpenWeb())
                                    {
                                        root = web.GetFolder(root.UniqueId);
                                    }
                                    // A parent without an AVEROOTFOLDER value makes ToString
                                    // throw; the catch below logs it and nothing is saved.
                                    content = root.Properties["AVEROOTFOLDER"].ToString();
                                    AveRootFolder rootFolder = AveFileUtilities.Deserialize(content);
                                    // Keys are bare file names. Example: renaming "Docs/a.txt" to
                                    // "Docs/b.txt" replaces key "a.txt" with "b.txt", valued as an
                                    // empty string. If "b.txt" is already a key, Add throws and
                                    // nothing is saved. A missing old key leaves the map as it
                                    // was, yet the record is still written back.
                                    if (rootFolder.RealFiles.ContainsKey(Path.GetFileName(properties.BeforeUrl)))
                                    {
                                        rootFolder.RealFiles.Remove(Path.GetFileName(properties.BeforeUrl));
                                        rootFolder.RealFiles.Add(Path.GetFileName(properties.AfterUrl), "");
                                    }
                                    AveFileUtilities.UpdateFolderProperties(root, rootFolder);
                                }
                                catch (Exception ex)
                                {
                                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00300", ex.ToString());
                                }
                                finally
                                {
                                    // Released only when ownership was gained; Close runs either
                                    // way and errors here are ignored.
                                    if (innerMutex != null)
                                    {
                                        try
                                        {
                                            if (createNew)
                                            {
                                                innerMutex.ReleaseMutex();
                                            }
                                            innerMutex.Close();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region update file

                            // A flag of "0" leads to an Updated message, any other value does
                            // nothing here, and a missing flag is only logged.
                            if (properties.ListItem["FileShareFlag"] != null)
                            {
                                // 1.0.0.9
                                // if the item's FileShareFlag is 0, we send message to FSDLServer to refresh if this is not added by item adding
                                if (properties.ListItem["FileShareFlag"].ToString().Equals("0"))
                                {
                                    // for SP2010 rating process
                                    // 1.0.0.9. Calculate the average rating.
                                    if (properties.ListItem.ParentList.BaseTemplate.ToString().Equals("32888"))
                                    {
                                        // append the V3Rating
                                        if (properties.ListItem["V3Rating"] == null)
                                        {
                                            // Average of the per-user ratings from RatingInfo.
                                            // Example: users rating "4" and "2" give s = 6 and
                                            // result = 3. An empty or missing RatingInfo gives 0,
                                            // because the division is skipped for a zero count.
                                            Hashtable userRate = GetRatingInfo(properties.ListItem);
                                            double s = 0;
                                            double result = 0;
                                            foreach (DictionaryEntry de in userRate)
                                            {
                                                s += Convert.ToDouble(de.Value);
                                            }
                                            if (userRate.Count != 0)
                                            {
                                                result = s / userRate.Count;
                                            }

                                            // V3Rating is filled only while it is still null, so
                                            // later rating changes do not recompute it.
                                            properties.ListItem["V3Rating"] = result;
                                            // SystemUpdate(false) saves the field without changing
                                            // the version number or the modified stamps; with
                                            // event firing off it raises no further ItemUpdated
                                            // here.
                                            properties.ListItem.SystemUpdate(false);
                                        }
                                    }

                                    // Sent for every flag-"0" update in these lists, rating
                                    // changes included; SendMessageToFSDLServer chooses the
                                    // operation (rename, restore, check-out, check-in or
                                    // properties).
                                    SendMessageToFSDLServer("Updated", properties, properties.ListItem, null, null);
                                }
                            }
                            else
                            {
                                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00183", properties.AfterUrl, "The adding process didn't finish yet");
                            }
                            #endregion
                        }
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00011", properties.ListId, properties.AfterUrl, properties.BeforeUrl, ex.ToString());
                }
                finally
                {
                    base.EnableEventFiring();
                }
            });
        }

        /// <summary>
        /// Runs after an item is added. A file either has a pending deletion mark cleared in its
        /// parent's record or is announced with an Added message, unless it is a placeholder.
        /// Folders are set up on the storage by AddFolder, and a null ListItem goes to
        /// DealNullItemAddEvent. In a web whose WebTemplate is "MPS", a new item outside
        /// "&lt;ListTitle&gt;/1/" is then moved into that subfolder.
        /// </summary>
        public override void ItemAdded(SPItemEventProperties properties)
        {
            base.ItemAdded(properties);
            mLog.Log(JallaZa.Debug, "AveFSDLItemEventHandler00454", "Begin [ItemAdded]:  " + properties.BeforeUrl + " :: " + properties.AfterUrl);

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                try
                {
                    if (System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010StorageArchServ"), StringComparison.OrdinalIgnoreCase)
                        || System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010ConnectorWorker"), StringComparison.OrdinalIgnoreCase))
                        return;
                    // Firing is off so the MoveTo below and the property writes in the helpers do
                    // not raise more item events.
                    base.DisableEventFiring();

                    if (properties.ListItem != null)
                    {
                        if (properties.ListItem.File != null)
                        {
                            // A file whose name is still a key in its parent's DeletedFiles, as
                            // left by DeleteStateInXml when a file of that name was deleted, has
                            // that entry removed first.
                            if (IsFileFlagedDeleted(properties))
                            {
                                UpdateXmlCancalDeleted(properties);
                                // The handler stops after clearing the mark only when both URLs
                                // are null; otherwise the file goes on to the placeholder test.
                                if (properties.AfterUrl == null && properties.BeforeUrl == null)
                                {
                                    return;
                                }
                            }

                            // Files of any length other than 16 or 204 bytes are announced at
                            // once; only files of exactly those two lengths are read and tested
                            // for the marker.
                            if (properties.ListItem.File.Length != 16 && properties.ListItem.File.Length != 204)
                            {
                                SendMessageToFSDLServer("Added", properties, properties.ListItem, null, null);
                            }
                            else
                            {
                                // A placeholder file starts with the marker guid
                                bool isPlaceholder = true;
                                // Guid.ToByteArray returns 16 bytes, and both lengths reaching
                                // this branch are at least 16, so fileBytes[index] stays in range.
                                // Example: a 204-byte file whose first 16 bytes equal the marker
                                // counts as a placeholder and gets no Added message. A 16-byte
                                // file that differs in any byte is announced.
                                byte[] markBytes = new Guid("1c834929-4f7d-4ac5-a3a7-a13fd8578ec7").ToByteArray();
                                byte[] fileBytes = properties.ListItem.File.OpenBinary();
                                for (int index = 0; index < markBytes.Length; index++)
                                {
                                    if (markBytes[index] != fileBytes[index])
                                    {
                                        isPlaceholder = false;
                                        break;
                                    }
                                }
                                if (!isPlaceholder)
                                {
                                    SendMessageToFSDLServer("Added", properties, properties.ListItem, null, null);
                                }
                            }
                        }
                        else if (properties.ListItem.Folder != null)
                        {
                            // AddFolder creates the storage directory for the new folder and
                            // writes the folder's own AVEROOTFOLDER record.
                            AddFolder(properties);
                        }

                        using (SPWeb web = properties.OpenWeb())
                        {
                            // In "MPS" webs new items belong under the list's "1" subfolder;
                            // ItemAdding and SendMessageToFSDLServer redirect to the same
                            // subfolder when the parent is the list root.
                            if (web.WebTemplate.Equals("MPS", StringComparison.OrdinalIgnoreCase) && !properties.AfterUrl.StartsWith(properties.ListTitle + "/1/"))
                            {
                                string newUrl = properties.AfterUrl;
                                // Example: ListTitle "Docs" and AfterUrl "Docs/a.txt" give
                                // "Docs/1/a.txt", because "1/" is inserted after the first '/'.
                                // The file is looked up in the list root folder's Files by its
                                // full AfterUrl and moved with overwrite.
                                newUrl = newUrl.Insert(properties.AfterUrl.IndexOf('/') + 1, "1/");
                                SPList spList = web.Lists[properties.ListTitle];
                                spList.RootFolder.Files[properties.AfterUrl].MoveTo(newUrl, true);
                                spList.Update();
                            }
                        }
                    }
                    else
                    {
                        // With no ListItem the added object is found from AfterUrl instead; see
                        // DealNullItemAddEvent.
                        DealNullItemAddEvent(properties);
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00002", properties.ListId, properties.AfterUrl, properties.BeforeUrl, ex.ToString());
                }
                finally
                {
                    base.EnableEventFiring();
                }
                // Not reached after the early returns inside the try, which leave the delegate
                // once the finally has run.
                mLog.Log(JallaZa.Debug, "AveFSDLItemEventHandler00454", "End [ItemAdded].");
            });
        }

        /// <summary>
        /// Runs before a file or folder is moved or renamed, and refuses the change unless the
        /// folders involved carry AVEROOTFOLDER records. For a file, only the target parent is
        /// checked. For a folder rename, the folder and all its subfolders are checked. For a
        /// folder move, both the source tree and the target parent's tree are checked. Items under
        /// the list's Forms folder pass unchecked.
        /// </summary>
        public override void ItemFileMoving(SPItemEventProperties properties)
        {
            base.ItemFileMoving(properties);
            mLog.Log(JallaZa.Debug, "AveFSDLItemEventHandler00531", "Begin [ItemFileMoving]:  " + properties.BeforeUrl + " :: " + properties.AfterUrl);

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // Called before the try, so a ListItem that cannot be read cancels the move ahead
                // of any other check.
                if (!CheckUrlAvailable(properties)) return;
                try
                {
                    string rootFormUrl = properties.ListTitle + "/Forms";
                    // Unlike ItemUpdating, this StartsWith compares with case, so a BeforeUrl
                    // "docs/forms/x" is not exempt for a list titled "Docs".
                    if (properties.BeforeUrl.StartsWith(rootFormUrl))
                    {
                        return;
                    }
                    using (SPWeb web = properties.OpenWeb())
                    {
                        if (!string.IsNullOrEmpty(properties.BeforeUrl))
                        {
                            // BeforeUrl is tried as a file first; when no file exists there, it is
                            // handled as a folder.
                            SPFile srcFile = web.GetFile(properties.BeforeUrl);
                            if (srcFile.Exists)
                            {
                                if (!string.IsNullOrEmpty(properties.AfterUrl))
                                {
                                    // The target parent is AfterUrl cut at its last '/'. Example:
                                    // "Docs/A/b.txt" gives "Docs/A". An AfterUrl without '/' makes
                                    // Substring throw, which is logged and leaves the move
                                    // allowed.
                                    SPFolder afterParent = web.GetFolder(properties.AfterUrl.Substring(0, properties.AfterUrl.LastIndexOf("/")));
                                    // Non-recursive: only the target folder itself needs a record.
                                    if (!IsBeenLoaded(afterParent, false))
                                    {
                                        properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad");
                                        properties.Cancel = true;
                                        mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00532", FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad"));
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                SPFolder srcFolder = web.GetFolder(properties.BeforeUrl);
                                SPFolder afterParent = web.GetFolder(properties.AfterUrl.Substring(0, properties.AfterUrl.LastIndexOf("/")));
                                // A rename keeps its parent, so only the folder's own tree is
                                // checked; afterParent is used only on the move path.
                                if (IsRename(properties))
                                {
                                    if (!IsBeenLoaded(srcFolder, true))
                                    {
                                        properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad");
                                        properties.Cancel = true;
                                        mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00547", FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad"));
                                        return;
                                    }
                                }
                                else
                                {
                                    // For a move, IsBeenLoaded runs recursively on both sides, so
                                    // one subfolder without a record anywhere under the source or
                                    // the target parent (Forms folders aside) blocks the move.
                                    if (!IsBeenLoaded(srcFolder, true))
                                    {
                                        properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_SFolderNotLoad");
                                        properties.Cancel = true;
                                        mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00557", FSDLResourceManager.GetString("EventHandle_Error_SFolderNotLoad"));
                                        return;
                                    }
                                    if (!IsBeenLoaded(afterParent, true))
                                    {
                                        properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad");
                                        properties.Cancel = true;
                                        mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00564", FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad"));
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are only logged, and the move is then allowed.
                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00006", properties.ListId, properties.AfterUrl, properties.BeforeUrl, ex.ToString());
                }
            });
        }

        /// <summary>
        /// Runs after a move or rename. For files it moves the stored copy and its history folder
        /// through MoveFileInNetShare, then on a rename either sends Updated (FileShareFlag "0") or
        /// stores the new name as the disk name. Folders are renamed on the storage by
        /// RenameFolderAndXml or reported as moved by MoveFolderInNetShare. Link items are skipped.
        /// </summary>
        public override void ItemFileMoved(SPItemEventProperties properties)
        {
            base.ItemFileMoved(properties);
            mLog.Log(JallaZa.Debug, "AveFSDLItemEventHandler00608", "Begin [ItemFileMoved]:  " + properties.BeforeUrl + " :: " + properties.AfterUrl);

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                try
                {
                    // Firing is off because the helpers rewrite item fields and folder properties.
                    base.DisableEventFiring();
                    // ListItem is not tested for null; a null item throws and the catch logs it.
                    if (properties.ListItem.File != null)
                    {
                        SPContentType contentType = properties.ListItem.ContentType;
                        if (AveFileUtilities.IsLinkToLargeDocument(contentType))
                        {
                            return;
                        }
                        // Runs for every file move, renames included; IsRename then only picks the
                        // follow-up step.
                        MoveFileInNetShare(properties);
                        if (IsRename(properties))
                        {
                            // A null FileShareFlag throws here and is logged. For "0" the Updated
                            // message carries the Rename operation; for other values only the
                            // disk-name field is set to the new name, the same name
                            // MoveFileInNetShare gives the stored file when both folders share one
                            // MediaPath.
                            if (properties.ListItem["FileShareFlag"].ToString().Equals("0"))
                            {
                                SendMessageToFSDLServer("Updated", properties, properties.ListItem, null, null);
                            }
                            else
                            {
                                AveFileUtilities.UpdateFileDiskNamePro(properties.ListItem, properties.ListItem.File.Name);
                            }
                        }
                    }
                    else if (properties.ListItem.Folder != null)
                    {
                        // IsRename treats a name change within the same parent as a rename and
                        // anything else as a move.
                        if (IsRename(properties))
                        {
                            RenameFolderAndXml(properties);
                        }
                        else
                        {
                            MoveFolderInNetShare(properties);
                        }
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00007", properties.ListId, properties.AfterUrl, properties.BeforeUrl, ex.ToString());
                }
                finally
                {
                    base.EnableEventFiring();
                }
            });
        }

        /// <summary>
        /// Runs before a delete and, once CheckUrlAvailable passes, never cancels it. It records
        /// the removed file or folder in the parent's DeletedFiles or DeletedSubFolders map through
        /// DeleteStateInXml. A long-term checked-out file is recorded only when the deleting user
        /// is a site admin, holds the checkout, or passes IsCurrentUserHasFullControl. Deleting a
        /// folder also removes its report file under the list's Forms/AveReportFolder.
        /// </summary>
        public override void ItemDeleting(SPItemEventProperties properties)
        {
            base.ItemDeleting(properties);
            mLog.Log(JallaZa.Debug, "AveFSDLItemEventHandler00654", "Begin [ItemDeleting]:  " + properties.BeforeUrl + " :: " + properties.AfterUrl);

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                try
                {
                    // Unlike the other handlers, firing is turned off before the process-name
                    // test; the finally turns it back on on every path.
                    base.DisableEventFiring();
                    if (System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010StorageArchServ"), StringComparison.OrdinalIgnoreCase)
                        || System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010ConnectorWorker"), StringComparison.OrdinalIgnoreCase))
                        return;
                    if (!CheckUrlAvailable(properties)) return;

                    if (properties.ListItem != null)
                    {
                        // A nested elevated block; a return inside it leaves only this inner
                        // delegate, which is the outer delegate's last statement anyway.
                        SPSecurity.RunWithElevatedPrivileges(delegate()
                        {
                            SPContentType contentType = properties.ListItem.ContentType;
                            if (AveFileUtilities.IsLinkToLargeDocument(contentType))
                            {
                                // Link items leave no deletion mark.
                                return;
                            }
                            if (properties.ListItem.File != null)
                            {
                                if (IsInCheckOut(properties))
                                {
                                    try
                                    {
                                        using (SPWeb web = properties.OpenWeb())
                                        {
                                            // GetByID throws for an id that is not a site user;
                                            // that and any other failure in this block are logged
                                            // as a warning, and the delete goes ahead unrecorded.
                                            SPUser user = web.SiteUsers.GetByID(properties.CurrentUserId);
                                            // The three conditions are tried in order with
                                            // short-circuit ||, so the permission check runs only
                                            // for users who are neither site admins nor the
                                            // checkout holder.
                                            if (user.IsSiteAdmin
                                                || properties.ListItem.File.CheckedOutBy.ID == properties.CurrentUserId
                                                || IsCurrentUserHasFullControl(user, properties))
                                            {
                                                DeleteStateInXml(properties, properties.ListItem.File.ParentFolder);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00667", "Error happened when update the root folder xml.Reason:" + ex.ToString());
                                    }
                                }
                                else
                                {
                                    // Files not checked out long-term are recorded whenever
                                    // DeleteStateInXml's own FileShareFlag test allows it.
                                    DeleteStateInXml(properties, properties.ListItem.File.ParentFolder);
                                }
                            }
                            else if (properties.ListItem.Folder != null)
                            {
                                // Remove the report file of the folder
                                try
                                {
                                    using (SPWeb web = properties.OpenWeb())
                                    {
                                        SPFolder listRootFolder = properties.ListItem.ParentList.RootFolder;
                                        // The report file is named after the folder item's
                                        // UniqueId. Example: UniqueId g in a list whose root is
                                        // "Docs" gives "<web
                                        // URL>/Docs/Forms/AveReportFolder/g_ConnectorReport.txt".
                                        // A failure to delete it is logged and does not stop the
                                        // record update below.
                                        string reportName = properties.ListItem.UniqueId.ToString() + "_ConnectorReport.txt";
                                        SPFile reportFile = web.GetFile(web.Url + "/" + listRootFolder.SubFolders["Forms"].Url + "/AveReportFolder/" + reportName);
                                        if (reportFile.Exists)
                                        {
                                            reportFile.Delete();
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00648", "Report file of" + properties.ListItem.Folder.Url, ex.ToString());
                                }
                                // The mark goes into the record of the folder's parent, keyed by
                                // the folder's name.
                                DeleteStateInXml(properties, properties.ListItem.Folder.ParentFolder);
                            }
                        });
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00022", ex.ToString());
                }
                finally
                {
                    base.EnableEventFiring();
                }
            });
        }

        /// <summary>
        /// Get Item
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        private SPListItem GetListItem(SPItemEventProperties properties)
        {
            // Returns properties.ListItem when it can be read. When reading it throws, or it is
            // null, the item is fetched again under elevation from WebUrl, the list at
            // RelativeWebUrl + "/" + ListTitle, and ListItemId.
            SPSecurity.CodeToRunElevated RunWithElevatedPrivileges = null;
            SPListItem item = null;
            try
            {
                item = properties.ListItem;
                // ToString makes a null item throw, so the catch handles the null case together
                // with a failed read.
                item.ToString();
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00559", ex.ToString());
                if (RunWithElevatedPrivileges == null)
                {
                    RunWithElevatedPrivileges = delegate()
                    {
                        using (SPSite site = new SPSite(properties.WebUrl))
                        {
                            using (SPWeb web = site.OpenWeb())
                            {
                                // Example: RelativeWebUrl "/sites/a" and ListTitle "Docs" give the
                                // list URL "/sites/a/Docs".
                                item = web.GetList(properties.RelativeWebUrl + "/" + properties.ListTitle).GetItemById(properties.ListItemId);
                            }
                        }
                    };
                }
                SPSecurity.RunWithElevatedPrivileges(RunWithElevatedPrivileges);
            }
            return item;
        }

        /// <summary>
        /// Does not use its user argument. It asks the item's parent list whether the identity that
        /// list object was opened for holds FullMask, meaning every permission. Any exception is
        /// logged and counts as false.
        /// </summary>
        private bool IsCurrentUserHasFullControl(SPUser user, SPItemEventProperties properties)
        {
            try
            {
                return properties.ListItem.ParentList.DoesUserHavePermissions(SPBasePermissions.FullMask);
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler000824", "Error happened when check user permission" + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Runs before an item is added or copied in. Without a ListItem it resolves the target
        /// parent from AfterUrl and refuses the add when that parent has no AVEROOTFOLDER record
        /// (forms folders aside), or when a folder at BeforeUrl exists without one. It holds the
        /// parent's mutex until the end. Whenever a parent folder is found, names whose storage
        /// path would exceed 260 characters are refused.
        /// </summary>
        public override void ItemAdding(SPItemEventProperties properties)
        {
            base.ItemAdding(properties);
            mLog.Log(JallaZa.Debug, "AveFSDLItemEventHandler00297", "Begin [ItemAdding]: " + properties.BeforeUrl + " :: " + properties.AfterUrl);
            // Declared outside the elevated delegate; the finally inside it releases a mutex taken
            // in any branch.
            Mutex lockSourceMutex = null;
            bool isCreateSource = false;

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                if (System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010StorageArchServ"), StringComparison.OrdinalIgnoreCase)
                || System.Diagnostics.Process.GetCurrentProcess().ProcessName.Equals(ConnectorPathResourceManager.GetString("FileDocAveSP2010ConnectorWorker"), StringComparison.OrdinalIgnoreCase))
                    return;
                // CheckUrlAvailable cancels the add itself if ListItem cannot be read.
                if (!CheckUrlAvailable(properties)) return;
                try
                {
                    base.DisableEventFiring();
                    SPFolder rootFolder = null;
                    // When ListItem is null, the parent folder is worked out from AfterUrl.
                    if (properties.ListItem == null)
                    {
                        using (SPWeb web = properties.OpenWeb())
                        {
                            if (!String.IsNullOrEmpty(properties.AfterUrl))
                            {
                                // Example: AfterUrl "Docs/A/b.txt" gives afterParentUrl "Docs/A".
                                string afterParentUrl = properties.AfterUrl.Substring(0, properties.AfterUrl.LastIndexOf("/"));
                                // In an "MPS" web a parent URL with no '/' is a list root, and
                                // "/1" is appended. Example: "Docs" becomes "Docs/1", the
                                // subfolder ItemAdded moves new items into.
                                if (web.WebTemplate.Equals("MPS", StringComparison.OrdinalIgnoreCase) && (!afterParentUrl.Contains("/")))
                                {
                                    afterParentUrl += "/1";
                                }
                                // With a Title value present, the first RelativeWebUrl.Length - 1
                                // characters are dropped. Example: RelativeWebUrl "/sites/a" (8
                                // characters) removes 7, so "sites/a/Docs" becomes "/Docs", and
                                // the next step strips the leading '/' to give "Docs".
                                if (properties.AfterProperties["Title"] != null)
                                {
                                    afterParentUrl = afterParentUrl.Substring(properties.RelativeWebUrl.Length - 1);
                                }
                                if (afterParentUrl.StartsWith("/"))
                                {
                                    afterParentUrl = afterParentUrl.Substring(1);

                                }
                                SPFolder afterParent = web.GetFolder(afterParentUrl);
                                // A parent that does not exist lets the add through unchecked.
                                if (!afterParent.Exists)
                                {
                                    return;
                                }
                                try
                                {
                                    // Get the process mutex befor we deserialize the xml in root
                                    lockSourceMutex = new Mutex(true, afterParent.UniqueId.ToString(), out isCreateSource);
                                    if (!isCreateSource)
                                    {
                                        // wait                   
                                        isCreateSource = lockSourceMutex.WaitOne(15000, false);
                                    }
                                }
                                catch { }
                                // Read again after taking the mutex so the property test sees the
                                // latest record.
                                afterParent = web.GetFolder(afterParent.UniqueId);
                                // With no record, the mutex is released at once; the add is then
                                // allowed only inside a forms folder and refused otherwise.
                                if (!afterParent.Properties.ContainsKey("AVEROOTFOLDER"))
                                {
                                    try
                                    {
                                        // Setting lockSourceMutex to null keeps the finally from
                                        // releasing or closing it a second time.
                                        if (lockSourceMutex != null)
                                        {
                                            if (isCreateSource)
                                            {
                                                lockSourceMutex.ReleaseMutex();
                                            }
                                            lockSourceMutex.Close();
                                            lockSourceMutex = null;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    // Tests the part of the URL from its first '/' on, case
                                    // ignored. Example: "Docs/Forms/Sub" gives "/Forms/Sub", which
                                    // starts with "/forms", so the add passes; "Docs/A" gives "/A"
                                    // and is refused.
                                    if (afterParent.Url.Contains("/") && afterParent.Url.Substring(afterParent.Url.IndexOf("/")).StartsWith("/forms", StringComparison.OrdinalIgnoreCase))
                                        return;                                   
                                    // if the folder is an AVEROOTFOLDER
                                    properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad");
                                    properties.Cancel = true;
                                    mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00337", FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad"));
                                    return;
                                }
                                // The mutex stays held from here until the finally, covering the
                                // length check below.
                                rootFolder = afterParent;
                            }

                            // A non-empty BeforeUrl is looked up as a folder; if one exists there
                            // without a record, the add is refused with the source-folder message.
                            if (!string.IsNullOrEmpty(properties.BeforeUrl))
                            {
                                SPFolder beforeParent = web.GetFolder(properties.BeforeUrl);
                                if (beforeParent.Exists)
                                {
                                    // if the folder is an AVEROOTFOLDER
                                    if (!beforeParent.Properties.ContainsKey("AVEROOTFOLDER"))
                                    {
                                        properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_SFolderNotLoad");
                                        properties.Cancel = true;
                                        mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00352", FSDLResourceManager.GetString("EventHandle_Error_TFolderNotLoad"));
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With an existing item, the parent comes straight from its file or
                        // folder.
                        if (properties.ListItem.File != null)
                        {
                            rootFolder = properties.ListItem.File.ParentFolder;
                        }
                        else
                        {
                            rootFolder = properties.ListItem.Folder.ParentFolder;
                        }
                    }

                    if (rootFolder != null)
                    {
                        // A parent without a record throws on ToString here; the catch logs it and
                        // the add is allowed.
                        AveRootFolder root = AveFileUtilities.Deserialize(rootFolder.Properties["AVEROOTFOLDER"].ToString());
                        int netLength = root.MediaPath.Length;
                        netLength += Path.GetFileName(properties.AfterUrl).Length;
                        // The stored path length plus the new name may not exceed 260, and no
                        // separator is counted. Example: a 250-character MediaPath with
                        // "report.docx" (11) gives 261 and cancels; "report.doc" (10) gives 260
                        // and passes.
                        if (netLength > 260)
                        {
                            properties.ErrorMessage = FSDLResourceManager.GetString("EventHandle_Error_DiskNameTooLong");
                            properties.Cancel = true;
                            mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00380", FSDLResourceManager.GetString("EventHandle_Error_DiskNameTooLong"));
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00001", properties.ListId, properties.AfterUrl, properties.BeforeUrl, ex.ToString());
                }
                finally
                {
                    // Event firing is restored before the mutex is released; a failed release is
                    // logged, not thrown.
                    base.EnableEventFiring();
                    //1.0.0.6
                    if (lockSourceMutex != null)
                    {
                        try
                        {
                            if (isCreateSource)
                            {
                                lockSourceMutex.ReleaseMutex();
                            }
                            lockSourceMutex.Close();
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00404", "Release mutex failed." + "Error:" + ex.ToString());
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Add a folder in net share
        /// </summary>
        /// <param name="properties"></param>
        private void AddFolder(SPItemEventProperties properties)
        {
            // Creates the storage directory for a newly added folder and gives the folder its own
            // AVEROOTFOLDER record. Flow: take the folder's mutex, read the list settings and the
            // parent's record, then connect. Next, create a subdirectory named after the folder
            // under the parent's MediaPath, set the disk name, save the record and release the
            // mutex. Finally AveFileUtilities.CheckFolder processes the new directory. A folder
            // that already has a record is left as it is.
            BasicConnection conn = null;
            Mutex innerMutex = null;
            bool createNew = false;
            try
            {
                using (SPWeb web = properties.OpenWeb())
                {
                    // refresh spFolder first
                    SPFolder spFolder = null;
                    // Without a ListItem the folder is found from AfterUrl.
                    if (properties.ListItem != null)
                    {
                        spFolder = properties.ListItem.Folder;
                    }
                    else
                    {
                        spFolder = web.GetFolder(properties.AfterUrl);
                    }
                    // Get the process mutex for sync operator
                    try
                    {
                        // Keyed by the new folder's own UniqueId, the name that RenameFolderAndXml
                        // and ReconfigSPFolder later use for this folder's record.
                        innerMutex = new Mutex(true, spFolder.UniqueId.ToString(), out createNew);
                        if (!createNew)
                        {
                            // wait                   
                            createNew = innerMutex.WaitOne(15000, false);
                        }
                    }
                    catch { }

                    // Get absolute conn local url
                    string localUrl = AveFileUtilities.CombineUrl(web.Url, spFolder.Item.ParentList.RootFolder.Url);

                    // Get the settings
                    AveFileShareSettings settings = AveFileUtilities.GetConnectorSettings(web.Lists[properties.ListId]);
                    // IsProfile is forced to false, only when the key exists, before the
                    // connection is opened; every connection made in this class gets the same
                    // adjustment.
                    if (settings.ConnectionParms.ContainsKey("IsProfile"))
                    {
                        settings.ConnectionParms["IsProfile"] = false;
                    }

                    // A parent without a record throws here; the failure is logged and no
                    // directory is created.
                    string folderStr = spFolder.ParentFolder.Properties["AVEROOTFOLDER"].ToString();
                    AveRootFolder folder = AveFileUtilities.Deserialize(folderStr);

                    // Spend most time
                    conn = MediaInstanceCreator.GetConnInstance(settings.MediaType, settings.CustomStorageName, settings.ConnectionParms, spFolder.Item.ParentList);

                    // A null connection or one that is not connected throws, so the catch logs it
                    // and nothing is created.
                    if (conn == null || !conn.IsConnecting)
                    {
                        throw new Exception("Can not connect to NetSharePath: " + folder.MediaPath);
                    }

                    // netDirInfo stands for the parent's directory on the storage, at the parent's
                    // MediaPath.
                    BasicDirectoryInfo netDirInfo = MediaInstanceCreator.GetDirInfoInstance(settings.MediaType, folder.MediaPath, conn, settings.CustomStorageName);

                    // Here we create the files in NetShare
                    BasicDirectoryInfo subDir;
                    // Only folders without a record of their own are set up, so a second call for
                    // the same folder creates and overwrites nothing.
                    if (spFolder.Properties["AVEROOTFOLDER"] == null)
                    {
                        // The directory takes the SharePoint folder name; AddFolderDiskName then
                        // stores a disk name that for copies from another parent can differ from
                        // it.
                        subDir = netDirInfo.CreateSubDirectory(spFolder.Name);

                        AddFolderDiskName(properties, spFolder.Item);

                        // Read again after AddFolderDiskName so the record is saved on a folder
                        // object that already has the disk-name property.
                        spFolder = web.GetFolder(spFolder.UniqueId);

                        #region (Mini Version)AddLog

                        AveRootFolder aveRootFolderObj = new AveRootFolder();
                        aveRootFolderObj.SPName = spFolder.Name;
                        aveRootFolderObj.DiskName = spFolder.Name;
                        aveRootFolderObj.ID = spFolder.UniqueId;
                        aveRootFolderObj.IndexID = spFolder.Item.ID;
                        // Example: parent MediaPath "X" and folder "Plans" give a MediaPath of "X"
                        // combined with "Plans", and SPName and DiskName are both "Plans".
                        aveRootFolderObj.MediaPath = AveFileUtilities.CombinePath(netDirInfo.FullName, spFolder.Name);
                        AveFileUtilities.UpdateFolderProperties(spFolder, aveRootFolderObj, properties);

                        // Add mutex to check if all of the folder is been created
                        try
                        {
                            // Released as soon as the record is saved; setting innerMutex to null
                            // keeps the finally from releasing it again.
                            if (innerMutex != null)
                            {
                                if (createNew)
                                {
                                    innerMutex.ReleaseMutex();
                                }
                                innerMutex.Close();
                                innerMutex = null;
                            }
                        }
                        catch { }

                        // Sub should be checked
                        AveFileUtilities.CheckFolder(properties.SiteId, web.ID, spFolder.Item.ParentList, subDir, ref localUrl);
                        #endregion
                    }

                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00019", properties.AfterUrl, properties.BeforeUrl, ex.ToString());
            }
            finally
            {
                // The connection is closed and any held mutex released whether or not the setup
                // failed.
                if (conn != null)
                {
                    conn.CloseConn();
                }
                if (innerMutex != null)
                {
                    try
                    {
                        if (createNew)
                        {
                            innerMutex.ReleaseMutex();
                        }
                        innerMutex.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Add Folder DiskName
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="propertiesItem"></param>
        private void AddFolderDiskName(SPItemEventProperties properties, SPListItem propertiesItem)
        {
            // Sets the new folder's disk name through UpdateFolderDiskNamePro. A brand-new folder,
            // or a copy within the same parent, gets its own name. A copy from another parent gets
            // the source folder's recorded DiskName. Errors are logged, not rethrown.
            try
            {
                SPListItem propertiesNewFolder = propertiesItem;
                SPFolder propertiesNewFolderObj = propertiesNewFolder.Folder;
                if (!string.IsNullOrEmpty(properties.BeforeUrl))
                {
                    using (SPWeb web = properties.OpenWeb())
                    {
                        SPFolder srcFolder = web.GetFolder(properties.BeforeUrl);
                        // Example: copying "Docs/A" to "Docs/B/A" gives parents "Docs" and
                        // "Docs/B", which differ, so the disk name is read from the record of
                        // "Docs/A"; if that folder has no record, ToString throws and the error is
                        // logged.
                        if (srcFolder.ParentFolder.Url.Equals(propertiesNewFolderObj.ParentFolder.Url, StringComparison.OrdinalIgnoreCase))
                        {
                            // for copy workspace
                            AveFileUtilities.UpdateFolderDiskNamePro(propertiesNewFolderObj, propertiesNewFolderObj.Name);
                        }
                        else
                        {
                            AveRootFolder srcRootFolder = AveFileUtilities.Deserialize(srcFolder.Properties["AVEROOTFOLDER"].ToString());
                            AveFileUtilities.UpdateFolderDiskNamePro(propertiesNewFolderObj, srcRootFolder.DiskName);
                        }

                    }
                }
                else
                {
                    // for a new folder
                    AveFileUtilities.UpdateFolderDiskNamePro(propertiesNewFolderObj, propertiesNewFolderObj.Name);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00017", properties.AfterUrl, properties.BeforeUrl, ex.ToString());
            }
        }

        /// <summary>
        /// Copy a folder in net share
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="sPListItem"></param>
        private void CopyFolderInNetShare(SPItemEventProperties properties, SPListItem sPListItem)
        {
            // Handles a folder that arrives by copy. With no BeforeUrl it makes sure a storage
            // directory exists and runs CheckFolder on it. Otherwise it works out source and
            // target storage paths and sends a CopyFolder message carrying both. Nothing is sent
            // when the connection is not up, and the connection is closed in the finally.
            BasicConnection conn = null;
            try
            {
                using (SPWeb web = properties.OpenWeb())
                {
                    // Get absolute conn local url
                    string localUrl = AveFileUtilities.CombineUrl(web.Url, sPListItem.ParentList.RootFolder.Url);

                    // Get the settings
                    AveFileShareSettings settings = AveFileUtilities.GetConnectorSettings(sPListItem.ParentList);
                    if (settings.ConnectionParms.ContainsKey("IsProfile"))
                    {
                        settings.ConnectionParms["IsProfile"] = false;
                    }

                    conn = MediaInstanceCreator.GetConnInstance(settings.MediaType, settings.CustomStorageName, settings.ConnectionParms, sPListItem.ParentList);
                    if (conn.IsConnecting)
                    {
                        //dest
                        SPFolder spFolder = web.GetFolder(web.Url + "/" + properties.AfterUrl);

                        // 20101102 1.1.0.0
                        string folderStr1 = string.Empty;
                        // The target's parent must carry a record; otherwise the exception is
                        // logged and nothing is sent.
                        if (spFolder.ParentFolder.Properties["AVEROOTFOLDER"] != null)
                        {
                            folderStr1 = spFolder.ParentFolder.Properties["AVEROOTFOLDER"].ToString();
                        }
                        else
                        {
                            throw new Exception("Can't find AVEROOTFOLDER properties in the folder: " + spFolder.ParentFolder.Url);
                        }
                        AveRootFolder folder1 = AveFileUtilities.Deserialize(folderStr1);
                        string destUrl = AveFileUtilities.CombinePath(folder1.MediaPath, spFolder.Name);
                        BasicDirectoryInfo dirInfo;
                        // When we create a new folder or move a file
                        if (string.IsNullOrEmpty(properties.BeforeUrl))
                        {
                            // 20101104 1.1.0.4 When we have no destination file data, we should create it
                            if (settings.MediaType == FSDLMediaType.UNCPath || settings.MediaType == FSDLMediaType.WMSUNCPath)
                            {
                                // Only for UNCPath and WMSUNCPath is the path created directly
                                // with Directory.Exists and CreateDirectory; other media types
                                // just get a BasicDirectoryInfo.
                                if (!Directory.Exists(destUrl))
                                {
                                    Directory.CreateDirectory(destUrl);
                                }
                            }
                            dirInfo = MediaInstanceCreator.GetDirInfoInstance(settings.MediaType, destUrl, conn, settings.CustomStorageName);
                            // The early return still passes through the finally, so the connection
                            // is closed.
                            AveFileUtilities.CheckFolder(properties.SiteId, properties.ListItem.ParentList.ParentWeb.ID, sPListItem.ParentList, dirInfo, ref localUrl);
                            return;
                        }

                        SPFolder srcFolder = web.GetFolder(web.Url + "/" + properties.BeforeUrl);
                        string rootFolderStr = string.Empty;
                        string folderStr2 = string.Empty;
                        // The test is on the source folder's own record, but its parent's record
                        // is read too; a parent without one throws on ToString and is logged.
                        if (srcFolder.Properties["AVEROOTFOLDER"] != null)
                        {
                            rootFolderStr = srcFolder.ParentFolder.Properties["AVEROOTFOLDER"].ToString();
                            folderStr2 = srcFolder.Properties["AVEROOTFOLDER"].ToString();
                        }
                        else
                        {
                            throw new Exception("Can't find AVEROOTFOLDER properties in the folder: " + srcFolder.ParentFolder.Url);
                        }
                        AveRootFolder rootFolder = AveFileUtilities.Deserialize(rootFolderStr);
                        AveRootFolder folderObj = AveFileUtilities.Deserialize(folderStr2);

                        // Same storage root on both sides: the copy takes the new SharePoint name.
                        // Different roots: it keeps the source's DiskName. Example: folder "A"
                        // copied as "A2" next to itself gives a target of "A2" under the shared
                        // MediaPath; copied into another library root it gives "A" there.
                        if (folder1.MediaPath.Equals(rootFolder.MediaPath, StringComparison.OrdinalIgnoreCase))
                        {
                            // be copied in the same root
                            destUrl = AveFileUtilities.CombinePath(folder1.MediaPath, spFolder.Name);
                        }
                        else
                        {
                            destUrl = AveFileUtilities.CombinePath(folder1.MediaPath, folderObj.DiskName);
                        }

                        // The source path is the source parent's MediaPath combined with the
                        // source folder's DiskName.
                        string srcUrl = AveFileUtilities.CombinePath(rootFolder.MediaPath, folderObj.DiskName);

                        SendMessageToFSDLServer("CopyFolder", properties, sPListItem, srcUrl, destUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00004", properties.AfterUrl, properties.BeforeUrl, ex.ToString());
            }
            finally
            {
                if (conn != null)
                {
                    conn.CloseConn();
                }
            }
        }

        /// <summary>
        /// Copy a file in net share
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="sPListItem"></param>
        private void CopyFileInNetShare(SPItemEventProperties properties, SPListItem sPListItem)
        {
            // Copies a file's stored content when the file arrives by copy. The source disk file
            // under the source parent's MediaPath is copied, with overwrite, to the target
            // parent's MediaPath. Nothing is copied when the source disk file is missing or the
            // connection is not up. Errors are logged and the connection closed.
            BasicConnection conn = null;
            try
            {
                using (SPWeb web = properties.OpenWeb())
                {
                    // Get the settings
                    AveFileShareSettings settings = AveFileUtilities.GetConnectorSettings(sPListItem.ParentList);
                    if (settings.ConnectionParms.ContainsKey("IsProfile"))
                    {
                        settings.ConnectionParms["IsProfile"] = false;
                    }

                    conn = MediaInstanceCreator.GetConnInstance(settings.MediaType, settings.CustomStorageName, settings.ConnectionParms, sPListItem.ParentList);
                    if (conn.IsConnecting)
                    {
                        // dest
                        SPFile destFile = web.GetFile(web.Url + "/" + properties.AfterUrl);
                        // srcRootFolderObj is read from the target file's parent and
                        // desRootFolderObj from the source file's parent; the paths below follow
                        // those assignments.
                        SPFolder destFolder = destFile.ParentFolder;
                        string srcRootFolderStr = destFolder.Properties["AVEROOTFOLDER"].ToString();
                        AveRootFolder srcRootFolderObj = AveFileUtilities.Deserialize(srcRootFolderStr);

                        // source
                        SPFile srcFile = web.GetFile(web.Url + "/" + properties.BeforeUrl);
                        SPFolder srcFolder = srcFile.ParentFolder;
                        string desRootFolderStr = srcFolder.Properties["AVEROOTFOLDER"].ToString();
                        AveRootFolder desRootFolderObj = AveFileUtilities.Deserialize(desRootFolderStr);

                        // object
                        string objectDiskName = AveFileUtilities.CombinePath(desRootFolderObj.MediaPath, srcFile.Item["38D7918E8D62_DiskName"].ToString());
                        BasicFileInfo objectFileInfo = MediaInstanceCreator.GetFileInfoInstance(settings.MediaType, objectDiskName, conn, settings.CustomStorageName);

                        // copy/move file
                        string destFilePath = string.Empty;

                        // If both folders are in the same media path
                        if (desRootFolderObj.MediaPath.Equals(srcRootFolderObj.MediaPath, StringComparison.OrdinalIgnoreCase))
                        {
                            // Same MediaPath on both sides: the copy takes the target's SharePoint
                            // name. Different: it keeps the source disk name. Example: copying
                            // "a.docx" to "a2.docx" in one folder writes "a2.docx"; copying it to
                            // a folder with another MediaPath writes "a.docx" there.
                            destFilePath = AveFileUtilities.CombinePath(srcRootFolderObj.MediaPath, destFile.Name);
                        }
                        else
                        {
                            destFilePath = AveFileUtilities.CombinePath(srcRootFolderObj.MediaPath, srcFile.Item["38D7918E8D62_DiskName"].ToString());
                        }
                        BasicFileInfo nfileInfo = MediaInstanceCreator.GetFileInfoInstance(settings.MediaType, destFilePath, conn, settings.CustomStorageName);
                        // A missing source disk file is skipped without an error.
                        if (objectFileInfo.Exists)
                        {
                            objectFileInfo.CopyTo(destFilePath, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00010", properties.AfterUrl, properties.BeforeUrl, ex.ToString());
            }
            finally
            {
                if (conn != null)
                {
                    conn.CloseConn();
                }
            }
        }

        /// <summary>
        /// Delete state in xml
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="root"></param>
        private void DeleteStateInXml(SPItemEventProperties properties, SPFolder root)
        {
            // Records a deleted file or folder in root's AVEROOTFOLDER record. Files go into
            // DeletedFiles as name to disk name, folders into DeletedSubFolders as name to
            // FolderDiskName. Items flagged -1 and roots without a record are skipped, a key
            // already present is not added again, and every failure is logged.
            Mutex innerMutex = null;
            bool createNew = false;
            try
            {
                // Only a flag of exactly -1 skips; a null flag goes on, and a value int.Parse
                // cannot read throws and is logged.
                if (properties.ListItem["FileShareFlag"] != null && int.Parse(properties.ListItem["FileShareFlag"].ToString()) == -1)
                {
                    return;
                }

                // lock root, and refresh, then lock again
                try
                {
                    innerMutex = new Mutex(true, root.UniqueId.ToString(), out createNew);
                    if (!createNew)
                    {
                        // wait
                        createNew = innerMutex.WaitOne(15000, false);
                    }
                }
                catch { }

                // root is read again under the lock so the record written back keeps changes made
                // by earlier holders.
                using (SPWeb web = properties.OpenWeb())
                {
                    root = web.GetFolder(root.UniqueId);
                }
                if (!root.Properties.ContainsKey("AVEROOTFOLDER"))
                {
                    return;
                }
                if (properties.ListItem.File != null)
                {
                    string rootFolderStr = root.Properties["AVEROOTFOLDER"].ToString();
                    AveRootFolder rootFolder = AveFileUtilities.Deserialize(rootFolderStr);
                    // Keyed by the SharePoint file name. Example: deleting "a.txt" whose disk name
                    // is "a_1.txt" adds "a.txt" → "a_1.txt"; a later delete of another "a.txt"
                    // before the mark is cleared leaves the first entry in place. A missing
                    // disk-name field throws and nothing is saved.
                    if (!rootFolder.DeletedFiles.ContainsKey(properties.ListItem.File.Name))
                    {
                        rootFolder.DeletedFiles.Add(properties.ListItem.File.Name, properties.ListItem["38D7918E8D62_DiskName"].ToString());
                        AveFileUtilities.UpdateFolderProperties(root, rootFolder, properties);
                    }
                }
                else if (properties.ListItem.Folder != null)
                {
                    string rootFolderStr = root.Properties["AVEROOTFOLDER"].ToString();
                    AveRootFolder rootFolder = AveFileUtilities.Deserialize(rootFolderStr);
                    if (!rootFolder.DeletedSubFolders.ContainsKey(properties.ListItem.Folder.Name))
                    {
                        // A folder without a FolderDiskName property throws here, and the mark is
                        // not saved.
                        rootFolder.DeletedSubFolders.Add(properties.ListItem.Folder.Name, properties.ListItem.Folder.Properties["FolderDiskName"].ToString());
                        AveFileUtilities.UpdateFolderProperties(root, rootFolder, properties);
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00016", properties.AfterUrl, properties.BeforeUrl, root.ServerRelativeUrl, ex.ToString());
            }
            finally
            {
                if (innerMutex != null)
                {
                    try
                    {
                        if (createNew)
                        {
                            innerMutex.ReleaseMutex();
                        }
                        innerMutex.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 20101123 1.1.0.5 for add event make a wrong judgment
        /// </summary>
        /// <param name="properties"></param>
        private void DealNullItemAddEvent(SPItemEventProperties properties)
        {
            // Handles ItemAdded when ListItem is null by looking at what exists at AfterUrl. A
            // file copies its stored content and is announced as Added. A folder with a BeforeUrl
            // is treated as a copy, and one without is set up by AddFolder when its parent has a
            // record. Exceptions reach ItemAdded's catch.
            using (SPWeb web1 = properties.OpenWeb())
            {
                SPFile file = web1.GetFile(properties.AfterUrl);
                if (file.Exists)
                {
                    // A file without an item is ignored.
                    if (file.Item != null)
                    {
                        CopyFileInNetShare(properties, file.Item);
                        SendMessageToFSDLServer("Added", properties, file.Item, null, null);
                    }
                }
                else
                {
                    SPFolder folder = web1.GetFolder(properties.AfterUrl);
                    if (folder.Exists)
                    {
                        // With a BeforeUrl the folder is a copy; without one it is new, and its
                        // parent's record is required, since ToString on a missing record throws.
                        if (!string.IsNullOrEmpty(properties.BeforeUrl))
                        {
                            // 20101106 For copy folder
                            string root = folder.Item.ParentList.RootFolder.Properties["AVEROOTFOLDER"].ToString();
                            // The list root folder's record is read here; a list root without one
                            // throws and stops the whole copy handling.
                            AveRootFolder rootFolder = AveFileUtilities.Deserialize(root);
                            // Order: first the CopyFolder message, then the disk name, then the
                            // LoadAll request for the new folder.
                            CopyFolderInNetShare(properties, folder.Item);
                            AddFolderDiskName(properties, folder.Item);
                            LoadCopyFolder(properties, folder);
                        }
                        else if (!string.IsNullOrEmpty(folder.ParentFolder.Properties["AVEROOTFOLDER"].ToString()))
                        {
                            // for add new folder
                            this.AddFolder(properties);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load A Folder
        /// </summary>
        /// <param name="spFolder"></param>
        private void LoadCopyFolder(SPItemEventProperties properties, SPFolder spFolder)
        {
            // Posts a LOADINFO message with the LoadAll operation for a copied folder, naming its
            // URL and the MediaPath from the folder's own record; any failure, including a folder
            // without a record, is swallowed without logging.
            try
            {
                AveFSDLWebMessage message1 = new AveFSDLWebMessage(MessageSendType.LOADINFO);
                message1.SiteId = properties.SiteId;
                message1.WebId = spFolder.ParentWeb.ID;
                message1.ListId = properties.ListId;
                message1.SPFolder = spFolder.Url;
                AveRootFolder root = AveFileUtilities.Deserialize(spFolder.Properties["AVEROOTFOLDER"].ToString());
                message1.NetSharePath = root.MediaPath;
                message1.Operation = UpdateOperation.LoadAll;
                AveFileUtilities.SendMessage(message1.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Detects a check-in from the event's before and after values. The file must be neither
        /// checked out nor long-term locked (None or ShortTerm), and vti_sourcecontrolcheckedoutby
        /// must be set before the change but absent after it. Any exception yields false.
        /// </summary>
        private bool IsCheckIn(SPItemEventProperties properties)
        {
            try
            {
                if (properties.ListItem.File.CheckOutStatus == SPFile.SPCheckOutStatus.None
                    || properties.ListItem.File.CheckOutStatus == SPFile.SPCheckOutStatus.ShortTerm)
                {
                    if (properties.BeforeProperties["vti_sourcecontrolcheckedoutby"] != null
                        && properties.AfterProperties["vti_sourcecontrolcheckedoutby"] == null)
                    {
                        return true;
                    }
                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// True only for long-term checkouts (LongTerm or LongTermOffline); a short-term lock does
        /// not count, and a missing item or file yields false through the catch.
        /// </summary>
        private bool IsInCheckOut(SPItemEventProperties properties)
        {
            try
            {
                if (properties.ListItem.File.CheckOutStatus == SPFile.SPCheckOutStatus.LongTerm
                    || properties.ListItem.File.CheckOutStatus == SPFile.SPCheckOutStatus.LongTermOffline)
                {
                    return true;
                }
            }
            catch
            { }
            return false;

        }

        /// <summary>
        /// True when the file's name is a key in its parent's DeletedFiles map, as written by
        /// DeleteStateInXml; a parent without a record, or any other failure, yields false.
        /// </summary>
        private bool IsFileFlagedDeleted(SPItemEventProperties properties)
        {
            try
            {
                string xmlString = properties.ListItem.File.ParentFolder.Properties["AVEROOTFOLDER"].ToString();
                AveRootFolder roofolder = AveFileUtilities.Deserialize(xmlString);
                if (roofolder.DeletedFiles.ContainsKey(properties.ListItem.File.Name))
                {
                    return true;
                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// A folder counts as loaded when it has an AVEROOTFOLDER property. With isRecursive, every
        /// subfolder must be loaded too, except folders named "Forms" (case ignored) at any depth,
        /// which are skipped with their contents. Example: Docs (record), A (record), B (none)
        /// gives false for Docs; if B is named "Forms", the result is true.
        /// </summary>
        private bool IsBeenLoaded(SPFolder folder, bool isRecursive)
        {
            bool result = true;
            if (!folder.Properties.ContainsKey("AVEROOTFOLDER"))
            {
                result = false;
            }
            // Subfolders are still walked when the folder itself has already failed; the result
            // stays false either way.
            if (isRecursive)
            {
                foreach (SPFolder subFolder in folder.SubFolders)
                {
                    if (subFolder.Name.Equals("Forms", StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (!IsBeenLoaded(subFolder, isRecursive))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A rename is a name change within the same directory, and both URLs are required; a move
        /// to another directory is never a rename, even with a new name. Example: "Docs/Plan.docx"
        /// to "Docs/Budget.docx" is a rename; "Docs/Plan.docx" to "Docs/A/Plan.docx" is not. Folder
        /// names are compared whole.
        /// </summary>
        private bool IsRename(SPItemEventProperties properties)
        {
            if (!string.IsNullOrEmpty(properties.AfterUrl) && !string.IsNullOrEmpty(properties.BeforeUrl))
            {
                string beforeName = Path.GetFileName(properties.BeforeUrl);
                string afterName = Path.GetFileName(properties.AfterUrl);
                string beforeDir = Path.GetDirectoryName(properties.BeforeUrl);
                string afterDir = Path.GetDirectoryName(properties.AfterUrl);
                if ((properties.ListItem.File != null))
                {
                    // For files the old name's extension is cut from the old name, and from the new
                    // name when it ends with it (case ignored), and the rest is
                    // trimmed. Example: "Report.docx" to "report .docx" gives "Report" and
                    // "report", which are equal when case is ignored, so this is not a rename.
                    string fileExt = Path.GetExtension(beforeName);
                    if (!string.IsNullOrEmpty(fileExt))
                    {
                        beforeName = beforeName.Remove(beforeName.LastIndexOf(fileExt));
                        if (afterName.EndsWith(fileExt, StringComparison.OrdinalIgnoreCase))
                        {
                            afterName = afterName.Remove(afterName.Length - fileExt.Length);
                        }
                        // 1.0.0.6 trim the name
                        beforeName = beforeName.Trim();
                        afterName = afterName.Trim();
                    }
                }
                // Both comparisons ignore case, so "Docs/a.txt" to "Docs/A.txt" is not a rename
                // here, while the link-item test in ItemUpdating, which compares URLs with case,
                // refuses it as one.
                if (beforeDir.Equals(afterDir, StringComparison.OrdinalIgnoreCase)
                    && !beforeName.Equals(afterName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// After a folder has moved, sends a MoveFolder message with the old and new storage paths.
        /// It then re-bases the record of the moved folder and of each loaded subfolder through
        /// ReconfigSPFolder. Both paths use the folder's FolderDiskName, under the old parent's
        /// MediaPath and under the new parent's. A missing parent record throws and is logged, and
        /// then nothing is sent or rewritten.
        /// </summary>
        private void MoveFolderInNetShare(SPItemEventProperties properties)
        {
            try
            {
                // get the settings;
                using (SPWeb web = properties.OpenWeb())
                {
                    AveFileShareSettings settings = AveFileUtilities.GetConnectorSettings(web.Lists[properties.ListId]);

                    // dest

                    SPFolder spFolder = web.GetFolder(web.Url + "/" + properties.AfterUrl);
                    string folderStr1 = string.Empty;
                    if (spFolder.ParentFolder.Properties["AVEROOTFOLDER"] != null)
                    {
                        folderStr1 = spFolder.ParentFolder.Properties["AVEROOTFOLDER"].ToString();
                    }
                    else
                    {
                        throw new Exception("Can't find AVEROOTFOLDER properties in the folder: " + spFolder.ParentFolder.Url);
                    }
                    AveRootFolder folder1 = AveFileUtilities.Deserialize(folderStr1);

                    // src
                    SPFolder srcFolder = web.GetFolder(web.Url + "/" + properties.BeforeUrl);
                    string folderStr2 = string.Empty;
                    if (srcFolder.ParentFolder.Properties["AVEROOTFOLDER"] != null)
                    {
                        folderStr2 = srcFolder.ParentFolder.Properties["AVEROOTFOLDER"].ToString();
                    }
                    else
                    {
                        throw new Exception("Can't find AVEROOTFOLDER properties in the folder: " + srcFolder.ParentFolder.Url);
                    }
                    AveRootFolder folder2 = AveFileUtilities.Deserialize(folderStr2);

                    // Example: folder "A" with FolderDiskName "A", moved from a parent at "S" to
                    // one at "T", sends "S" combined with "A" as source and "T" combined with "A"
                    // as target.
                    string srcUrl = AveFileUtilities.CombinePath(folder2.MediaPath, spFolder.Properties["FolderDiskName"].ToString());
                    string destUrl = AveFileUtilities.CombinePath(folder1.MediaPath, spFolder.Properties["FolderDiskName"].ToString());

                    SendMessageToFSDLServer("MoveFolder", properties, properties.ListItem, srcUrl, destUrl);

                    // The record is rewritten after the message is sent, with the new parent's
                    // MediaPath as the base.
                    ReconfigSPFolder(spFolder, folder1.MediaPath, properties);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00008", properties.AfterUrl, properties.BeforeUrl, ex.ToString());
            }
        }

        /// <summary>
        /// Moves a file's stored copy and its history folder to follow a SharePoint move or rename,
        /// then hands over to CopyRenamedFileToVersion. The disk name is read from the moved item.
        /// The connection is made from the list's settings and closed at the end. A missing stored
        /// file ends the method before the history folder is touched.
        /// </summary>
        private void MoveFileInNetShare(SPItemEventProperties properties)
        {
            BasicConnection conn = null;
            try
            {
                using (SPWeb web = properties.OpenWeb())
                {
                    SPList spList = web.Lists[properties.ListId];
                    // Get the settings
                    AveFileShareSettings settings = AveFileUtilities.GetConnectorSettings(spList);
                    if (settings.ConnectionParms.ContainsKey("IsProfile"))
                    {
                        settings.ConnectionParms["IsProfile"] = false;
                    }

                    conn = MediaInstanceCreator.GetConnInstance(settings.MediaType, settings.CustomStorageName, settings.ConnectionParms, spList);
                    if (conn.IsConnecting)
                    {
                        // dest
                        SPFile destFile = web.GetFile(web.Url + "/" + properties.AfterUrl);
                        // As in CopyFileInNetShare, srcRootFolderObj comes from the target folder
                        // and desRootFolderObj from the source folder.
                        SPFolder destFolder = destFile.ParentFolder;
                        // Get the rootfolder of destFolder
                        string srcRootFolderStr = destFolder.Properties["AVEROOTFOLDER"].ToString();
                        AveRootFolder srcRootFolderObj = AveFileUtilities.Deserialize(srcRootFolderStr);

                        // source
                        SPFile srcFile = web.GetFile(web.Url + "/" + properties.BeforeUrl);
                        SPFolder srcFolder = srcFile.ParentFolder;
                        string desRootFolderStr = srcFolder.Properties["AVEROOTFOLDER"].ToString();
                        AveRootFolder desRootFolderObj = AveFileUtilities.Deserialize(desRootFolderStr);

                        string srcDiskName = destFile.Item["38D7918E8D62_DiskName"].ToString();
                        // object
                        string objectDiskName = AveFileUtilities.CombinePath(desRootFolderObj.MediaPath, srcDiskName);
                        // History lives in ".fsdl\history\<disk name>" under the source parent's
                        // MediaPath.
                        string objectVersionDiskName = ".fsdl\\history" + @"\" + srcDiskName;
                        string objectVersionFolder = AveFileUtilities.CombinePath(desRootFolderObj.MediaPath, objectVersionDiskName);

                        // copy/move file
                        string destFilePath = string.Empty;
                        string destVersionDiskName = string.Empty;
                        string destVersionFolder = string.Empty;

                        // Same MediaPath on both sides: file and history folder take the new
                        // SharePoint name. Different: both keep the disk name. Example: renaming
                        // "a.docx" (disk name "a.docx") to "b.docx" in a folder at X moves X's
                        // "a.docx" to "b.docx" and ".fsdl\history\a.docx" to
                        // ".fsdl\history\b.docx".
                        if (srcRootFolderObj.MediaPath.Equals(desRootFolderObj.MediaPath, StringComparison.OrdinalIgnoreCase))
                        {
                            // If we are moving
                            destFilePath = AveFileUtilities.CombinePath(srcRootFolderObj.MediaPath, destFile.Name);
                            destVersionDiskName = ".fsdl\\history" + @"\" + destFile.Name;
                            destVersionFolder = AveFileUtilities.CombinePath(srcRootFolderObj.MediaPath, destVersionDiskName);
                        }
                        else
                        {
                            destFilePath = AveFileUtilities.CombinePath(srcRootFolderObj.MediaPath, srcDiskName);
                            destVersionDiskName = ".fsdl\\history" + @"\" + srcDiskName;
                            destVersionFolder = AveFileUtilities.CombinePath(srcRootFolderObj.MediaPath, destVersionDiskName);
                        }
                        BasicFileInfo objectFileInfo = MediaInstanceCreator.GetFileInfoInstance(settings.MediaType, objectDiskName, conn, settings.CustomStorageName);
                        // MoveTo overwrites an existing target. If the stored file is missing, the
                        // method returns and skips both the history move and the version copy.
                        if (objectFileInfo.Exists)
                        {
                            objectFileInfo.MoveTo(destFilePath, true);
                        }
                        else
                        {
                            // 1.0.0.6
                            return;
                        }
                        // The history folder is moved only when it exists.
                        BasicDirectoryInfo oldVersionDirInfo = MediaInstanceCreator.GetDirInfoInstance(settings.MediaType, objectVersionFolder, conn, settings.CustomStorageName);
                        if (oldVersionDirInfo.Exists)
                        {
                            oldVersionDirInfo.MoveTo(destVersionFolder);
                        }
                        // Called after every completed move; CopyRenamedFileToVersion itself acts
                        // only when source and target folder are the same.
                        CopyRenamedFileToVersion(srcFolder, destFolder, destFile, properties, settings, conn, web);
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00009", properties.AfterUrl, properties.BeforeUrl, ex.ToString());
            }
            finally
            {
                if (conn != null)
                {
                    conn.CloseConn();
                }
            }
        }

        /// <summary>
        /// After a rename inside one folder, copies the renamed stored file into its history folder
        /// under the previous version's label, and sets versionFileIsExist for
        /// SendMessageToFSDLServer. Moves between folders and lists without versioning do nothing.
        /// Exceptions are rethrown to MoveFileInNetShare, which logs them.
        /// </summary>
        private void CopyRenamedFileToVersion(SPFolder sourcefolder, SPFolder desfolder, SPFile file, SPItemEventProperties properties, AveFileShareSettings settings, BasicConnection mediaConn, SPWeb web)
        {
            try
            {
                 // Both folders are read again by UniqueId from the open web before their
                 // server-relative URLs are compared, case ignored.
                 sourcefolder=web.GetFolder(sourcefolder.UniqueId);
                 desfolder=web.GetFolder(desfolder.UniqueId);
                if (sourcefolder.ServerRelativeUrl.Equals(desfolder.ServerRelativeUrl, StringComparison.OrdinalIgnoreCase))
                {
                    SPList spList = file.Item.ParentList;
                    AveRootFolder folder2 = AveFileUtilities.Deserialize(desfolder.Properties["AVEROOTFOLDER"].ToString());
                    // versionDestPath is a directory: ".fsdl\history" under the folder's
                    // MediaPath, then the file name.
                    string versionDestFolder = AveFileUtilities.CombinePath(folder2.MediaPath, @".fsdl\history");
                    string versionDestPath = AveFileUtilities.CombinePath(versionDestFolder, file.Name);
                    BasicDirectoryInfo netDirInfo = MediaInstanceCreator.GetDirInfoInstance(settings.MediaType, versionDestPath, mediaConn, settings.CustomStorageName);

                    if (spList.EnableMinorVersions || spList.EnableVersioning)
                    {
                        string fileExt = Path.GetExtension(file.Name);
                        string versionLabel = string.Empty;
                        if (file.Item.Versions.Count > 1)
                        {
                            // Versions[1] is the version before the current one, because the
                            // collection lists the newest first. Example: "report.docx" at 2.0
                            // with an earlier 1.0 gives label "1.0", so the file is copied as
                            // "1.0.docx" into the history directory "report.docx".
                            versionLabel = file.Item.Versions[1].VersionLabel;
                            string apath = AveFileUtilities.CombinePath(folder2.MediaPath, file.Name);
                            string bpath = AveFileUtilities.CombinePath(versionDestPath, versionLabel + fileExt);
                            BasicFileInfo a = MediaInstanceCreator.GetFileInfoInstance(settings.MediaType, apath, mediaConn, settings.CustomStorageName);
                            BasicFileInfo b = MediaInstanceCreator.GetFileInfoInstance(settings.MediaType, bpath, mediaConn, settings.CustomStorageName);
                            // Recorded before the copy, so a copy made by this call still leaves
                            // the field false.
                            versionFileIsExist = b.Exists;

                            if (!netDirInfo.Exists)
                            {
                                netDirInfo.Create();
                            }
                            // Copies only when the current stored file exists, no history file
                            // with that label exists yet, FileShareFlag is not 1 (null counts as
                            // 0) and AveFileUtilities.IsOfficeFile accepts the name; the history
                            // directory is created first regardless.
                            if (a.Exists && (!versionFileIsExist) && Convert.ToInt32(file.Item["FileShareFlag"]) != 1 && AveFileUtilities.IsOfficeFile(file.Name))
                            {
                                a.CopyTo(bpath, true);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Rethrows unchanged; MoveFileInNetShare's catch logs it after the stored file has
                // already moved.
                throw;
            }
        }

        /// <summary>
        /// After a folder rename, renames the storage directory from the recorded FolderDiskName to
        /// the new name under the parent's MediaPath, then stores the new disk name. If the folder
        /// has its own record, its MediaPath, DiskName and SPName are updated and each loaded
        /// subfolder is re-based with ReconfigSPFolder. It acts only for lists whose root folder
        /// has an AVEFILESHARE property. Failures after connecting are logged as warnings, earlier
        /// ones as errors.
        /// </summary>
        private void RenameFolderAndXml(SPItemEventProperties properties)
        {
            BasicConnection conn = null;
            try
            {
                using (SPWeb web = properties.OpenWeb())
                {
                    SPFolder spFolder = web.GetFolder(properties.AfterUrl);
                    SPFolder parentFolder = spFolder.ParentFolder;
                    // Get the rootfolder of destFolder
                    AveRootFolder folder1 = AveFileUtilities.Deserialize(parentFolder.Properties["AVEROOTFOLDER"].ToString());

                    SPList spList = web.Lists[properties.ListId];
                    if (spList.RootFolder.Properties.ContainsKey("AVEFILESHARE"))
                    {
                        AveFileShareSettings settings = AveFileUtilities.GetConnectorSettings(spList);
                        if (settings.ConnectionParms.ContainsKey("IsProfile"))
                        {
                            settings.ConnectionParms["IsProfile"] = false;
                        }

                        try
                        {
                            conn = MediaInstanceCreator.GetConnInstance(settings.MediaType, settings.CustomStorageName, settings.ConnectionParms, spList);
                            if (conn.IsConnecting)
                            {
                                // Example: parent MediaPath "X", FolderDiskName "Old", new name
                                // "New": directory Old under X is moved to New under X, the
                                // record's MediaPath becomes X combined with "New", and subfolders
                                // are re-based onto that.
                                string tostr = AveFileUtilities.CombinePath(folder1.MediaPath, spFolder.Name);
                                BasicDirectoryInfo sourceFile = MediaInstanceCreator.GetDirInfoInstance(settings.MediaType, AveFileUtilities.CombinePath(folder1.MediaPath, spFolder.Properties["FolderDiskName"].ToString()), conn, settings.CustomStorageName);
                                BasicDirectoryInfo desFile = MediaInstanceCreator.GetDirInfoInstance(settings.MediaType, tostr, conn, settings.CustomStorageName);

                                // When the old directory is absent, nothing is renamed and neither
                                // the disk name nor the record changes.
                                if (sourceFile.Exists)
                                {
                                    sourceFile.MoveTo(tostr);
                                    sourceFile.Refresh();
                                    AveFileUtilities.UpdateFolderDiskNamePro(spFolder, spFolder.Name);
                                    if (spFolder.Properties.ContainsKey("AVEROOTFOLDER"))
                                    {
                                        Mutex innerMutex = null;
                                        bool createNew = false;
                                        try
                                        {
                                            // Get the process mutex
                                            try
                                            {
                                                innerMutex = new Mutex(true, spFolder.UniqueId.ToString(), out createNew);
                                                if (!createNew)
                                                {
                                                    // wait                   
                                                    createNew = innerMutex.WaitOne(15000, false);
                                                }
                                            }
                                            catch { }
                                            // Read again under the folder's mutex before
                                            // deserializing, as in the other record writers.
                                            spFolder = web.GetFolder(spFolder.UniqueId);
                                            AveRootFolder folder2 = AveFileUtilities.Deserialize(spFolder.Properties["AVEROOTFOLDER"].ToString());
                                            folder2.MediaPath = AveFileUtilities.CombinePath(folder1.MediaPath, spFolder.Name);
                                            folder2.DiskName = spFolder.Name;
                                            folder2.SPName = spFolder.Name;
                                            AveFileUtilities.UpdateFolderProperties(spFolder, folder2, properties);

                                            // Add mutex to check if all of the folder is been created
                                            try
                                            {
                                                // Released before the subfolders are walked; setting
                                                // innerMutex to null keeps the finally from
                                                // releasing it twice.
                                                if (innerMutex != null)
                                                {
                                                    if (createNew)
                                                    {
                                                        innerMutex.ReleaseMutex();
                                                    }
                                                    innerMutex.Close();
                                                    innerMutex = null;
                                                }
                                            }
                                            catch { }

                                            // Each subfolder gets the new MediaPath as its base
                                            // and keeps its own DiskName; ReconfigSPFolder
                                            // descends further.
                                            foreach (SPFolder fo in spFolder.SubFolders)
                                            {
                                                // The root should be respected and bypass the rename
                                                ReconfigSPFolder(fo, folder2.MediaPath, properties);
                                            }
                                        }
                                        finally
                                        {
                                            if (innerMutex != null)
                                            {
                                                try
                                                {
                                                    if (createNew)
                                                    {
                                                        innerMutex.ReleaseMutex();
                                                    }
                                                    innerMutex.Close();
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Warn, "AveFSDLItemEventHandler00012", properties.AfterUrl, properties.BeforeUrl, ex.ToString());
                        }
                        finally
                        {
                            if (conn != null)
                            {
                                conn.CloseConn();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00012", properties.AfterUrl, properties.BeforeUrl, ex.ToString());
            }
        }

        /// <summary>
        /// 20101125 Reconfig the folder property
        /// </summary>
        /// <param name="spfolder"></param>
        private void ReconfigSPFolder(SPFolder spfolder, string newDiskPath, SPItemEventProperties properties)
        {
            // Add mutex here to ensure the write operations can't be conflict
            Mutex innerMutex = null;
            // Re-bases a folder's record on a new parent path: MediaPath becomes newDiskPath
            // combined with the folder's own DiskName, and each subfolder is handled the same way
            // using this folder's new MediaPath. Folders without a record are skipped together
            // with everything below them. Example: newDiskPath "T" and DiskName "A" give T plus A,
            // and a child with DiskName "B" then gets T plus A plus B.
            bool createNew = false;
            try
            {
                if (spfolder.Properties.ContainsKey("AVEROOTFOLDER"))
                {
                    // Get the process mutex
                    try
                    {
                        innerMutex = new Mutex(true, spfolder.UniqueId.ToString(), out createNew);
                        if (!createNew)
                        {
                            // wait                   
                            createNew = innerMutex.WaitOne(15000, false);
                        }
                    }
                    catch { }
                    // Read again under the folder's mutex; the web is needed only for this lookup.
                    using (SPWeb web = properties.OpenWeb())
                    {
                        spfolder = web.GetFolder(spfolder.UniqueId);
                    }
                    AveRootFolder folder = AveFileUtilities.Deserialize(spfolder.Properties["AVEROOTFOLDER"].ToString());
                    folder.MediaPath = AveFileUtilities.CombinePath(newDiskPath, folder.DiskName);
                    AveFileUtilities.UpdateFolderProperties(spfolder, folder, properties);

                    // Add mutex to check if all of the folder is been created
                    try
                    {
                        if (innerMutex != null)
                        {
                            if (createNew)
                            {
                                innerMutex.ReleaseMutex();
                            }
                            innerMutex.Close();
                            innerMutex = null;
                        }
                    }
                    catch { }
                    // A folder with no list item, such as a list root folder, skips subfolders
                    // named "Forms" (case ignored); folders that have an item recurse into every
                    // subfolder.
                    if (spfolder.Item != null)
                    {
                        foreach (SPFolder fo in spfolder.SubFolders)
                        {
                            ReconfigSPFolder(fo, folder.MediaPath, properties);
                        }
                    }
                    else
                    {
                        foreach (SPFolder fo in spfolder.SubFolders)
                        {
                            if (!fo.Name.Equals("Forms", StringComparison.OrdinalIgnoreCase))
                            {
                                ReconfigSPFolder(fo, folder.MediaPath, properties);
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00013", spfolder.ServerRelativeUrl, newDiskPath, ex.ToString());
            }
            finally
            {
                if (innerMutex != null)
                {
                    try
                    {
                        if (createNew)
                        {
                            innerMutex.ReleaseMutex();
                        }
                        innerMutex.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 20101122 Update the folder xml do not record the deleted files.
        /// </summary>
        /// <param name="properties"></param>
        private void UpdateXmlCancalDeleted(SPItemEventProperties properties)
        {
            // Removes the file's name from its parent's DeletedFiles, undoing a mark left by
            // DeleteStateInXml when a file of that name is added again. The record is written back
            // even when no entry was present. It takes the parent's mutex and reads the folder
            // again like the other writers.
            Mutex innerMutex = null;
            bool createNew = false;
            try
            {

                // A parent without a record throws at ToString below; that is logged and nothing
                // is written.
                SPFolder root = properties.ListItem.File.ParentFolder;
                try
                {
                    innerMutex = new Mutex(true, root.UniqueId.ToString(), out createNew);
                    if (!createNew)
                    {
                        // wait                   
                        createNew = innerMutex.WaitOne(15000, false);
                    }
                }
                catch { }

                using (SPWeb web = properties.OpenWeb())
                {
                    root = web.GetFolder(root.UniqueId);
                }
                string content = root.Properties["AVEROOTFOLDER"].ToString();
                AveRootFolder rootFolder = AveFileUtilities.Deserialize(content);
                if (rootFolder.DeletedFiles.ContainsKey(properties.ListItem.File.Name))
                {
                    rootFolder.DeletedFiles.Remove(properties.ListItem.File.Name);
                }
                AveFileUtilities.UpdateFolderProperties(root, rootFolder, properties);
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00249", properties.ListId, properties.AfterUrl, properties.BeforeUrl, ex.ToString());
            }
            // Released after the try/catch instead of in a finally; because the catch takes every
            // exception, this runs after success and failure alike.
            if (innerMutex != null)
            {
                try
                {
                    if (createNew)
                    {
                        innerMutex.ReleaseMutex();
                    }
                    innerMutex.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds an AveFSDLWebMessage of the named type (Added, Updated, CopyFolder or MoveFolder)
        /// for the item and posts it with AveFileUtilities.SendMessage. It sends only when the
        /// file's parent folder, after the "MPS" substitution, has an AVEROOTFOLDER record, whose
        /// MediaPath becomes NetSharePath. orgName, the disk name found at BeforeUrl, feeds Added
        /// and folder messages. Failures are logged and nothing is sent.
        /// </summary>
        private void SendMessageToFSDLServer(String type, SPItemEventProperties properties, SPListItem propertiesItem, object o1, object o2)
        {
            try
            {
                string content = String.Empty;
                using (SPWeb web = properties.OpenWeb())
                {

                    //This for load after Version History end
                    SPListItem theitem = propertiesItem;
                    // The item's own file is used when it exists; otherwise the file at AfterUrl.
                    SPFile theFile = null;
                    if (theitem.File != null && theitem.File.Exists)
                    {
                        theFile = theitem.File;
                    }
                    else
                        theFile = web.GetFile(properties.AfterUrl);
                    SPFolder parentFolder = theFile.ParentFolder;
                    // In an "MPS" web a parent that is a list root is replaced by its subfolder
                    // named "1" when one exists, so the record and storage path come from there.
                    if (web.WebTemplate.Equals("MPS", StringComparison.OrdinalIgnoreCase) && ! parentFolder.Url.Contains("/"))
                    {
                        foreach (SPFolder tempSubFolder in parentFolder.SubFolders)
                        {
                            if (tempSubFolder.Name == "1")
                            {
                                parentFolder = tempSubFolder;
                                break;
                            }
                        }
                    }
                    AveFSDLWebMessage message = null;
                    switch (type)
                    {
                        case "Added":
                            message = new AveFSDLWebMessage(MessageSendType.Added);
                            break;
                        case "Updated":
                            message = new AveFSDLWebMessage(MessageSendType.Updated);
                            break;
                        case "CopyFolder":
                            message = new AveFSDLWebMessage(MessageSendType.CopyFolder);
                            break;
                        case "MoveFolder":
                            message = new AveFSDLWebMessage(MessageSendType.MoveFolder);
                            break;
                        // An unknown type string returns before anything is built or sent.
                        default:
                            return;
                    }

                    message.ListId = properties.ListId;
                    message.SiteId = properties.SiteId;
                    message.WebId = web.ID;
                    string netLootStr = string.Empty;
                    string orgName = string.Empty;
                    // orgName is filled only when a file exists at BeforeUrl and its parent has a
                    // record; it stays empty otherwise, and any error in this block is swallowed.
                    if (!string.IsNullOrEmpty(properties.BeforeUrl))
                    {
                        SPFile orgFile = web.GetFile(properties.BeforeUrl);
                        if (orgFile.Exists)
                        {
                            try
                            {
                                SPFolder parentFolder1 = orgFile.ParentFolder;
                                if (web.WebTemplate.Equals("MPS", StringComparison.OrdinalIgnoreCase) && !parentFolder1.Url.Contains("/"))
                                {
                                    foreach (SPFolder tempSubFolder in parentFolder1.SubFolders)
                                    {
                                        if (tempSubFolder.Name == "1")
                                        {
                                            parentFolder1 = tempSubFolder;
                                            break;
                                        }
                                    }
                                }
                                // For folder items the disk name comes from the FolderDiskName
                                // property of the file object at BeforeUrl; for other items from
                                // its "38D7918E8D62_DiskName" field.
                                if (parentFolder1.Properties.ContainsKey("AVEROOTFOLDER"))
                                {
                                    netLootStr = parentFolder1.Properties["AVEROOTFOLDER"].ToString();
                                    AveRootFolder netFolder = AveFileUtilities.Deserialize(netLootStr);

                                    // Only a folder has the properties: FolderDiskName
                                    // --Real File is also has the property: FolderDiskName
                                    if (orgFile.Item.Folder != null)
                                    {
                                        if (orgFile.Properties["FolderDiskName"] != null)
                                        {
                                            orgName = orgFile.Properties["FolderDiskName"].ToString();
                                        }
                                    }
                                    else if (orgFile.Item["38D7918E8D62_DiskName"] != null)
                                    {
                                        orgName = orgFile.Item["38D7918E8D62_DiskName"].ToString();
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    if (parentFolder.Properties.ContainsKey("AVEROOTFOLDER"))
                    {
                        // SPFolder is the file's actual parent URL, while NetSharePath comes from
                        // the possibly substituted "1" subfolder's record.
                        message.SPFolder = theFile.ParentFolder.Url;
                        netLootStr = parentFolder.Properties["AVEROOTFOLDER"].ToString();
                        AveRootFolder folder1 = AveFileUtilities.Deserialize(netLootStr);
                        message.NetSharePath = folder1.MediaPath;
                        AVEFSDLItem node = new AVEFSDLItem();

                        if (message.Type == MessageSendType.Added)
                        {
                            node.Id = theitem.UniqueId;
                            // Added sends id, level, names, size and current version, and sets the
                            // old version equal to the current one.
                            node.Level = (int)theFile.Level;

                            // 20101012. for move a file ?:
                            // 20101012. Action is AfterUrl.                      
                            if (properties.AfterUrl.Equals(properties.BeforeUrl, StringComparison.OrdinalIgnoreCase))
                            {
                                // ADD
                                node.DiskName = orgName;
                            }
                            else
                            {
                                // MOVE
                                // copying
                                string srcParent = properties.BeforeUrl.Substring(0, properties.BeforeUrl.LastIndexOf("/"));
                                // Disk name for Added: equal URLs give orgName; different URLs
                                // with the same parent give the new file name; different parents
                                // give orgName. Example: "Docs/a.txt" to "Docs/b.txt" gives
                                // "b.txt", while "Docs/a.txt" to "Docs/A/a.txt" gives the recorded
                                // disk name of the file at "Docs/a.txt".
                                string desParent = properties.AfterUrl.Substring(0, properties.AfterUrl.LastIndexOf("/"));
                                if (srcParent.Equals(desParent, StringComparison.OrdinalIgnoreCase))
                                {
                                    node.DiskName = theFile.Name;
                                }
                                else
                                {
                                    // moving
                                    node.DiskName = orgName;
                                }

                            }
                            // An empty result, for instance when no file existed at BeforeUrl,
                            // falls back to the SharePoint file name.
                            if (string.IsNullOrEmpty(node.DiskName))
                            {
                                node.DiskName = theFile.Name;
                            }
                            node.SPName = theFile.Name;
                            node.UIVersion = theFile.UIVersion;
                            node.UIVersionLabel = theFile.UIVersionLabel;
                            node.OldUIVersionLabel = theFile.UIVersionLabel;
                            node.OldUIVersion = theFile.UIVersion;
                            node.Size = theFile.Length;

                            message.Items.Add(node);
                        }
                        else if (message.Type == MessageSendType.CopyFolder)
                        {
                            // Folder copy and move messages carry the storage paths passed in o1
                            // and o2 as BeforeUrl and AfterUrl; the casts require strings or null.
                            node.Id = theitem.UniqueId;
                            node.DiskName = orgName;
                            node.SPName = theFile.Name;
                            node.BeforeUrl = (string)o1;
                            node.AfterUrl = (string)o2;
                            message.Items.Add(node);
                        }
                        else if (message.Type == MessageSendType.MoveFolder)
                        {
                            node.Id = theitem.UniqueId;
                            node.DiskName = orgName;
                            node.SPName = theFile.Name;
                            node.BeforeUrl = (string)o1;
                            node.AfterUrl = (string)o2;
                            message.Items.Add(node);
                        }
                        else if (message.Type == MessageSendType.Updated)
                        {
                            node.Id = theitem.UniqueId;
                            node.Level = (int)theFile.Level;
                            // Old version, first match wins. If this is not a check-in and
                            // vti_doclibmodstat is present, the current version is used. If it is
                            // not a check-in and a previous vti_sourcecontrolversion exists, the
                            // after value without its first character is used. Otherwise, with
                            // versioning on, several versions and no history file found by
                            // CopyRenamedFileToVersion, Versions[1] is used. With none of these
                            // the old version stays unset.
                            node.SPName = theFile.Name;

                            // Fix bug 17447
                            if (!IsCheckIn(properties) && properties.AfterProperties["vti_doclibmodstat"] != null)
                            {
                                node.OldUIVersionLabel = theFile.UIVersionLabel;
                                node.OldUIVersion = theFile.UIVersion;
                            }
                            else if (!IsCheckIn(properties) && properties.BeforeProperties["vti_sourcecontrolversion"] != null)
                            {
                                // this will happen when restore
                                // fix Bug 18331, 
                                // [Description	After restoring to the previous version, Version History still view it as the latest ]
                                string temp = properties.AfterProperties["vti_sourcecontrolversion"].ToString();
                                // Example: an after value "V3.0" becomes "3.0", which
                                // GetVersionFromLabel turns into the version number.
                                temp = temp.Substring(1);
                                node.OldUIVersion = AveFileUtilities.GetVersionFromLabel(temp);
                                node.OldUIVersionLabel = temp;
                            }
                            // fix Bug 19068
                            //[Description	The version history is wrong when select Delete only current version and you will find the 1.2 information in the document Properties but it hasn't 2.0 in the Version History. ]
                            // 1.0.0.6
                            else if (!properties.Versionless && properties.ListItem.Web.Lists[properties.ListId].EnableVersioning
                                    && theitem.Versions.Count > 1 && !versionFileIsExist)
                            {
                                // We have a new version
                                node.OldUIVersionLabel = theitem.Versions[1].VersionLabel;
                                node.OldUIVersion = AveFileUtilities.GetVersionFromLabel(node.OldUIVersionLabel);
                            }

                            node.Size = theFile.Length;
                            node.UIVersion = theFile.UIVersion;
                            node.UIVersionLabel = theFile.UIVersionLabel;

                            // 1.0.0.9
                            // Fix bug for rename here
                            node.DiskName = theFile.Item["38D7918E8D62_DiskName"].ToString();
                            // Operation, first match wins: rename; no previous
                            // vti_sourcecontrolversion, handled as a restore from the after value;
                            // long-term checkout; check-in; otherwise a properties change.
                            if (IsRename(properties))
                            {
                                node.SPName = Path.GetFileName(properties.AfterUrl);
                                // For a rename the old disk name travels in OldDiskName and
                                // DiskName is cleared, while SPName holds the new file name from
                                // AfterUrl.
                                node.OldDiskName = properties.ListItem["38D7918E8D62_DiskName"].ToString();
                                node.DiskName = string.Empty;
                                message.Operation = UpdateOperation.Rename;
                            }
                            else if (properties.BeforeProperties["vti_sourcecontrolversion"] == null)
                            {
                                node.IsRestored = true;
                                message.Operation = UpdateOperation.Restore;
                                // As above, the first character of the after value is dropped; if
                                // there is no after value, ToString throws and the message is not
                                // sent.
                                string temp = properties.AfterProperties["vti_sourcecontrolversion"].ToString();
                                temp = temp.Substring(1);
                                node.RestoreFrom = temp;
                            }
                            else if (IsInCheckOut(properties))// checkout
                            {
                                message.Operation = UpdateOperation.CheckOut;
                            }
                            else if (IsCheckIn(properties))
                            {
                                message.Operation = UpdateOperation.CheckIn;
                            }
                            else
                            {
                                message.Operation = UpdateOperation.Properties;
                            }
                            message.Items.Add(node);
                        }
                        // Reached only inside the record test above; a parent without a record
                        // ends the method with nothing sent.
                        content = message.ToString();
                        AveFileUtilities.SendMessage(content);

                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFSDLItemEventHandler00020", ex.ToString());
            }
        }

        /// <summary>
        /// Reads the item's RatingInfo XML into a table of user to rate text, one entry per element
        /// named "Rating" with User and Rate attributes. A missing field returns an empty table. A
        /// duplicate User, a missing attribute or malformed XML ends the reading and returns the
        /// entries gathered so far.
        /// </summary>
        private Hashtable GetRatingInfo(SPListItem item)
        {
            Hashtable rateTable = new Hashtable();
            try
            {
                if (item["RatingInfo"] == null)
                {
                    return rateTable;
                }
                String ratingInfo = item["RatingInfo"].ToString();
                XmlDocument doc = new XmlDocument();
                // With XmlResolver set to null, LoadXml resolves no external resources such as
                // DTDs or external entities.
                doc.XmlResolver = null;
                doc.LoadXml(ratingInfo);
                XmlNodeList list = doc.GetElementsByTagName("Rating");
                foreach (XmlNode rate in list)
                {
                    rateTable.Add(rate.Attributes["User"].Value, rate.Attributes["Rate"].Value);
                }
                return rateTable;
            }
            catch
            {
                return rateTable;
            }
        }

        #endregion
    }

}
