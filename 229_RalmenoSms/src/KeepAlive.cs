/*
 * Reports constant progress of 100 and fixed item text through IProgress, so its readings never
 * change.
 */
using System;

namespace Ralmeno.Sms
{
	#region Class

	public class KeepAlive : IProgress
	{
		#region Fields

		#endregion

		#region Properties

		public float GetProgress
		{
			get
			{
				return 100;
			}
		}

		public string GetCurrentItem
		{
			get
			{
				return "Keeping alive.";
			}
		}
		#endregion

	}
	#endregion
}
