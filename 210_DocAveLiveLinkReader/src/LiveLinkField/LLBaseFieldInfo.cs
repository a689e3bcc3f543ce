/*
 * Base state for field info classes: one static EvtaBex shared by every subclass, plus a
 * LAPI_USERS and a fields XmlElement held per instance.
 */
using Ralmeno.Common;
using System.Xml;
using com.opentext.api;
using DocAveLiveLinkReader;

namespace DocAveLiveLinkReader.LiveLinkField
{
    public partial class LLBaseFieldInfo : ILLFieldInfoGetter
    {
        #region Properties
        protected static EvtaBex mLog;
        protected LAPI_USERS mUsers;

        private XmlElement mFieldsElement;
        #endregion
    }
}
