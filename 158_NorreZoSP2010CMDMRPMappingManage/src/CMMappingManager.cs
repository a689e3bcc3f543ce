/*
 * Gives the mapping manager a logger that is created on first use under a fixed name and then
 * reused.
 */
using Ralmeno.Common;
using NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface;

namespace NorreZo.SP2010.CMDMRP.MappingManager
{
    public class CMMappingManager : IMappingManager
    {
        /// <summary>
        /// Static, so every instance shares the one logger.
        /// </summary>
        private static EvtaBex mLog;

        public EvtaBex MLog
        {
            get
            {
                if (mLog == null)
                {
                    mLog = EvtaBex.GetLogger("NorreZoMappingManager");
                }
                return mLog;
            }
        }
    }
}
