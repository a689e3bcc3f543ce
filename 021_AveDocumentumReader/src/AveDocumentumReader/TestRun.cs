/*
 * Static test-run flag, item counters and a size total.
 */
namespace AveDocumentumReader
{
   class TestRun
    {
       public static bool isTest;
       private static int siteNumber=0, listNumber=0, itemNumber=0; //for test run
       public static long size = 0;       
    }
}
