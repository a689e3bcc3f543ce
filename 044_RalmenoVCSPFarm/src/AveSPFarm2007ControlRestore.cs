/*
 * Declares a class with one member, a public static EvtaBex field named mLog. The class is tagged
 * with an AveVersion attribute that carries a revision keyword string.
 */
namespace Ralmeno.VCSPFarm
{
    using Ralmeno.Common;
    using System.Configuration.Assemblies;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Versioning;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using System.Timers;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Data.Common;
    using System.Management;
    using Ralmeno.VCSPFarm.Common;
    using System.Data.OleDb;
    using System.ServiceProcess;

    [AveVersion("$Revision: 123874 $")]
    public class AveSPFarm2007ControlRestore
    {
        /// <summary>
        /// Because the field is public and static, every caller shares one mLog value: it starts as
        /// null and holds whatever was last assigned to it.
        /// </summary>
        public static EvtaBex mLog;
    }
}
