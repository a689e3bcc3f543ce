/*
 * Holds the state for one profile import run: an int source selector, an account name and
 * password, four option flags, two profile managers and a log shared by all instances.
 */
using Microsoft.Office.Server.UserProfiles;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
	#region Class

	internal class ADUserToSPImport
	{
		#region Fields
		private int mImportFrom;
		private bool mIsDefaultAccount;
		private string mAccountName;
		private string mPassword;
		private bool mExcludeDeadAccount;
		private bool mIsFull;
		private bool mIsTest;
		private ManageUserProfile mManageUserProfile;
		private UserProfileConfigManager mUserProfileAndProperties;
		private static EvtaBex mLog;
		#endregion

	}
	#endregion
}
