/*
 * Node kinds from Farm 0 to MyProfileList 7 in declaration order; AveCLUtility.Int2NodeType casts
 * stored numbers straight to these implicit values, so inserting or reordering members changes how
 * those numbers convert.
 */
using System.ComponentModel;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public enum NodeType
    {
        [Description("LogReport_StateEvent_Farm")]
        Farm,
        [Description("LogReport_StateEvent_WebApplication")]
        WebApp,
        [Description("LogReport_StateEvent_Site")]
        Site,
        [Description("LogReport_StateEvent_Web")]
        Web,
        [Description("LogReport_StateEvent_List")]
        List,
        [Description("LogReport_StateEvent_ListItem")]
        DocList,
        [Description("LogReport_StateEvent_Folder")]
        Folder,
        [Description("LogReport_StateEvent_MyProfileList")]
        MyProfileList
    }
}
