namespace Ralmeno.Replicator
{
    /// <summary>
    /// Recipients of a conflict report. The two UserDefinedColumn fields hold column names, not
    /// addresses or user names.
    /// </summary>
    public class ConfilictReportMsg
    {  
        /// <summary>
        /// Conflict Report的创建者
        /// </summary>
        public string Creater ;

        /// <summary>
        /// Conflict Report的创建者的邮箱地址
        /// </summary>
        public string CreaterEmailAddress ;
        
        /// <summary>
        /// Conflict Report的最后更新者
        /// </summary>
        public string LastModifier ;

        /// <summary>
        /// Conflict Report的最后更新者的邮箱地址
        /// </summary>
        public string LastModifierEmailAddress ;

        /// <summary>
        /// Conflict Report的目标节点的管理员的姓名
        /// </summary>
        public string SiteAdmin ;

        /// <summary>
        /// Conflict Report的目标节点的管理员的邮箱地址
        /// </summary>
        public string SiteAdminEmailAddress;

        /// <summary>
        /// Conflict Report的定义在该目标节点的包含邮箱地址信息的列的列名
        /// </summary>
        public string UserDefinedColumnEmailAddress ;

        /// <summary>
        /// Conflict Report的定义在该目标节点的包含用户名信息的列的列名
        /// </summary>
        public string UserDefinedColumnEmailUserName ;

    }
}
