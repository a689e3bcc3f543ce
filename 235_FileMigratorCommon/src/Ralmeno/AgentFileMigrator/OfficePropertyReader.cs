/*
 * Implements IFilePropertyReader with a DSOFile OleDocumentPropertiesClass and a file path, and
 * lists the Office summary properties in OfficeSummaryProerty.
 */
using System;
using System.Data.OleDb;
using DSOFile;
using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104248 $")]
    public class OfficePropertyReader: IFilePropertyReader
    {
        private OleDocumentPropertiesClass odpc;

        private string filePath;

        private static EvtaBex mLog;


    }

    /// <summary>
    /// Numbered from 1, so Author is 2 and WordCount is 33. Inserting a member mid-list renumbers
    /// every later one, and the default value 0 matches no member.
    /// </summary>
    public enum OfficeSummaryProerty
    {
        ApplicationName = 1,
        Author,
        ByteCount,
        Category,
        CharacterCount,
        CharacterCountWithSpaces,
        Comments,
        Company,
        DateCreated,
        DateLastPrinted,
        DateLastSaved,
        DigitalSignature,
        DocumentSecurity,
        HiddenSlideCount,
        Keywords,
        LastSavedBy,
        LineCount,
        Manger,
        MultimediaClipCount,
        NoteCount,
        PageCount,
        ParagraphCount,
        PresentationFormat,
        RevisionNumber,
        SharedDocument,
        SlidCount,
        Subject,
        Template,
        Thumbnail,
        Title,
        TotalEditTime,
        Version,
        WordCount
    }

}
