/*
 * Holds a user name, password, shared logger and a public file stream, with no methods.
 */
using Ralmeno.Common;

namespace Ralmeno.AgenteRoomMigrator
{
    class NetWorkShareReader
    {
        private   string mUserName;
      
         private  string mPassword;

         private static EvtaBex mLog = EvtaBex.getLogger();
         public System.IO.FileStream fs ;
    }
}
