/*
 * Groups a delete flag, a FileNetShare copy and a target location.
 */
using Ralmeno.Common;


namespace FileMigratorCommon
{
    public class CustomerOption
    {
        public string mDelFlag;  

        public FileNetShare mNetShare;

        public string mTargetLocation;
    }

}
