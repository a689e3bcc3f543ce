/*
 * Holds the entry-point state: a logger, a message-queue client, the chosen browse process and a
 * deadline.
 */
using System;
using Ralmeno.Common;
using System.Data.Sql;
using System.Web.Services.Description;
using System.Data.SqlClient;

namespace Ralmeno.VCSPFarm
{
    class AveNativeBrowserMain
    {
        static EvtaBex mLog = EvtaBex.Instance;
        enum BrowseType
        {
            FileSystem = 0,
            Databases = 1,
            SPItems = 2,
            Stsadm = 11,
            DPM = 12,
            HPDP = 13,
            TDP = 10,
            unKnown = -1,
        };
        /// <summary>
        /// Fixed when the object is built, ConfigData.TimeOut minutes after now; for example 30
        /// gives now plus 30 minutes, and a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        DateTime deadLine = DateTime.Now.AddMinutes(Convert.ToInt32(ConfigData.TimeOut));
        AveMQClient client = null;

        IBrowseProcess process = null;
    }
}
