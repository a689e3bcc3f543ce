/*
 * Lists 33 Office summary properties and declares a reader implementing IFilePropertyReader. Each
 * reader creates its own DSOFile OleDocumentPropertiesClass and keeps the path of the file it
 * works on.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using DSOFile;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Values run from 1 to 33 in alphabetical order with no gaps, so any int in that range casts
    /// to a named member. The default, 0, names none.
    /// </summary>
    public enum OfficeSummaryProerty : int
    {
        ApplicationName = 1,
        Author = 2,
        ByteCount = 3,
        Category = 4,
        CharacterCount = 5,
        CharacterCountWithSpaces = 6,
        Comments = 7,
        Company = 8,
        DateCreated = 9,
        DateLastPrinted = 10,
        DateLastSaved = 11,
        DigitalSignature = 12,
        DocumentSecurity = 13,
        HiddenSlideCount = 14,
        Keywords = 15,
        LastSavedBy = 16,
        LineCount = 17,
        Manger = 18,
        MultimediaClipCount = 19,
        NoteCount = 20,
        PageCount = 21,
        ParagraphCount = 22,
        PresentationFormat = 23,
        RevisionNumber = 24,
        SharedDocument = 25,
        SlidCount = 26,
        Subject = 27,
        Template = 28,
        Thumbnail = 29,
        Title = 30,
        TotalEditTime = 31,
        Version = 32,
        WordCount = 33
    }

    public partial class OfficePropertyReader:IFilePropertyReader
    {
        private OleDocumentPropertiesClass odpc = new OleDocumentPropertiesClass();
        private string filePath;
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");
    }
}
