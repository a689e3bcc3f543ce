namespace Ralmeno.Common
{
    /// <summary>
    /// Values run without gaps from 0 to 65 and the next category takes 66. Entries whose remarks
    /// say Unused are still numbered, so removing one would shift every value after it if the
    /// numbers were made implicit.
    /// </summary>
    [AveVersion("$Revision: 103701 $")]
    public enum TraceCategory: int
    {
        /// <summary>
        /// BackupNode
        /// <remarks>_V175</remarks>
        /// </summary>
        BackupNode = 0,

        /// <summary>
        /// EndBackup
        /// <remarks>_V175</remarks>
        /// </summary>
        EndBackup = 1,

        /// <summary>
        /// EndBackupReport
        /// <remarks>_V175</remarks>
        /// </summary>
        EndBackupReport = 2,

        /// <summary>
        /// BackupFolder
        /// <remarks>_V175</remarks>
        /// </summary>
        BackupFolder = 3,

        /// <summary>
        /// BackupWeb
        /// <remarks>_V175</remarks>
        /// </summary>
        BackupWeb = 4,

        /// <summary>
        /// BackupList
        /// <remarks>_V175</remarks>
        /// </summary>
        BackupList = 5,
        
        /// <summary>
        /// BackupSite
        /// <remarks>Unused</remarks>
        /// </summary>
        BackupSite = 6,

        /// <summary>
        /// RestoreNode
        /// <remarks>_V175</remarks>
        /// </summary>
        RestoreNode = 7,

        /// <summary>
        /// RestoreFolder
        /// <remarks>_V175</remarks>
        /// </summary>
        RestoreFolder = 8,

        /// <summary>
        /// RestoreWeb
        /// <remarks>_V175</remarks>
        /// </summary>
        RestoreWeb = 9,

        /// <summary>
        /// RestoreList
        /// <remarks>_V175</remarks>
        /// </summary>
        RestoreList = 10,

        /// <summary>
        /// RestoreSite
        /// <remarks>Unused</remarks>
        /// </summary>
        RestoreSite = 11,

        /// <summary>
        /// RestoreItem
        /// <remarks>_V175</remarks>
        /// </summary>
        RestoreItem = 12,

        /// <summary>
        /// RestoreCompare
        /// <remarks>_V175</remarks>
        /// </summary>
        RestoreCompare = 13,

        /// <summary>
        /// MappingTotal
        /// <remarks>_V175</remarks>
        /// </summary>
        MappingTotal = 14,

        /// <summary>
        /// WebJobDiscover
        /// <remarks>_V175</remarks>
        /// </summary>
        WebJobDiscover = 15,

        /// <summary>
        /// WebJobTestRun
        /// <remarks>_V175</remarks>
        /// </summary>
        WebJobTestRun = 16,

        /// <summary>
        /// WebJobProcess
        /// <remarks>_V175</remarks>
        /// </summary>
        WebJobProcess = 17,

        /// <summary>
        /// WebJobSyncDel
        /// <remarks>_V175</remarks>
        /// </summary>
        WebJobSyncDel = 18,

        /// <summary>
        /// TwoWayDesignPriSend
        /// <remarks>_V175</remarks>
        /// </summary>
        TwoWayDesignPriSend = 19,

        /// <summary>
        /// TwoWayDesignSecSend
        /// <remarks>_V175</remarks>
        /// </summary>
        TwoWayDesignSecSend = 20,

        /// <summary>
        /// TwoWayPriSend
        /// <remarks>_V175</remarks>
        /// </summary>
        TwoWayPriSend = 21,

        /// <summary>
        /// TwoWaySecSend
        /// <remarks>_V175</remarks>
        /// </summary>
        TwoWaySecSend = 22,

        /// <summary>
        /// OneWayPriSend
        /// <remarks>_V175</remarks>
        /// </summary>
        OneWayPriSend = 23,

        /// <summary>
        /// VersionLevelDiscover
        /// <remarks>_V175</remarks>
        /// </summary>
        VersionLevelDiscover = 24,

        /// <summary>
        /// SecondaryThread
        /// <remarks>_V175</remarks>
        /// </summary>
        SecondaryThread = 25,

        /// <summary>
        /// BackupItem
        /// <remarks>Unused</remarks>
        /// </summary>
        BackupItem = 26,

        /// <summary>
        /// RestoreDetail
        /// <remarks>Unused</remarks>
        /// </summary>
        RestoreDetail = 27,

        /// <summary>
        /// Networks
        /// <remarks>Unused</remarks>
        /// </summary>
        Networks = 28,

        /// <summary>
        /// SQLQuerys
        /// <remarks>Unused</remarks>
        /// </summary>
        SQLQuerys = 29,

        /// <summary>
        /// BackupOneItem
        /// <remarks>DOM method</remarks>
        /// </summary>
        BackupOneItem = 30,

        /// <summary>
        /// OpenWebApp
        /// <remarks>_V60</remarks>
        /// </summary>
        OpenWebApp = 31,

        /// <summary>
        /// GetDocId1
        /// <remarks>SP.GetDocumentIds</remarks>
        /// </summary>
        GetDocId1 = 32,

        /// <summary>
        /// GetDocId2
        /// <remarks>UserCode.GetDocumentIds</remarks>
        /// </summary>
        GetDocId2 = 33,

        /// <summary>
        /// Time used to commit changes to database
        /// </summary>
        GolbalCommit = 34,

        /// <summary>
        /// Time used to serialize DataSet to file
        /// </summary>
        SerialToFile = 35,

        /// <summary>
        /// Time used to deserialize DataSet from file
        /// </summary>
        DeSerialFile = 36,
        /// <summary>
        /// 查找 sites 的时间
        /// </summary>
        FindSites = 37,
        /// <summary>
        /// 查找list的时间
        /// </summary>
        FindLists = 38,
        /// <summary>
        /// 获取一个web的数据时间
        /// </summary>
        FindWebs = 39,
        /// <summary>
        /// 仅仅是web对象的时间
        /// </summary>
        FindWebs1 = 40,
        /// <summary>
        /// 批量方式Web集合枚举获取一个Web的数据的时间
        /// </summary>
        FindWebs2 = 41,
        /// <summary>
        /// ChangeLog判重的时间，ChangeCollection转换的时间
        /// </summary>
        GetChangeLog = 42,
        /// <summary>
        /// GetFolder占用的时间，
        /// </summary>
        GetFolder = 43,
        /// <summary>
        /// SaveDisToDB 保存分发的时间
        /// </summary>
        SaveDisToDB = 44,
        /// <summary>
        /// ProcessOneList每个的时间
        /// </summary>
        ProcessOneList = 45,
        /// <summary>
        /// 总的调用时间 TotalTime
        /// </summary>
        TotalTime = 46,
        /// <summary>
        /// 打开站点集、站点、列表、网站的时间 OpenSites
        /// </summary>
        OpenSites = 47,
        /// <summary>
        /// 得到文档的信息，主要查其property的信息 GetDocInfo
        /// </summary>
        GetDocInfo = 48,
        /// <summary>
        /// 得到自定义含有内容的数据   GetUDInfo
        /// </summary>
        GetUDInfo = 49,
        /// <summary>
        /// 循环遍历保存分发的时间  DoForDis
        /// </summary>
        DoForDis = 50,
        /// <summary>
        /// 循环遍历保存分发的时间 CLD  DoForCLDDis
        /// </summary>
        DoForCLDDis = 51,
        /// <summary>
        /// 正式分发的时间  FormalDis
        /// </summary>
        FormalDis = 52,
        /// <summary>
        /// 正式分发CLD的时间  FormalDisCLD
        /// </summary>
        FormalDisCLD = 53,
        /// <summary>
        /// Has no description of its own; it sits between FormalDisCLD and DetailApp in the
        /// numbering.
        /// </summary>
        PreDisCLD = 54,
        /// <summary>
        /// 遍历应用程序用时  DetailApp
        /// </summary>
        DetailApp = 55,
        /// <summary>
        /// 遍历站点集的用时 DetailSite
        /// </summary>
        DetailSite = 56,
        /// <summary>
        /// 遍历站点的用时 DetailWeb
        /// </summary>
        DetailWeb = 57,
        /// <summary>
        /// 遍历List的用时 DetailList
        /// </summary>
        DetailList = 58,
        /// <summary>
        /// select full web   FullWebSel
        /// </summary>
        FullWebSel = 59,
        /// <summary>
        /// select  full list 的用时 FullListSel
        /// </summary>
        FullListSel = 60,
        /// <summary>
        /// select full sitencol 的用时 FullSiteSel
        /// </summary>
        FullSiteSel = 61,
        /// <summary>
        /// Smalljob执行的总时间 ,WebJobTotal
        /// </summary>
        WebJobTotal = 62,
        /// <summary>
        /// Mapping的前置准备工作的总时间  MappingPreTotal
        /// </summary>
        MappingPreTotal = 63,
        /// <summary>
        /// WebJobProcess_TransReport Report 传输的时间  TransReport = 64,
        /// </summary>
        TransReport = 64,
        /// <summary>
        /// WebJobProcessDesign 设计分发列表的总时间 WebJobProcessDesign = 65,
        /// </summary>
        WebJobProcessDesign = 65,
    }
}
