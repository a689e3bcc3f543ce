using System.Collections.Generic;
using Ralmeno.DataTransfer2010;
using Ralmeno.Wrapper.Common;
using NorreZo.SP2010.CMDMRP.CommonConfigData;
using Ralmeno.Common;
using NorreZo.SP2010.CMDMRP.ContentManagerCommonUtility;
using NorreZo.SP2010.CMDMRP.Common;
using NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface;
using System.Xml.Serialization;
using NorreZo.SP2010.Wrapper.Common;
using NorreZo.SP2010.CMDMRP.RestoreMapping;

namespace NorreZo.SP2010.CMDMRP.WrapperControl
{
    public class BaseRestoreCtrl : IWrapperControl
    {
        #region Properties
        /// <summary>
        /// An instance field, not thread-static, so each BaseRestoreCtrl has its own cache.
        /// </summary>
        protected Dictionary<string, NorreZoSPBaseObjRestoreCtrl> mPostActionObjCache = new Dictionary<string, NorreZoSPBaseObjRestoreCtrl>();
        protected static EvtaBex mLog;
        /// <summary>
        /// Here we will record all restored item type
        /// </summary>
        private Dictionary<char, NorreZoSPBaseObjRestoreCtrl> mRestoreCtrlList = new Dictionary<char, NorreZoSPBaseObjRestoreCtrl>();
        /// <summary>
        /// Contain the data stream read by restore backup
        /// </summary>
        private IFileReceiver mRestoreReceiver;
        /// <summary>
        /// A separate field from the thread-static NorreZoSPBaseObjRestoreCtrl.mRestoreStream;
        /// setting one does not set the other.
        /// </summary>
        private IAveRestoreStream mRestoreStream;
        #endregion
    }
}
