using System;

namespace Ralmeno.AgentFileMigrator
{
    #region System Property Infomation Field

    /// <summary>
    /// Only the first two values are explicit and the rest count up from 2. For example, ByteCount
    /// is 3, Category 4 and WordCount 33.
    /// </summary>
    public enum OfficeSummaryProerty
    {           
        ApplicationName = 0x00000001,		//  VT_LPSTR
        Author = 0x00000002,		//  VT_LPSTR
        /// <summary>
        /// Inserting or reordering a member renumbers every later one, so append new members at the
        /// end.
        /// </summary>
        ByteCount,		//	VT_I4
        Category,				//	VT_LPSTR
        CharacterCount,	//	VT_I4
        CharacterCountWithSpaces,	//	VT_I4
        Comments,	//VT_LPSTR
        Company,	//VT_LPSTR
        DateCreated,		//	VT_FILETIME (UTC)
        DateLastPrinted,		//	VT_FILETIME (UTC)
        DateLastSaved,		//	VT_FILETIME (UTC)
        DigitalSignature,	//	VT_BLOB
        DocumentSecurity, //	VT_I4
        HiddenSlideCount, //	VT_I4
        Keywords, //	VT_LPSTR
        LastSavedBy, //	VT_LPSTR
        LineCount, //	VT_I4
        Manger, //	VT_LPSTR
        MultimediaClipCount, //	VT_I4
        NoteCount,  //	VT_I4
        PageCount,  //	VT_I4
        ParagraphCount, //	VT_I4
        PresentationFormat, //	VT_LPSTR 
        RevisionNumber, //	VT_LPSTR
        SharedDocument, // 	VT_BOOL
        SlidCount, //	VT_I4
        Subject, //	VT_LPSTR
        Template, //	VT_LPSTR
        Thumbnail, //	VT_CF
        Title, //	VT_LPSTR
        TotalEditTime, //	VT_I8
        Version, //	VT_I4
        WordCount //	VT_I4
    }

    #endregion
}
