/*
 * Holds the settings for reaching a network path: a default-login switch, the path itself, and a
 * domain, user and password. Each is a read/write property over a private field. Nothing is
 * checked on set, so every string stays null and DefLogin stays false until assigned.
 */
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public class AgentNetPathInfo
    {
        bool mDefaultLogin;
        /// <summary>
        /// Backing fields for the four string properties; NetPassward reads and writes
        /// mNetPassward.
        /// </summary>
        string mNetPath, mNetDomain, mNetUser, mNetPassward;

        public bool DefLogin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mDefaultLogin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mDefaultLogin = value; }
        }

        public string NetPath {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mNetPath = value; }
        }

        public string NetDomain {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetDomain; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mNetDomain = value; }
        }

        public string NetUser {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetUser; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mNetUser = value; }
        }

        public string NetPassward {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mNetPassward; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mNetPassward = value; }
        }
    }
}
