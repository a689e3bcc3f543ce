using System.Data.SqlClient;

using AVESPFarm2007Common;
using TSQL;
using Ralmeno.VCSPFarm;


namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Holds the settings for one backup or restore run against a virtual device. Only moprEnd and
    /// abnormal are public, so other classes can read or set them.
    /// </summary>
    public class SQLCommandProcess
    
    {
        string mserver;    //sql server name
        string mdbName;    //database name
        string muserName;  //username
        string mpassword;  //password

        bool mbackup;               //excute is backup or restore
        BackupLevels mlevel;        //backup lelvel. 
        string mvirtualDeviceName;  //virtual device name
        bool moutOfPlace;           //is out of place
        string mdestination;        //if out of place ,the destination

        //restore case
        bool mreplace;
        string mlogicFileNames;
        string mnewDBName;
        public bool moprEnd;
        bool moverWrite;
        int mcopyonly;
        string mbackupDescription;
        int mBlockSize;
        int mMaxTransferSize;

        public bool abnormal;
    }
}
