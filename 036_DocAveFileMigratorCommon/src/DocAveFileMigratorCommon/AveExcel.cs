/*
 * Holds the state of an Excel reader built on ExcelUtility over the Office interop objects: the
 * application, the open workbook and sheet, the header and filter lookups, the sheet sizes, and
 * the current row and sheet position, which start at zero. The log is static, so every instance
 * shares it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Ralmeno.AgentFileMigrator;
using Ralmeno.Common;

namespace DocAveFileMigratorCommon
{
    [AveVersion("$Revision: 111644 $")]
    public partial class AveExcel : ExcelUtility, IDisposable
    {
        #region Fields

        protected Microsoft.Office.Interop.Excel.Application mApp = null;
        protected Microsoft.Office.Interop.Excel.Workbook mCurrentWorkbook;
        protected Microsoft.Office.Interop.Excel.Worksheet mCurrentWorkSheet;
        protected Dictionary<String, Int32> mCurrentTableHeader;
        protected Dictionary<String, Boolean> mFilterTable;
        protected Dictionary<String, String> mSPTable;

        protected int mCurrentSheetColCount;
        protected int mCurrentSheetRowCount;
        protected int mCurrentRowIndex = 0;
        protected int mCurrentSheetIndex = 0;
        protected Sheets mExcelSheets;
        protected int mSheetCount = 0;
        protected static EvtaBex mLog;

        #endregion
    }
}
