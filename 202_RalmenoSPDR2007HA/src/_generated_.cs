/*
 * Declares an internal class made only of fields: a static log, a public XML request and private
 * configuration, agent, database list, role, method and file state.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralmeno.SPDR2007HA
{
    using Ralmeno.Common;
    using Ralmeno.SPDR2007HAMessage;
    using Ralmeno.SPDRHA.SPDR2010HAMessage;
    using System.Collections.Generic;
    using System.Xml;

    internal class GetHAServerInfo
    {
        private static EvtaBex mLog;
        public XmlDocument mRequest;
        private Ralmeno.SPDR2007HAMessage.StandByConfig mStandByConfig;
        private SPSAgentInfo mControlAgentInfo;
        /// <summary>
        /// No initializer, so this list stays null until it is assigned.
        /// </summary>
        private List<SyncDB> mDBList;
        private int mRole;
        private int mMethod;
        private string mFile;
    }
}
