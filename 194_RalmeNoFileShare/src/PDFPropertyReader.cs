/*
 * Keeps a PDF's document properties, read through the PDFSHELLSERVERLib shell info COM class, in
 * private fields and exposes them as strings. Version and flags are unsigned numbers turned into
 * text. Title, subject, author, keywords, creator, producer and the two dates come back as stored.
 * Each date also has an Excel form wrapped in a fixed prefix and suffix.
 */
using PDFSHELLSERVERLib;
using System.Runtime.CompilerServices;

using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    public class PDFPropertyReader
    {
        #region Field
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");

        #region PDF document property
        /// <summary>
        /// The unsigned values never read as null; when unset, their properties give "0".
        /// </summary>
        private uint mPDFVersion;
        private uint mPDFFlags;
        private uint mPDFPermissions;
        private string mPDFTitle;
        private string mPDFCreationDate;
        private string mPDFModDate;
        private string mPDFSubject;
        private string mPDFAuthor;
        private string mPDFKeywords;
        private string mPDFCreator;
        private string mPDFProducer;

        PDFShellInfoClass mPDFInfoClass;
        #endregion
        #endregion

        #region Method

        #region PDF document property
        public string PDFFlags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFFlags.ToString(); }
        }
        public string PDFVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFVersion.ToString(); }
        }
        /// <summary>
        /// Both branches of the test yield the field, so the stored text or null comes back
        /// unchanged. The other plain string properties behave the same way.
        /// </summary>
        public string PDFModDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFModDate == null ? null : mPDFModDate; }
        }
        /// <summary>
        /// Prepends "D:" and appends "00", so a stored "abc" becomes "D:abc00". Null stays null
        /// instead of becoming "D:00".
        /// </summary>
        public string PDFModDateExcel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (mPDFModDate == null) ? null : "D:" + mPDFModDate + "00"; ; }
        }
        public string PDFCreationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFCreationDate == null ? null : mPDFCreationDate; }
        }
        /// <summary>
        /// Applies the wrapping of PDFModDateExcel to the creation date.
        /// </summary>
        public string PDFCreationDateExcel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (mPDFCreationDate == null) ? null : "D:" + mPDFCreationDate + "00"; }
        }
        public string PDFTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFTitle == null ? null : mPDFTitle; }
        }
        public string PDFSubject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFSubject == null ? null : mPDFSubject; }
        }
        public string PDFAuthor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFAuthor == null ? null : mPDFAuthor; }
        }
        public string PDFKeywords
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFKeywords == null ? null : mPDFKeywords; }
        }
        public string PDFCreator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFCreator == null ? null : mPDFCreator; }
        }
        public string PDFProducer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPDFProducer == null ? null : mPDFProducer; }
        }
        #endregion
        #endregion
    }
}
