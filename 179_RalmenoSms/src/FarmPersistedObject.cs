/*
 * A PersistedObject with the identity, version, status and name-value properties of a farm object,
 * plus the options chosen for restoring it.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ralmeno.Sms
{
    public class FarmPersistedObject : PersistedObject
    {
        public string DisplayName;

        public string Name;

        public Guid Id;

        public Guid ParentId;

        public long Version;

        public SPObjectStatus Status;

        public List<Property> Properties;

        // the option used in the restore get from the required data page.
        public RestoreOptions RestoreInfo;

        /// <summary>
        /// Two flags, InPlaceRestore and Overwrite, and string values for a new application,
        /// database, SSO admin IDs, shared services provider, admin and My Site URLs, and SSP
        /// database connection strings.
        /// </summary>
        public class RestoreOptions
        {
            public bool InPlaceRestore;

            public bool Overwrite;

            public string NewAppName;

            public string NewAppUrl;

            public string NewAppPoolUserName;

            public string NewAppPoolPassword;

            public string NewDbName;

            public string NewDbServer;

            public string NewDbLocation;

            public string NewDbUserName;

            public string NewDbPassword;

            public string NewSsoAdminID;

            public string NewSsoAppDefAdminId;

            public string NewSspName;

            public string NewSspUserName;

            public string NewSspPassword;

            public string AdminAppUrl;

            public string MySiteAppUrl;

            public string MySiteAppWebPath;

            public string SspDatabaseConnString;

            public string SspSearchDatabaseConnString;
        }
    }
}
