/*
 * Target MOSS list names, a template id and a column-name mapping table.
 */
using Ralmeno.Common;
using System.Collections;

namespace Ralmeno.AgentSP2007
{
    public struct eRoomMetadata
    {
        public string[] MOSSListNames;
        public string MOSSTemplateId;
        public Hashtable columnNameMapHt;
    }
}
