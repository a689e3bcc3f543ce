/*
 * Maps license GUIDs to text, filling one shared static dictionary on first read.
 */
using System;
using System.Collections.Generic;

using Ralmeno.CommonReport;
using NorreZo.SP2010.CentralAdmin.Utility;
using CommonUtility;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
	#region Class

	#region StsAdmin class
	public partial class SharePointLicence
	{
		#region 参数和字段

		private int m_Language;

		private static Dictionary<Guid, string> m_LicenseStringMap = new Dictionary<Guid, string>(new GuidEqualityComparer());

		#endregion


		#region 私有属性

		private static Dictionary<Guid, string> LicenseStringMap
		{
			get
			{
				// The lock lets one thread fill the empty map while others wait. new Guid throws
				// FormatException on malformed text, and Add throws on a duplicate key.
				lock (m_LicenseStringMap)
				{
					if (m_LicenseStringMap.Count == 0)
					{
						for (int i = 0; i < SupportedLicenses.Length; i++)
						{
							m_LicenseStringMap.Add(new Guid(SupportedLicenses[i, 0]), SupportedLicenses[i, 1]);
						}
					}
				}
				return m_LicenseStringMap;
			}
		}

		#endregion
	}
	#endregion
	#endregion
}
