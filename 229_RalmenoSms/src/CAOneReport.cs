/*
 * Holds the state of one report job: its JobReport, the XML report element, collected errors, a
 * string map and a percent value.
 */
using System.Collections.Generic;

using System.Xml;

using Ralmeno.CommonReport;
using NorreZo.SP2010.CentralAdmin.Utility;
using CommonUtility;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
	#region Class

	#region StsAdmin class
	internal class CAOneReport 
	{
		#region Fields
		private JobReport mJobReport;
		private static EvtaBex mLog;
		private XmlElement mReportElement;
		private System.Collections.Generic.List<string> mErrors;
		private Dictionary<string, string> mExist;
		private float mPercent = 0;
		/// <summary>
		/// Static, so GetCurrentItem returns the item last written by any instance. It starts as an
		/// empty string, not null.
		/// </summary>
		private static string mCurrentItem = "";
		private static object mLockObj = new object();
		#endregion

		#region Properties
		public static string GetCurrentItem
		{
			get
			{
				return CAOneReport.mCurrentItem;
			}
		}
		#endregion
	}
	#endregion
	#endregion
}
