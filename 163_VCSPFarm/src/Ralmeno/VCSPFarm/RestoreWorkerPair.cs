/*
 * Plain record joining a server's name and agent port with its VssRestoreWorker and error flag.
 */
namespace Ralmeno.VCSPFarm
{
    public class RestoreWorkerPair
    {
        public string ServerName;
        public VssRestoreWorker RestoreWorker;
        public bool IsError;
        public int AgentPort;
    }
}
