/*
 * Holds process-wide static state that combines SQL Server access with SharePoint site objects and
 * XML documents. The class declares fields only, so all code using them shares one connection,
 * command, reader and set of documents.
 */
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Text;
using Microsoft.SharePoint.Utilities;
using System.Xml;

namespace EvreZo
{
    class Program
    {
        /// <summary>
        /// Timeout in seconds, so 3600 allows one hour.
        /// </summary>
        private const int COMMAND_TIMEOUT = 3600;
        private static string mConnectionString;
        private static SqlConnection mConn;
        private static SqlCommand mCmd;
        private static SqlDataReader mDataReader;
        private static XmlDocument xDoc;
        private static string propertyId;
        public static List<string> checkList = new List<string>();
        public static List<string> searchList = new List<string>();
        /// <summary>
        /// Non-generic Hashtable, so its keys and values are untyped objects.
        /// </summary>
        public static Hashtable mFarmUser = new Hashtable();
        private static SPSite site;
        private static SPWeb web;
        private static StringBuilder sizeInfo = new StringBuilder();
        public static string mRootDir = "";
        public static XmlDocument doc = new XmlDocument();
    }
}
