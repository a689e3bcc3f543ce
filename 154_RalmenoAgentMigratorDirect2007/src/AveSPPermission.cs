/*
 * Internal class with static permission state; mMigrationWithDefUser is the only public field and
 * starts false.
 */
using System;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentMigratorDirect2007
{
	internal class AveSPPermission
	{

		public static bool mMigrationWithDefUser = false;
		
		static string mNameField;
		static string mDisplayField;
		static Guid mUserListId;
	}
}
