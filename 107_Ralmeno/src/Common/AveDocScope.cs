using System.Collections.Generic;

namespace Ralmeno.Common
{
    /// <summary>
    /// 用于存放一个备份Doc Scope 的信息的类
    /// </summary>
    public class AveDocScope
    {
        /// <summary>
        /// Scope的名称
        /// </summary>
        public string Name;

        /// <summary>
        /// Scope的描述
        /// </summary>
        public string Description;

        /// <summary>
        /// Scope最后修改者
        /// </summary>
        public string LastModifiedBy;

        /// <summary>
        /// Scope中的ResultsUrl
        /// </summary>
        public string AlternateResultsPage;

        /// <summary>
        /// 是否允许在SearchAdmin UI 中开启Scope管理
        /// </summary>
        public bool DisplayInAdminUI;

        /// <summary>
        /// Scope是否已被编译
        /// </summary>
        public Microsoft.Office.Server.Search.Administration.ScopeCompilationType AveScopeCompilationType;

        /// <summary>
        /// 备份Scope可使用的Url
        /// </summary>
        public string Url;

        /// <summary>
        /// 备份Scope中包含的对应的Rule的相关信息
        /// </summary>
        public List<AveRule> ScopeRule ;

        /// <summary>
        /// Scope的类型
        /// </summary>
        public string ScopeType ;
    }
}
