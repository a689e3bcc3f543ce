/*
 * Service application database record with online time, a pause flag (default false), its owning
 * application reference and a weight (default 100).
 */
using Ralmeno.Sms;
namespace Ralmeno.VCSPFarm
{
    public class StateDatabaseWrapper : SPServiceApplicationDBWrapper
    {
        public string OnlineTime;
        public bool Paused = false;
        public FarmObjectRef SServiceApplicationRef;
        public int Weight = 100;
    }
}
