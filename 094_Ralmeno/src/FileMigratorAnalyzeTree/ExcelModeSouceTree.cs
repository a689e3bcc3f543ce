using System.Collections;


using Ralmeno.AgentFileMigrator;
using FileMigratorCommon;
using Ralmeno.Common;



namespace FileMigratorAnalyzeTree
{
    [AveVersion("$Revision: 111649 $")]
    public class ExcelModeSouceTree : SouceTree
    {
        #region Constant
        /// <summary>
        /// Two names cover the older and the newer workbook formats.
        /// </summary>
        public const string EXCELFILENAME = "DocAveFileMigrator.xls";
        public const string EXCELFILENAME1 = "DocAveFileMigrator.xlsx";
        #endregion
        
        public int mAnalyzedNum = 1;//从1开始，针对表格行数的判断
        public string mCreatFailMsg = string.Empty;

        private ExcelFileMigratorReport mReport;
        /// <summary>
        /// Created empty for each Excel tree instance.
        /// </summary>
        private Hashtable mPropertyMappingTable = new Hashtable();
    }
}
