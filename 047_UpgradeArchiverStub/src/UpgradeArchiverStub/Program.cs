/*
 * Shared static state: one SqlConnection and SqlCommand, an untyped ArrayList, a JobReport, total
 * and failed item counts, and a farm name.
 */
using System.Collections;
using System.Data.SqlClient;

namespace UpgradeArchiverStub
{
	internal class Program
	{
		private static SqlConnection mCnn;

		private static SqlCommand mCmd;

		private static ArrayList sendToMediaList;

		private static JobReport mJobReport;

		private static int totalItem;

		private static int failItem;

		private static string farmName;
	}
}
