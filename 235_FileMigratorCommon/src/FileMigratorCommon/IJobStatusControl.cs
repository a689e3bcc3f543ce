/*
 * Contract for a job status holder that stores and returns a send time, reports an int process
 * flag and releases resources through DisposeResource. FMReport keeps one in mJobStatusSetting.
 */
using System;
using Ralmeno.Common;
using System.Runtime.CompilerServices;
namespace FileMigratorCommon
{
    [AveVersion("$Revision: 105649 $")]
    public interface IJobStatusControl
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void SetSendTime(DateTime inTime);

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        DateTime GetSendTime();
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        int GetProcessFlag();
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void DisposeResource();
        
    }
}
