/*
 * Maps one list to its MOSS name, template id and column-name table.
 */
using System.Collections;

namespace Ralmeno.AgentSP2007
{
	public struct MappingList
	{
		public string mossName;
		public string templateId;
        public Hashtable columnNameMapHt;
	}
}
