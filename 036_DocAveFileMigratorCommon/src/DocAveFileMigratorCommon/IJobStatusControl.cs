/*
 * Contract for job status control: store and read a send time, report a process flag and release
 * resources.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using Ralmeno.Common;

namespace DocAveFileMigratorCommon
{
    [AveVersion("$Revision: 109906 $")]
    public interface IJobStatusControl
    {
        void SetSendTime(DateTime inTime);

        DateTime GetSendTime();

        int GetProcessFlag();

        void DisposeResource();
    }
}
