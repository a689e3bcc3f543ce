/*
 * Holds a public integer counter alongside a private StreamWriter field.
 */
using System.IO;

namespace UpgradeArchiverStub
{
	internal class JobReport
	{
		public int count;

		private StreamWriter mWriter;
	}
}
