/*
 * User options: network share details, a delete flag and a target location.
 */
namespace DocAveFileMigratorCommon
{
    public class CustomerOption
    {
        public FileNetShare mNetShare= new FileNetShare();
        public string mDelFlag;
        public string mTargetLocation;
    }
}
