/*
 * Dispatches listener initialization, stopping and credential-change restarts. The choice depends
 * on whether its own `ServiceEnvironment` reports MOSS2010. `ReplicatorListenerControl2010`
 * handles MOSS2010 and `ReplicatorListenerControl` handles everything else. The environment is set
 * up once in the static constructor. Both target classes catch their own errors, so the catches
 * here log as warnings what escapes, for example a failure while a target class runs its static
 * initialization.
 */
using System;
using System.Reflection;
using Ralmeno.Common;


namespace Ralmeno.Service
{
    public class ReplicatorListenerControlManager
    {
        private static EvtaBex mLog = null;
        private static ServiceEnvironment mEnv = null;
        /// <summary>
        /// `initialize` is not wrapped in a try. If it throws, the type initializer fails, and
        /// every call to this class raises `TypeInitializationException` to its caller, not to the
        /// catches below.
        /// </summary>
        static ReplicatorListenerControlManager()
        {
            mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
            mEnv = new ServiceEnvironment();
            mEnv.initialize();
        }
        public static void InitReplicatorListener()
        {
            try
            {
                if (mEnv.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    ReplicatorListenerControl2010.InitReplicatorListener();
                }
                else
                {
                 ReplicatorListenerControl.InitReplicatorListener();
                }
            }
            catch (Exception ex)
            {
              mLog.Warn(string.Format("failed to start replicator listener:{0}", ex.ToString()));
            }
        }
        public static void StopReplicatorListener(int timeOut)
        {
            try
            {
                if (mEnv.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    ReplicatorListenerControl2010.StopReplicatorListener(timeOut);
                }
                else
                {
                 ReplicatorListenerControl.StopReplicatorListener(timeOut);
                }
            }
            catch (Exception ex)
            {
                mLog.Warn(string.Format("failed to stop replicator listener:{0}", ex.ToString()));
            }
        }
        /// <summary>
        /// Passes the password through unchanged. Both targets treat it as plain text and compare
        /// it with their stored decrypted password.
        /// </summary>
        public static void RestartReplicatorListenerOnAuthorityChange(bool isDefaultStart, string domain, string username, string password)
        {
            try
            {
                if (mEnv.mSPSType == ServiceEnvironment.SPSType.MOSS2010)
                {
                    ReplicatorListenerControl2010.RestartReplicatorListenerOnAuthorityChange(isDefaultStart, domain, username, password);
                }
                else
                {
                ReplicatorListenerControl.RestartReplicatorListenerOnAuthorityChange(isDefaultStart, domain, username, password);
                }
            }
            catch (Exception ex)
            {
                mLog.Warn(string.Format("failed to restart replicator:{0}", ex.ToString()));
            }
        }
    }
}
