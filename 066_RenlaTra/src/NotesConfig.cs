using Ralmeno.Common;

using RenlaTra;

namespace RenlaTra
{
    public partial class NotesConfig
    {
        /// <summary>
        /// One logger shared by every NotesConfig, since the field is static.
        /// </summary>
        private static EvtaBex mLog = EvtaBexFactory.GetLogger();
        //define this object for synchronization
        private static readonly object mLockHelper = new object();
        //the unique instance of the config
        private static NotesConfig mConfig = null;
        //define an object and retrieve the lock.
        public static NotesConfig Instance
        {
            // Every read takes the lock, so concurrent callers never build a second instance or
            // get one before initialParams has run.
            get
            {
                //锁定单例对象
                lock (mLockHelper)
                {
                    //checkout the object is null or not.
                    if (mConfig == null)
                    {
                        //create the config object.
                        mConfig = new NotesConfig();
                        //initial the parameters use by the agent.
                        mConfig.initialParams();
                    }
                    //返回单例
                    return mConfig;
                }
            }
        }

        /// <summary>
        /// Defaults to false, and only code inside NotesConfig can change it because the field is
        /// private.
        /// </summary>
        private bool mSearchPlacesView = false;

        public bool SearchPlacesView
        {
            get
            {
                return mSearchPlacesView;
            }
        }

        private bool mSearchAllPlacesView = false;

        /// <summary>
        /// Read-only from outside; defaults to false until NotesConfig itself sets the field.
        /// </summary>
        public bool SearchAllPlacesView
        {
            get
            {
                return mSearchAllPlacesView;
            }
        }
    }
}
