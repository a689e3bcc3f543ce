using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// State shared by the RBS processors: the agent environment and the RBS settings.
    /// </summary>
    public class CommonUtility
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        public static ServiceEnvironment mEnv;
        public static AveRBSConfig mConfig = new AveRBSConfig();

        /// <summary>
        /// Reads the agent environment, then the provider settings from the storage Env.cfg that
        /// Installer also reads. Without that file the built-in provider name is kept.
        /// </summary>
        public static void Init()
        {
            mEnv = new ServiceEnvironment();
            mEnv.initialize();
            mConfig = new AveRBSConfig();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(mEnv.mRootDir + @"\data\SP2010\NorreZo.SP2010.Storage.Env.cfg");
                mConfig.Load(doc.DocumentElement);
            }
            catch (Exception ex)
            {
                mLog.Warn("Cannot read the storage environment file.", ex);
            }
        }

        /// <summary>
        /// Drops the pooled connections to a content database so it can be changed.
        /// </summary>
        public static void ClosePool(string connStr)
        {
            SqlConnection.ClearPool(new SqlConnection(connStr));
        }
    }
}
