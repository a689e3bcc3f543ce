/*
 * Persisted state service proxy record, keyed by an application GUID string, with a private
 * connected flag that starts false.
 */
using Ralmeno.Sms;
namespace Ralmeno.VCSPFarm
{    
    public class StateServiceApplicationProxyWrapper : FarmPersistedObject
    {
        public string AppGuid;
        public string AppName; //这个属性可以省略
        private bool HaveConnected = false;

    }
}
