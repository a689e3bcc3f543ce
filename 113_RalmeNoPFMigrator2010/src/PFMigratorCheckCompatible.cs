/*
 * Carries the inputs and result of a compatibility check: work path, plan and job names, user,
 * domain and password, an AveCrypto field, a file name, a logger and an error string, plus
 * compatible, which starts true.
 */
using System;
using Ralmeno.Common;
using System.Security.Permissions;
using Microsoft.SharePoint;

namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 113955 $")]
    public class PFMigratorCheckCompatible
    {
        public string workPath = "";
        public string planname = "";
        public string jobname = "";
        public string mError = "";
        public string mUser = "";
        public string mDomain = "";
        public string mPassword = "";
        public AveCrypto mDecrypt = null;
        public bool compatible = true;
        public Boolean isUseWebService = false;

        public string fileName = "";
        public EvtaBex mLog;
    }
}
