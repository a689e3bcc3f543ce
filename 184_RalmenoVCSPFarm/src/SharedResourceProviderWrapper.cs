/*
 * Persisted description of a shared resource provider: its administration site and web
 * application, identity settings, service database reference, security and access data, attached
 * web applications, and My Site location. The three static Type fields are shared by every
 * instance for the whole process, not stored per object.
 */
using System;
using Ralmeno.Common;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    public class SharedResourceProviderWrapper : FarmPersistedObject
    {
        /// <summary>
        /// These static fields start null and are not set by this class. Any instance sees whatever
        /// value was last assigned process-wide.
        /// </summary>
        public static Type tSharedResourceProvider = null;                     //定义了SharedResourceProvider类型  用于反射
        public static Type tSharedDatabase = null;                             //定义了SharedDatabase类型    用于反射
        public static Type officeServerSspUtilityType = null;                  //SharedResourceProvider12Utility
       
        public Guid AdministrationSiteId;                                      
        public WebApplicationRef AdministrationWebApplication;
        public string ApplicationName;
        /// <summary>
        /// Stores the SharePoint administration IdentityType enum value directly, rather than a
        /// string.
        /// </summary>
        public Microsoft.SharePoint.Administration.IdentityType IdentityType;
        public string LastProvisioningExceptionMessage;
        public bool NeedsRestore;
        public string SecurityXml;
        /// <summary>
        /// Holds a reference to the database rather than a full copy of its settings.
        /// </summary>
        public DatabaseRef ServiceDatabase;
        /// <summary>
        /// Kept as a string here, unlike the byte array used in SharedResourceProvider12Info.
        /// </summary>
        public string TripleDESKey;
        public bool UseHttpsForWebServices;
        public string UserAccessControl;
        public string UserName;
        /// <summary>
        /// Has no initializer, so it is null until a caller assigns a list.
        /// </summary>
        public List<WebApplicationRef> WebApplications;
        public bool DefaultSsp;
        public bool ParentSsp;
        public string SearchDatabseConnString;
        public string MySiteWebApplicationUrl;
        public string MySiteWebPath;
    }
}
