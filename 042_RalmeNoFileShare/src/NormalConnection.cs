/*
 * Opens access to a root path with credentials taken from a Hashtable, in one of two modes chosen
 * by the IsProfile entry: impersonation through AveFileUtilities.SetupImpersonator, or an
 * FSDLNetWorkShareReader. The connected flag records the outcome, and CloseConn, also reached
 * through Dispose, releases whichever object that mode created.
 */
using System;
using MSO = com.mosso.cloudfiles;
using System.IO;
using System.Collections;

namespace RalmeNo.FileShare
{
    public class NormalConnection:BasicConnection, System.IDisposable
    {
        private bool mConn=false;
        private string mRootPath=string.Empty;
        private string mUserName =string.Empty;
        private string mPassword =string.Empty;
        private FSDLNetWorkShareReader mNetshare;
        public ImpersonatorCon mImperson;
        
        private bool mIsProfile = false;

        /// <summary>
        /// Boxes the connected flag as an object, which NormalFileInfo casts back to bool.
        /// </summary>
        public object Conn
        {
            get
            {
                return mConn;
            }
        }

        public string RootPath
        {
            get
            {
                return mRootPath;
            }
        }

        public override bool IsConnecting
        {
            get { return mConn; }
        }

        
        
        /// <summary>
        /// All four keys must be present, because a missing one makes ToString throw
        /// NullReferenceException. IsProfile must parse as "True" or "False" in any case, or
        /// bool.Parse throws FormatException.
        /// </summary>
        public NormalConnection(Hashtable parms)
        {
            mRootPath = parms["RootPath"].ToString();
            mIsProfile =bool.Parse( parms["IsProfile"].ToString() );
            mUserName = parms["UserName"].ToString();
            mPassword = parms["Password"].ToString();

            if (!mIsProfile)
            {
                mConn = AveFileUtilities.SetupImpersonator(mUserName, mPassword, mRootPath, false, out mImperson);
            }
            else
            {
                mNetshare = new FSDLNetWorkShareReader(mUserName, mPassword, mRootPath, true);
                // In profile mode the flag is set to true unconditionally, while the impersonation
                // branch takes it from SetupImpersonator's result.
                mConn = true;
            }
        }

        public void Dispose()
        {
            this.CloseConn();
        }
        public override void CloseConn()
        {
            
                if (!mIsProfile)
                {
                    if (mImperson != null)
                    {
                        mImperson.Dispose();
                        
                    }
                }
                else
                {
                   
                    this.mNetshare.Dispose();
                }
          
        }

        public override string RootDir
        {
            get { throw new NotImplementedException(); }
        }
    }
}
