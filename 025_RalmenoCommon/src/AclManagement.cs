using System;
using System.IO;
using System.Security.AccessControl;

namespace Ralmeno.Common
{
    ///<summary>
    /// Gives the account a program runs under full control of the folders it works in.
    ///</summary>
    public class AclManagement
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(typeof(AclManagement));

        public static void AssignPermission(string account, string path)
        {
            try
            {
                DirectoryInfo folder = new DirectoryInfo(path);
                DirectorySecurity security = folder.GetAccessControl();
                security.AddAccessRule(new FileSystemAccessRule(account, FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None, AccessControlType.Allow));
                folder.SetAccessControl(security);
            }
            catch (Exception e)
            {
                // Where the folder's ACL cannot be changed (no such account, or a file system
                // without Windows ACLs) the program starts with the rights it has.
                mLog.Log(JallaZa.Warn, "AclManagement00001", account, path, e.Message);
            }
        }
    }
}
