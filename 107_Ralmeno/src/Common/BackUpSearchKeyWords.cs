/*
 * Declares BackUpSearchKeyWords, holding only one static EvtaBex field, mLog.
 */
namespace Ralmeno.Common
{
    public  class BackUpSearchKeyWords
    {
        private static EvtaBex mLog;
    }
}
