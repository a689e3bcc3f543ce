/*
 * Declares a sealed restore control that keeps a reference to another restore control in
 * mParentObj. It inherits the thread-static restore context of NorreZoSPBaseObjRestoreCtrl.
 */
using Ralmeno.DataTransfer2010;
using Ralmeno.Wrapper.Common;
using NorreZo.SP2010.Wrapper.Common;
using NorreZo.SP2010.CMDMRP.ContentManagerCommonUtility;
using NorreZo.SP2010.CMDMRP.CommonConfigData;
using NorreZo.SP2010.CMDMRP.Common;
using System.Security.Principal;
using System.Xml.XPath;
using NorreZo.SP2010.CMDMRP.RestoreMapping;

namespace NorreZo.SP2010.CMDMRP.WrapperControl
{
    public sealed class NorreZoPostActionCtrl : NorreZoSPBaseObjRestoreCtrl
    {
        #region Properties
        private NorreZoSPBaseObjRestoreCtrl mParentObj;
        #endregion
    }
}
