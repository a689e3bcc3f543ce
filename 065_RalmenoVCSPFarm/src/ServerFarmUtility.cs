/*
 * Keeps one static Type slot for the SSP utility class, null until something assigns it; the class
 * holds no instance state.
 */
using System;

using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server;
using Microsoft.SharePoint;
using System.Data.SqlClient;

using Ralmeno.Common;
using Microsoft.SharePoint.Portal.SingleSignon;
using System.Xml.Serialization;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    public class ServerFarmUtility
    {
        //Singleton utility object for SSPs.
        public static Type tSspUtility = null;
    }
}
