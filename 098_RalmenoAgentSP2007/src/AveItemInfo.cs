using System;
using AveSP2007FarmWrapper;
using Ralmeno.Common;
using BackupASP.Cryption;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
	/// <summary>
	/// A struct, so assigning it or passing it by value copies every field. A change made to a copy
	/// never reaches the original.
	/// </summary>
	internal struct AveItemInfo
	{
		/// <summary>
		/// stub info
		/// </summary>
		/// <remarks>
		/// IDENTITY
		/// 0\t+URL\t+Name\t+Type(1\t+Version)
		/// </remarks>
		public string mStubInfo;

		/// <summary>
		/// UI version
		/// </summary>
		public int mUIVersion;

		/// <summary>
		/// level
		/// </summary>
		public byte mLevel;

		/// <summary>
		/// current version
		/// </summary>
		public bool mIsCurrentVersion;

		/// <summary>
		/// object name
		/// </summary>
		public string mName;

		/// <summary>
		/// document flag(0xbyte id file(is folder) level)
		/// </summary>
		public int mDocFlag;
	}
}
