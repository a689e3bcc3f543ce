/*
 * Declares two callback signatures for backing up a web's content types and fields, each taking
 * the backup stream, the web, the collection, its discover wrapper and the discover manager.
 */
using System;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;

using NorreZo.SP2010.CMDMRP.Discover;
using NorreZo.SP2010.CMDMRP.Discover.Wrapper;
using CMDMRP = NorreZo.SP2010.CMDMRP.Common;

using Ralmeno.Wrapper.Backup;

using AveCommonUtility;

using Ralmeno.Wrapper.Common;

namespace NorreZo.SP2010.CMDMRP.WrapperControl.ContentManager.BackupCtrlObj
{
    #region Content Type Backup
    /// <summary>
    /// A value a handler assigns to the ref isHandle is visible to the invoker after the call.
    /// </summary>
    public delegate void WebCTdBackupCtrlEvent(IAveBackupStream send, AveSPWeb spWeb, AveSPWebContentTypeCollection CTCollection, Discover.Wrapper.Web discoverWeb, DesignManagerDiscover discoverManager, ref bool isHandle);
    #endregion
    #region Field Backup
    /// <summary>
    /// Same layout as the content type delegate, differing only in its collection.
    /// </summary>
    public delegate void WebFieldBackupCtrlEvent(IAveBackupStream send, AveSPWeb spWeb, AveSPWebFieldCollection fieldCollection, Discover.Wrapper.Web discoverWeb, DesignManagerDiscover discoverManager, ref bool isHandle);
    #endregion
}
