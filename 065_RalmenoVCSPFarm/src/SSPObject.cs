using System;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Data holder for one object that belongs to a shared services provider. All state is in
    /// public fields so it can be captured and later rebuilt; the type-name constants above are
    /// plain strings, so no Office Server type is needed to declare them.
    /// </summary>
    public class SSPObject
    {
        /// <summary>
        /// Type name of the official SharedServiceProvider class from the Microsoft Office Server Dll.
        /// This is really just a constant, but it would be very complicated to retrieve it
        /// through reflection so we hard code it.
        /// </summary>
        public static string SSPTypeName = "Microsoft.Office.Server.Administration.SharedServiceProvider";

        /// <summary>
        /// Type name of the official SecurityHolder class from the Microsoft Office Server Dll.
        /// This is really just a constant, but it would be very complicated to retrieve it
        /// through reflection so we hard code it.
        /// </summary>
        public static string SharedComponentSecurityTypeName = "Microsoft.Office.Server.Administration.SecurityHolder";

        /// <summary>
        /// Type name of the official SharedUserProfileApplication class from the Microsoft Office Server Dll.
        /// This is really just a constant, but it would be very complicated to retrieve it
        /// through reflection so we hard code it.
        /// </summary>
        public static string UserProfileTypeName = "Microsoft.Office.Server.UserProfiles.SharedUserProfileApplication";

        /// <summary>
        /// Type name of the official StateSharedApplication class from the Microsoft Office Server Dll.
        /// This is really just a constant, but it would be very complicated to retrieve it
        /// through reflection so we hard code it.
        /// </summary>
        public static string SessionStateTypeName = "Microsoft.Office.Server.ApplicationRuntime.StateSharedApplication";

        /// <summary>
        /// Type name of the official SearchApplication class from the Microsoft Office Server Search Dll.
        /// This is really just a constant, but it would be very complicated to retrieve it
        /// through reflection so we hard code it.
        /// </summary>
        public static string IndexTypeName = "Microsoft.Office.Server.Search.Administration.SearchApplication";

        /// <summary>
        /// Type name of the official SPPersistedObject class from the Microsoft SharePoint Dll.
        /// This is really just a constant, but it would be very complicated to retrieve it
        /// through reflection so we hard code it.
        /// </summary>
        public static string SharedObjTypeName = "Microsoft.SharePoint.Administration.SPPersistedObject, Microsoft.SharePoint";

        public long FormatVersion;
        /// <summary>
        /// A type name kept as text, so it can be compared with the type-name constants above.
        /// </summary>
        public String Type;
        public String Name;
        public String DisplayName;
        public Guid Id;
        /// <summary>
        /// Parent, Farm and SSP are refs, not full objects, so one snapshot does not pull in the
        /// whole object graph.
        /// </summary>
        public FarmObjectRef Parent;
        public FarmObjectRef Farm;
        /// <summary>
        /// Unsigned, so it can never be negative; Version below uses -1 for "not available"
        /// instead.
        /// </summary>
        public ulong DiskSizeRequired;
        public bool IsValid;
        public FarmObjectRef SSP;
        public SPObjectStatus Status;

        // Will be -1 if not available
        public long Version;
    }
}
