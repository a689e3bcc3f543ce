/*
 * Check state of a node; None is 0 and has no Description, while the other four, numbered 1 to 4,
 * carry a LogReport_ key.
 */
using Ralmeno.Common;
using System.ComponentModel;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public enum NodeCheckState
    {
        None,
        [Description("LogReport_NodeAllChecked")]
        AllChecked,
        [Description("LogReport_NodeHalfChecked")]
        HalfChecked,
        [Description("LogReport_NodeFullChecked")]
        FullChecked,
        [Description("LogReport_NodeOwnItemsChecked")]
        OwnItemsChecked    }
}
