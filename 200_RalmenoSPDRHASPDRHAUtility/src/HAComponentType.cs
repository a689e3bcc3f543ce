using System;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// There are no explicit values, so ContentDB is 0 and CentralAdminDB is 6; reordering the
    /// members changes the numbers.
    /// </summary>
    public enum HAComponentType
    {
        ContentDB,//对应计划上级审批中的"Content"树。
        SSODB,    //对应计划上级审批中的"SSO"树中的与"AdminContent"树。
        SSPAdminContentDB,//对应计划上级审批中的"SSP"树中的与"AdminContent"树。
        SSPDB,//对应计划上级审批中的"SSP"树中的与"Content"树。
        SearchDB,//对应计划上级审批中的"SSP"树中的与"Index"树。
        ConfigDB, //对应计划上级审批中的"Configuration"树
        CentralAdminDB//对应计划上级审批中的"Configuration"树//AdminContentDB is based on up.
    }
}
