using System;
using System.Collections.Generic;

namespace Ralmeno.Common
{
    /// <summary>
    /// Display group of search scopes kept for backup and restore. Defalut is a string, not a bool.
    /// ScopeNames holds plain names, while InnerScopeName holds name and index pairs.
    /// </summary>
    public class AveDocDisplayGroup
    {
        /// <summary>
        /// 该DisplayGroup包含的Scope的名字
        /// </summary>
        public List<string> ScopeNames ;

        /// <summary>
        /// 该DisplayGroup的名称
        /// </summary>
        public string Name ;

        /// <summary>
        /// 该DisplayGroup对应的Description
        /// </summary>
        public string DisplayGroupeDescription ;

        /// <summary>
        /// 是否在Search Admin UI 中显示该Display Group
        /// </summary>
        public bool DisplayGroupeInAdminUI ;

        /// <summary>
        /// 目标DisplayGroup描述的 Scopes的集合
        /// </summary>
        public List<AveDestinationScope> InnerScopeName;

        /// <summary>
        /// 是否是Default类型的Display Group
        /// </summary>
        public string Defalut ;

        /// <summary>
        /// 最后修改者
        /// </summary>
        public string LastModifiedBy ;

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime LastModifiedTime ;
    }
}
