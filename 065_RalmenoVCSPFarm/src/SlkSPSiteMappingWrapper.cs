/*
 * Holds one SlkSPSiteMapping record as public fields: the mapped site id, its database server and
 * name, and instructor and learner permission names, plus a private static log.
 */
using System;

using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Object representing the SlkSPSiteMapping object from the database
    /// </summary>
    public class SlkSPSiteMappingWrapper : FarmPersistedObject
    {
        #region augmentation

        public String databaseServer;
        public String databaseName;
        public String instructorPermission;
        public String learnerPermission;
        public Guid siteId;

        private static EvtaBex mLog;
      

        #endregion
    }
}
