/*
 * Profile import job info that adds a flag for running once as a full import.
 */
namespace Ralmeno.VCSPFarm
{
    public class UserProfileImportJobInfo : UserProfileApplicationJobInfo
    {
        public bool RunOnceAsFullImport;
    }
}
