/*
 * Declares the state a backup wrapper control keeps behind IWrapperControl: a file sender and a
 * backup stream, both held per instance.
 */
using Ralmeno.Common;
using Ralmeno.DataTransfer2010;
using Ralmeno.Wrapper.Common;
using NorreZo.SP2010.CMDMRP.CommonConfigData;
using NorreZo.SP2010.CMDMRP.ContentManagerCommonUtility;
using System.Xml.Serialization;
using NorreZo.SP2010.Wrapper.Common;
using NorreZo.SP2010.Wrapper.Backup;
using NorreZo.SP2010.CMDMRP.Discover;
using NorreZo.SP2010.CMDMRP.Common;
using NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface;

namespace NorreZo.SP2010.CMDMRP.WrapperControl
{
    public class BaseBackupCtrl : IWrapperControl
    {
        #region Members
        /// <summary>
        /// Static, so one log object is shared by every BaseBackupCtrl instance on every thread.
        /// </summary>
        protected static EvtaBex mLog;
        private IFileSender mBackupSender;
        /// <summary>
        /// A separate field from the thread-static NorreZoSPBaseObjBackupCtrl.mBackupStream; the
        /// two are not linked.
        /// </summary>
        private IAveBackupStream mBackupStream;
        #endregion
    }
}
