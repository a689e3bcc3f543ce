/*
 * Tracks running MappingManager objects in one public static list shared by every instance.
 */
using Ralmeno.Common;
using System.Collections.Generic;

namespace Ralmeno.Replicator2010
{
	public class ScheduleManager
	{
		private static EvtaBex mLog;

		public static List<MappingManager> mWorkingMapping;

		public string mContentSetting;
	}
}
