/*
 * Holds the state for copying table data between a source and a destination SQL database: a
 * connection and a command on each side, the two site ids, the source connection string, and the
 * URL values and replace flag used for out-of-place restores. A second set of connections,
 * commands and connection strings, with three lists of 64-bit ids and the hasNintexWorkflowDB
 * flag, covers the Nintex workflow database.
 */
using System;
using System.Collections.Generic;

using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Ralmeno.AgentSP2007;
using Ralmeno.AgentSP2007.Event;

using System.Data.SqlClient;


namespace Ralmeno.NA2007.Restore
{
    [AveVersion("$Revision: 123712 $")]
    public class AveCopyTable
    {
        #region fields define
        private static EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);
        /// <summary>
        /// Fields declared without a modifier are private in C#.
        /// </summary>
        SqlConnection mSourceConnection;
        SqlConnection mDestConnection;

        SqlCommand mSourceCommand;
        SqlCommand mDestCommand;

        String mSourceSiteId;
        String mDestSiteId;

        String mSourceConnectionString;

        Boolean mIsOutPlaceRestore;
        private int mNeedReplaceSiteUrl;
        private String mSourceWebAppUrl;
        private String mDestWebAppUrl;
        private String re_desturl;
        private String re_sourceUrl;

        #region Nintex
        SqlConnection mSourceConnectionForNintex;
        SqlConnection mDestConnectionForNintex;

        SqlCommand mSourceCommandForNintex;
        SqlCommand mDestCommandForNintex;

        String mNintexSourceConnectionString;
        String mNintexDestConnectionString;
       
        List<Int64> mInstanceIds;
        List<Int64> mProgressIds;
        List<Int64> mHumanWorkflowIds;
        Boolean hasNintexWorkflowDB;
        #endregion
        #endregion field defind
       
    }
}
