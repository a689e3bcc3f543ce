using System;
using System.Diagnostics;
using Ralmeno.Common;

namespace Ralmeno.Service
{
    ///<summary>
    /// The load figures the agent reports to the manager in WindowsInfo.
    ///</summary>
    public class AveLoadBalance
    {
        private ServiceEnvironment mEnv;
        public string mAgentName;
        public DateTime mTime;
        public float mCpuUsaged;
        public float mMemoryInfo;
        public long mFreeMemorysize;
        public long mTotalMemorySize;
        public float mUpSpeed;
        public float mDownSpeed;

        public AveLoadBalance(ServiceEnvironment env)
        {
            mEnv = env;
        }

        public void GetParameter()
        {
            mAgentName = mEnv.mMyName;
            mTime = DateTime.Now;
            try
            {
                PerformanceCounter cpu = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                cpu.NextValue();
                System.Threading.Thread.Sleep(100);
                mCpuUsaged = cpu.NextValue();
                mFreeMemorysize = (long)new PerformanceCounter("Memory", "Available Bytes").NextValue();
                mTotalMemorySize = (long)new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory;
                if (mTotalMemorySize > 0)
                    mMemoryInfo = 100f * (mTotalMemorySize - mFreeMemorysize) / mTotalMemorySize;
            }
            catch
            {
            }
        }
    }
}
