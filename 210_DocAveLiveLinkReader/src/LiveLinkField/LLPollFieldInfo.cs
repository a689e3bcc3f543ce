/*
 * LLBaseFieldInfo subclass exposing one public static DataTable that every instance shares.
 */
using Ralmeno.Common;
using com.opentext.api;
using System.Data;

namespace DocAveLiveLinkReader.LiveLinkField
{
    class LLPollFieldInfo : LLBaseFieldInfo
    {
        public static DataTable mPollingDataTable;

    }   // end of class LLPollFieldInfo
}
