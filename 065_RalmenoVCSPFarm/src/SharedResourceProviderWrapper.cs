using System;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Portal.SingleSignon;
using Ralmeno.Common;
using Microsoft.Office.Server;
using Microsoft.SharePoint;
using Microsoft.Office.Server.Administration;
using System.Collections.Generic;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Existing users that are migrated from a previous version of Microsoft Office SharePoint Server 2007 might not 
    /// be able to change their password if it expired. In that case, the migrated SharedResourceProvider object will 
    /// be in a state in which the lastProvisioningException property has an exception. If a user experiences the issue, 
    /// ask the user to change the password in the account used by the application pool. After the password change is 
    /// finished, Microsoft advises that the user run the Administration.SharedResourceProvider.Current.Update( bool keepIdns )
    /// method to recover the object state.
    /// </summary>  
    [AveVersion("$Revision: 103708 $")]
    public class SharedResourceProviderWrapper : FarmPersistedObject{

        #region Dynamic Dlls
        /// <summary>
        /// Types resolved at run time from the Office Server assemblies; each is null until
        /// assigned.
        /// </summary>
        public static Type tSharedResourceProvider = null;
        public static Type tSharedDatabase = null;
        public static Type officeServerSspUtilityType;
        #endregion

        #region Augmentation
        public Guid AdministrationSiteId;
        /// <summary>
        /// Web applications are held as refs, because a full web application wrapper can carry
        /// dozens of large binding objects.
        /// </summary>
        public WebApplicationRef AdministrationWebApplication;
        public string ApplicationName;
        public IdentityType IdentityType;
        /// <summary>
        /// Only the message text is kept, not the exception object; the class note above describes
        /// recovering from that state.
        /// </summary>
        public string LastProvisioningExceptionMessage;
        public bool NeedsRestore;
        public EncryptedString Password;
        public string SecurityXml;
        public DatabaseRef ServiceDatabase;
        public string TripleDESKey;
        public bool UseHttpsForWebServices;
        public string UserAccessControl;
        public string UserName;
        /// <summary>
        /// Not initialized here, so it is null until assigned.
        /// </summary>
        public List<WebApplicationRef> WebApplications;
        #endregion

        #region SPEDIT
        public bool DefaultSsp;
        public bool ParentSsp;
        public string SearchDatabseConnString;
        #endregion
        #region SPEDIT
        ///<summary>
        /// Represent the MySite WebApplication
        /// </summary>
        public String MySiteWebApplicationUrl;
        /// <summary>
        /// Represent the path for the MySite
        /// </summary>
        public String MySiteWebPath;
        #endregion

    }
}
