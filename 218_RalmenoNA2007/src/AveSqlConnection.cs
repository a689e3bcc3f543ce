using System;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public partial class AveSqlConnection : IDisposable
    {
        private const int nTimeout = 300;

        EvtaBex mLog;
        string mConnectionString;
        SqlConnection mConn;
        SqlCommand mCmd;
        SqlDataReader sr;

        string mBigBinColumnName; // the big binary column in the content table, if the column exist, it is always the last column of the table

        // member and property for the size of the image
        long size;
        // we use a property to set and get the size member
        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public string ConnectionString
        {
            get
            {
                return mConnectionString;
            }
            set
            {
                mConnectionString = value;
            }
        }

        /// <summary>
        /// There is no setter, so this name can only be assigned inside the class.
        /// </summary>
        public string BigBinColumnName
        {
            get
            {
                return mBigBinColumnName;
            }
        }

        public SqlParameterCollection Parameters
        {
            get
            {
                // This returns the parameters of the current mCmd. It throws before a command
                // exists, and parameters added here belong to that command only.
                return mCmd.Parameters;
            }
        }

        /// <summary>
        /// Closes the open reader, command and connection.
        /// </summary>
        public void Dispose()
        {
            if (sr != null)
                sr.Close();
            if (mCmd != null)
                mCmd.Dispose();
            if (mConn != null)
                mConn.Close();
        }
    }
}
