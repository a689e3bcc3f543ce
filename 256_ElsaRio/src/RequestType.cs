namespace ElsaRio
{
    /// <summary>
    /// What a web part asks the agent for; its name picks the request message and the parser of the answer.
    /// </summary>
    public enum RequestType
    {
        ExportToDataSheetOptionRequest,
        NetworkAgentRequest,
        NetworkExportToDataSheetRequest,
        NetworkInitialLanguageResourceRequest,
        NetworkRequest,
        SearchUsageAspectRequest,
        SearchUsageFarmAgentRequest,
        SearchUsageInsertScopeDataForExportRequest,
        SearchUsageInsertTermDataForExportRequest,
        SearchUsageLoadTableDataRequest,
        SearchUsageResourceRequest,
        SearchUsageTimeHitsRequest,
        SharePointFarmAgentRequest,
        SharePointIndexServiceDetailDataRequest,
        SharePointIndexServiceInitialLanguageResourceRequest,
        SharePointIndexServiceProviderRequest,
        SharePointIndexServiceValueDataRequest,
        SystemSiteUsageDataListRequest,
        SystemSiteUsageLanguageResourceRequest,
        SystemSiteUsageScopeRequest,
        SystemSiteUsageSitesUrlAndTitleRequest,
        SystemSiteUsageUpdateDataBase
    }
}
