/*
 * Fields for PDF document information next to a PDFSHELLSERVERLib info object. Version, flags and
 * permissions are unsigned integers; title, dates, subject, author, keywords, creator and producer
 * are strings. The log is static.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Xml.Xsl;
using Ralmeno.Common;
using DocAveFileMigratorCommon;

namespace Ralmeno.AgentFileMigrator
{
    public class PDFPropertyReader
    {
        #region Fields

        private static EvtaBex mLog;

        #region The PDFShell property infomation

        uint mPDFVersion;
        uint mPDFFlags;
        uint mPDFPermissions;
        String mPDFTitle;
        String mPDFCreationDate;
        String mPDFModDate;
        String mPDFSubject;
        String mPDFAuthor;
        String mPDFKeywords;
        String mPDFCreator;
        String mPDFProducer;
        PDFSHELLSERVERLib.PDFShellInfoClass mPDFInfoClass;

        #endregion

        #endregion
    }
}
