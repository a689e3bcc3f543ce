namespace Ralmeno.Replicator2010
{
	public static class CRC32
	{
		private static uint[] crcTable;
	}
}
