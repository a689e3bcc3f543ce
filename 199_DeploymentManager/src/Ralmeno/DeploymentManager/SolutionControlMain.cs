/*
 * Holds the settings for a solution deployment job: a read-only job id and directory paths backed
 * by private fields, plus public strings for the job XML, the media connection strings and the
 * solution and control directories. SolutionControlMain only declares static slots for a log, a
 * relay and one config.
 */
using Ralmeno.Common;


namespace Ralmeno.DeploymentManager
{
    public class SolutionControlConfig
    {
        public string JobId
        {
            get
            {
                return mJobId;
            }
        }
        public string WorkDir
        {
            get { return mWorkDir; }
        }
        public string JobDir
        {
            get { return mJobDir; }
        }

        public string TempDir
        {
            get { return mTempDir; }
        }

        static EvtaBex mLog;		

        string mJobId;
        string mWorkDir;
			
        string mTempDir;     //临时目录
        string mJobDir;


        public string SolutionJobInfoXml;
        public string FirstMediaConnString;
        public string OtherMediaConnString;
        public string SolutionFilesDir;
        public string ControlDir;

    }

    class SolutionControlMain
    {
        static EvtaBex mLog;

        static MessageRelayStation relay;
        static SolutionControlConfig config;
    }
}
