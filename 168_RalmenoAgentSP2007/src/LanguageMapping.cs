/*
 * Static language state: a write-only language ID, a mapping Hashtable and a shared log.
 */
using System.Collections;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
	public static class LanguageMapping
	{
		private static uint mLanguageID;
		private static Hashtable mMappingStore;
		public static EvtaBex mLog;

		public static uint LanguageID
		{
			set { mLanguageID = value; }
		}

		public static string jobID
		{
			set { }
		}
	}
}
