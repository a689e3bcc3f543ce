/*
 * Plain data record pairing a Guid with level, version, sizes and names.
 */
using System;

namespace UpgradeArchiverStub
{
	internal class DocAndVersionInfo
	{
		public Guid id;

		public byte level;

		public int version;

		public long size;

		public string stubInfo;

		public string tableName;

		public int oldSize;
	}
}
