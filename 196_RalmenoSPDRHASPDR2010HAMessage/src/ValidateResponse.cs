/*
 * Reply with server, SQL server and database details, plus a success flag and error.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.SPDRHA.SPDRHAUtility; 


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class ValidateResponse
        :HAMessage
    {
        /// <summary>
        /// Has no modifier, so it is private and outside classes cannot read it.
        /// </summary>
        string mResponse;
        public ServerInfomation mServerInfomation;
        public SQLServerInfomation mSQLServerInfomation;
        public SQLDatabases mSQLDatabases;
        public static string MessageName  = "StandbyValideResponse";

        public string mError;
        public bool mSucceed;
    }
}
