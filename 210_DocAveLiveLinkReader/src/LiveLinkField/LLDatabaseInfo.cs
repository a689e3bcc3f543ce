/*
 * Contract that the SQL Server and Oracle classes implement: OpenConnection takes settings as an
 * XmlElement, the Get methods return poll and best-bets data through ref strings or tables, and
 * Close ends it.
 */
using System.Data.SqlClient;
using System.Xml;
using Ralmeno.Common;
using System.Data;
using System.Data.OracleClient;

namespace DocAveLiveLinkReader.LiveLinkField
{
    public interface LLDatabaseInfo
    {
        void GetBestBetsSetting(ref string bestBetInfo);
        void GetBestBetsInfo(ref string bestBetValue, ref string expiryValue, string dataId);
        void GetPollVoteInfo(ref string voteInfo, ref string commentInfo, string pollId);
        void OpenConnection(XmlElement xe);
        void Close();
        void GetPollingDataTable(ref DataTable table);
        void GetBestBetsDataTable(ref DataTable table);
    }



}
