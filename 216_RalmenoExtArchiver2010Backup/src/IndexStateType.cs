/*
 * Index states numbered 0 to 3; each Description holds a LogReport_ key string, not the text
 * itself.
 */
using Ralmeno.Common;
using System.ComponentModel;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public enum IndexStateType
    {
        [Description("LogReport_IndexNoChange")]
        NoChanged = 0,

        [Description("LogReport_IndexNew")]
        New = 1,

        [Description("LogReport_IndexError")]
        Error = 2,

        [Description("LogReport_IndexLastError")]
        LastError = 3
    }
}
