using System;
using System.IO;

namespace Ralmeno.Common
{
    ///<summary>
    /// The agent's folders and settings, read from the service environment.
    ///</summary>
    public class AveEnv
    {
        private static ServiceEnvironment mEnv;

        private static ServiceEnvironment Env
        {
            get
            {
                if (mEnv == null)
                {
                    ServiceEnvironment env = new ServiceEnvironment();
                    env.initialize();
                    mEnv = env;
                }
                return mEnv;
            }
        }

        public static string RootDir { get { return Env.mRootDir; } }
        public static string BinDir { get { return Env.mRootBinDir; } }
        public static string DataDir { get { return Env.mRootDataDir; } }
        public static string TempDir { get { return Env.mRootDir + "\\temp"; } }
        public static string LogDir { get { return Env.mRootDir + "\\log"; } }
        public static long AgentType2010 { get { return Env.mSupportAgents2010; } }

        public static string ProductEvent { get { return Env.mProductEvent; } }

        public static string ProductVersion
        {
            get
            {
                string file = Path.Combine(DataDir, "version.txt");
                return File.Exists(file) ? File.ReadAllLines(file)[0] : string.Empty;
            }
        }
    }
}
