/*
 * Builds, on first read, a table that maps each known metadata column header in lower case to its
 * canonical spelling, so a header can be matched regardless of case. The configuration's ExcelType
 * decides which set of headers goes in. Nomal selects the file-property and PDF-property columns;
 * any other value, Windows2008 included, selects the larger content-management set. The table is
 * cached in a public field, so the choice is made once per instance. A later change to ExcelType
 * has no effect unless the field is first set back to null.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Ralmeno.AgentFileMigrator;
using Ralmeno.Common;

namespace DocAveFileMigratorCommon
{
    [AveVersion("$Revision: 103705 $")]
    public partial class ExcelUtility
    {
        /// <summary>
        /// Backing store for the lazy table. It is public, so other code can read, replace or clear
        /// it, and clearing it to null makes the next read rebuild the table from the current
        /// ExcelType.
        /// </summary>
        public Dictionary<String, String> mInsensitiveTableHeader;
        /// <summary>
        /// Keys are lower-cased header names and values are the constants as written, so a caller
        /// that lowers a header's text gets back the constant's exact spelling.
        /// </summary>
        public Dictionary<String, String> InsensitiveTableHeader
        {
            get
            {
                // Only a read that finds the field null builds the table. Every later read returns
                // the same dictionary object, including any changes made to it.
                if (null == mInsensitiveTableHeader)
                {
                    // Only the exact value Nomal takes this branch. Windows2008, or a zero value
                    // that matches neither named member, goes to the else branch.
                    if (mConfig.ExcelType == ExcelType.Nomal)
                    {
                        // Dictionary.Add throws ArgumentException on a repeated key, so every
                        // constant in this branch must stay distinct after lower-casing, or the
                        // first read fails.
                        mInsensitiveTableHeader = new Dictionary<String, String>();
                        // ToString on a string returns that same string, so these first four
                        // entries are lower-cased exactly as the later ones are.
                        mInsensitiveTableHeader.Add(FileMigratorConstant.HTTPTRANSFERURLCOLOPTION.ToString().ToLower(), FileMigratorConstant.HTTPTRANSFERURLCOLOPTION);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.FILECOLOPTION.ToString().ToLower(), FileMigratorConstant.FILECOLOPTION);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.FILENAMECOLOPTION.ToString().ToLower(), FileMigratorConstant.FILENAMECOLOPTION);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.EXTENSION.ToString().ToLower(), FileMigratorConstant.EXTENSION);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.ATTACHMENTS.ToLower(), FileMigratorConstant.ATTACHMENTS);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.FILESIZE.ToLower(), FileMigratorConstant.FILESIZE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.FILECREATEDDATE.ToLower(), FileMigratorConstant.FILECREATEDDATE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.FILEMODIFIEDDATE.ToLower(), FileMigratorConstant.FILEMODIFIEDDATE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.FILEPATHOPTION.ToLower(), FileMigratorConstant.FILEPATHOPTION);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.TITLE.ToLower(), FileMigratorConstant.TITLE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.SUBJECT.ToLower(), FileMigratorConstant.SUBJECT);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.KEYWORDS.ToLower(), FileMigratorConstant.KEYWORDS);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.CATEGORY.ToLower(), FileMigratorConstant.CATEGORY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.AUTHOR.ToLower(), FileMigratorConstant.AUTHOR);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PUBLISHDATE.ToLower(), FileMigratorConstant.PUBLISHDATE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.COMPANY.ToLower(), FileMigratorConstant.COMPANY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.LASTSAVEDBY.ToLower(), FileMigratorConstant.LASTSAVEDBY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.CONTENTSTATUS.ToLower(), FileMigratorConstant.CONTENTSTATUS);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.COMMENTS.ToLower(), FileMigratorConstant.COMMENTS);
                        // The PDF fields have their own keys, apart from TITLE, SUBJECT and AUTHOR
                        // above, so both sets can be recognised as distinct columns.
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PDFTITLE.ToLower(), FileMigratorConstant.PDFTITLE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PDFDATECREATED.ToLower(), FileMigratorConstant.PDFDATECREATED);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PDFDATEMODIFIED.ToLower(), FileMigratorConstant.PDFDATEMODIFIED);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PDFSUBJECT.ToLower(), FileMigratorConstant.PDFSUBJECT);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PDFAUTHOR.ToLower(), FileMigratorConstant.PDFAUTHOR);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PDFKEYWORDS.ToLower(), FileMigratorConstant.PDFKEYWORDS);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PDFCREATOR.ToLower(), FileMigratorConstant.PDFCREATOR);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PDFPRODUCER.ToLower(), FileMigratorConstant.PDFPRODUCER);
                        // SOURCELASTMODIFIEDBY and ACLINFO close both branches, so these two
                        // headers are recognised whichever ExcelType is set.
                        mInsensitiveTableHeader.Add(FileMigratorConstant.SOURCELASTMODIFIEDBY.ToLower(), FileMigratorConstant.SOURCELASTMODIFIEDBY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.ACLINFO.ToLower(), FileMigratorConstant.ACLINFO);
                    }
                    else
                    {
                        // This branch serves Windows2008 and every other value that is not Nomal.
                        // It shares CATEGORY, FILESIZE, PUBLISHDATE, SOURCELASTMODIFIEDBY and
                        // ACLINFO with the Nomal set.
                        mInsensitiveTableHeader = new Dictionary<String, String>();
                        mInsensitiveTableHeader.Add(FileMigratorConstant.VERSION.ToLower(), FileMigratorConstant.VERSION);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.CATEGORY.ToLower(), FileMigratorConstant.CATEGORY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PUBLISHCONTENTTITLE.ToLower(), FileMigratorConstant.PUBLISHCONTENTTITLE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.CHECKEDOUTBY.ToLower(), FileMigratorConstant.CHECKEDOUTBY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.CHECKEDOUTTO.ToLower(), FileMigratorConstant.CHECKEDOUTTO);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.UPTOPPATH.ToLower(), FileMigratorConstant.UPTOPPATH);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.CREATEDDATE.ToLower(), FileMigratorConstant.CREATEDDATE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.IDENTIFIER.ToLower(), FileMigratorConstant.IDENTIFIER);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.STOCKSCLASSIFICATION.ToLower(), FileMigratorConstant.STOCKSCLASSIFICATION);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.LANGUAGE.ToLower(), FileMigratorConstant.LANGUAGE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.COPYRIGHT.ToLower(), FileMigratorConstant.COPYRIGHT);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.IMAGEBRIEF.ToLower(), FileMigratorConstant.IMAGEBRIEF);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.EXPIRATIONDATE.ToLower(), FileMigratorConstant.EXPIRATIONDATE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.OWNER.ToLower(), FileMigratorConstant.OWNER);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.DATEAPPROVED.ToLower(), FileMigratorConstant.DATEAPPROVED);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.LOCATIONSSC.ToLower(), FileMigratorConstant.LOCATIONSSC);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.FILENAME.ToLower(), FileMigratorConstant.FILENAME);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.CREATEDBY.ToLower(), FileMigratorConstant.CREATEDBY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PAGEWIDTH.ToLower(), FileMigratorConstant.PAGEWIDTH);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.APPROVEDBY.ToLower(), FileMigratorConstant.APPROVEDBY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.REPOSITORYID.ToLower(), FileMigratorConstant.REPOSITORYID);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.CHECKEDIN.ToLower(), FileMigratorConstant.CHECKEDIN);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.ACCEPTEDBY.ToLower(), FileMigratorConstant.ACCEPTEDBY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.QUALITY.ToLower(), FileMigratorConstant.QUALITY);
                        // LASTMODIFIEDBY and SOURCELASTMODIFIEDBY both go into this branch, so
                        // their texts must differ once lowered, or Add throws on the second one.
                        mInsensitiveTableHeader.Add(FileMigratorConstant.LASTMODIFIEDBY.ToLower(), FileMigratorConstant.LASTMODIFIEDBY);
                        // FILESIZE appears in both branches. Only one branch runs per build, so
                        // the shared key causes no clash.
                        mInsensitiveTableHeader.Add(FileMigratorConstant.FILESIZE.ToLower(), FileMigratorConstant.FILESIZE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.IMPORTDATE.ToLower(), FileMigratorConstant.IMPORTDATE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.PUBLISHDATE.ToLower(), FileMigratorConstant.PUBLISHDATE);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.IMAGEHEIGHT.ToLower(), FileMigratorConstant.IMAGEHEIGHT);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.IMPORTEDBY.ToLower(), FileMigratorConstant.IMPORTEDBY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.RESOLUTION.ToLower(), FileMigratorConstant.RESOLUTION);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.SOURCELASTMODIFIEDBY.ToLower(), FileMigratorConstant.SOURCELASTMODIFIEDBY);
                        mInsensitiveTableHeader.Add(FileMigratorConstant.ACLINFO.ToLower(), FileMigratorConstant.ACLINFO);
                    }
                }
                // Returns the cached dictionary itself, not a copy, so an entry a caller adds
                // stays in place for every later reader of this instance.
                return mInsensitiveTableHeader;
            }
        }
    }
}
