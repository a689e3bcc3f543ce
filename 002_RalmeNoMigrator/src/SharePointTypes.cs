using System;


namespace RalmeNo.Migrator
{
    /// <summary>
    /// SharePoint对象类型
    /// 注意区分SPWeb里的SPBaseType（对应SharePointTypes中SPBaseType转为int值）
    /// 定义SharePointTypes枚举想用数值大小区分类型来确定节点是否包含子类型的节点（判断HaveSubNode）
    /// 这种做法不好，不利于以后扩展，以后应改为通过函数来判断是否含有子节点
    /// 另：如想通过类型计算范围，以后最好改为其他方法来判断
    /// </summary>
    /// <remarks>
    /// SharePoint Type Enum
    /// Ignore the word of SPBaseType in SPWeb(Int value corresponding to SharePointTypes)
    /// Define variable integer of the enum in SharePointTypes (have child node)
    /// This is bad
    /// Change HaveSubNode to a normal function for extention.
    /// </remarks>
    public enum SharePointTypes
    {
        /// <summary>
        /// Values are ordered by containment, so larger numbers sit lower in the tree and range
        /// checks rely on this order.
        /// </summary>
        WebApplication = 2,

        //One site is defined as a SPWeb whose WebTemplate != "GLOBAL"
        Site = 100,
        Area = 150,
        DoNothing = 160,
        Web = 200,

        

        /// <summary>
        /// The list kinds share the 300 range so one range check matches any list. New list kinds
        /// must stay below Folder = 400.
        /// </summary>
        GenericList = 300,
        DocumentLibrary = 301,
        Survey = 302,
        Links = 303,
        Announcement = 304,
        Contacts = 305,
        Events = 306,
        Tasks = 307,
        DiscussionBoard = 308,

        Folder = 400,

        Document = 500,

        ListItem = 510,

        DocVersion = 600,

        ItemVersion = 610,

        Attachment = 700,

        Webpart = 800,

        None = 801
    }
}
