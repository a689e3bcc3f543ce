/*
 * Keeps a StorageSizes per string key in one static dictionary shared by every instance.
 */
using System.Collections.Generic;

using Ralmeno.Common;

namespace Ralmeno.Sms
{
	#region Class

	#region StsAdmin class
	internal class StorageSizesCache
	{
		#region Field
		private static EvtaBex mLog;

		private static Dictionary<string, StorageSizes> mContenDBStorageSizeCache = new Dictionary<string, StorageSizes>();
		#endregion

		#region Properties
		/// <summary>
		/// Returns the shared dictionary itself, so a change made through any subclass reaches all
		/// instances.
		/// </summary>
		protected Dictionary<string, StorageSizes> ContenDBStorageSizeCache
		{
			get
			{
				return mContenDBStorageSizeCache;
			}
		}
		#endregion
	}
	#endregion
	#endregion
}
