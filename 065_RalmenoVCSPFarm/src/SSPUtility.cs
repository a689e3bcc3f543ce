/*
 * Holds static state for work with shared services providers: a log, an untyped search helper
 * object and a Type for an Office Server utility class.
 */
using System;


using System.Web;
using System.Xml.XPath;
using System.Xml.Xsl;

using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server;
using Microsoft.Office.Server.Administration;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.VCSPFarm
{
    public class SSPUtility
    {
            static EvtaBex mLog; 
            static private object searchHelper;
            private static Type officeServerSspUtilityType;
    }
}
