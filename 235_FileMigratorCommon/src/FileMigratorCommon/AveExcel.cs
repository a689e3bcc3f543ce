/*
 * Holds Office interop Excel state: the application, the current workbook, its sheet collection
 * and current sheet, and the current sheet's header map. It also keeps row and column counts and
 * the current row and sheet indexes. It inherits the case-insensitive header map from ExcelUtility
 * and is declared IDisposable, so owners should dispose it.
 */
using System;
using System.Collections.Generic;

using Microsoft.Office.Interop.Excel;

using Ralmeno.Common;
using System.Runtime.CompilerServices;
namespace FileMigratorCommon
{
    [AveVersion("$Revision: 111649 $")]
    public class AveExcel : ExcelUtility, IDisposable
    {
        protected Application mApp;

        protected Microsoft.Office.Interop.Excel.Workbook mCurrentWorkbook;

        protected Microsoft.Office.Interop.Excel.Worksheet mCurrentWorkSheet;

        protected Dictionary<string, int> mCurrentTableHeader;

        protected Dictionary<string, bool> mFilterTable;

        protected Dictionary<string, string> mSPTable;

        protected int mCurrentSheetColCount;

        protected int mCurrentSheetRowCount;

        protected int mCurrentRowIndex;

        protected int mCurrentSheetIndex;

        protected Microsoft.Office.Interop.Excel.Sheets mExcelSheets;

        protected int mSheetCount;

        protected static EvtaBex mLog;
    }
}
