/*
 * Process-wide static state: a test flag, three private ints and a long size.
 */
namespace DocAveLiveLinkReader
{
    class TestRun
    {
        public static bool isTest;
        private static int siteNumber;
        private static int listNumber;
        private static int itemNumber;
        public static long size;
    }
}
