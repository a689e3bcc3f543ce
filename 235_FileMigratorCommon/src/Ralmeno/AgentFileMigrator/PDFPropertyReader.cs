/*
 * Holds PDF metadata beside a PDFShellInfoClass field: version, flags and permissions as uint,
 * plus title, subject, author, keywords, creator, producer and the creation and modification date
 * strings. Plain getters return stored values. The two Excel getters reformat a PDF date string
 * into UTC text through ToUtc and fall back to the raw string when parsing fails.
 */
using System;
using System.Globalization;
using Ralmeno.Common;
using PDFSHELLSERVERLib;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentFileMigrator
{
    public class PDFPropertyReader
    {
        private static EvtaBex mLog;

        private uint mPDFVersion;
        /// <summary>
        /// Returns the number as text, so an unset value gives "0".
        /// </summary>
        public string PDFFlags
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFFlags.ToString(); }
        }

        private uint mPDFFlags;
        public string PDFVersion
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFVersion.ToString(); }
        }

        private uint mPDFPermissions;

        private string mPDFTitle;

        private string mPDFCreationDate;

        private string mPDFModDate;

        private string mPDFSubject;

        private string mPDFAuthor;

        private string mPDFKeywords;

        private string mPDFCreator;

        public string PDFModDate
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFModDate; }
        }

        public string PDFModDateExcel
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                DateTime tempDate;
                // Example: "D:20100514093000+08'00'" becomes "20100514093000", dropping the offset
                // after '+'. Fields are taken by position: year 0-3, month 4-5, day 6-7, hour 8-9,
                // minute 10-11 and second 12-13, which gives "05/14/2010 09:30:00 g". Characters
                // past the fourteenth, such as +08'00' or Z, give the offset used for UTC. Fewer than 14 digits
                // make Substring throw ArgumentOutOfRangeException, and a null date throws
                // NullReferenceException.
                string modefiyDate = this.mPDFModDate.Split('+')[0].Replace("D:", "");

                modefiyDate = string.Format("{0}/{1}/{2} {3}:{4}:{5} g", modefiyDate.Substring(4, 2), modefiyDate.Substring(6, 2), modefiyDate.Substring(0, 4), modefiyDate.Substring(8, 2)
                                                                                , modefiyDate.Substring(10, 2), modefiyDate.Substring(12, 2));
                // TryParse uses the invariant culture, so the month comes first on every
                // machine. On failure the raw property value is returned.
                if (DateTime.TryParse(modefiyDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out tempDate))
                    return ToUtc(tempDate, this.mPDFModDate).ToString("yyyy-MM-ddTHH:mm:ssZ");
                else
                    return this.PDFModDate;
            }
        }

        public string PDFCreationDate
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFCreationDate; }
        }

        public string PDFCreationDateExcel
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                DateTime tempDate;
                // Same steps as PDFModDateExcel. Only positions 0 to 13 are read, so a '-' offset
                // or a Z that survives Split('+') does not disturb the date fields.
                string creDate = this.mPDFCreationDate.Split('+')[0].Replace("D:", "");

                creDate = string.Format("{0}/{1}/{2} {3}:{4}:{5} g", creDate.Substring(4, 2), creDate.Substring(6, 2), creDate.Substring(0, 4), creDate.Substring(8, 2)
                                                                            , creDate.Substring(10, 2), creDate.Substring(12, 2));
                // ToUtc receives the full original string, not creDate, so the offset removed by
                // Split still applies. In the output format, T and Z are literal characters, not
                // specifiers.
                if (DateTime.TryParse(creDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out tempDate))
                    return ToUtc(tempDate, this.mPDFCreationDate).ToString("yyyy-MM-ddTHH:mm:ssZ");
                else
                    return this.mPDFCreationDate;
            }
        }

        public string PDFTitle
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFTitle; }
        }

        public string PDFSubject
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFSubject; }
        }

        public string PDFAuthor
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFAuthor; }
        }

        public string PDFKeywords
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFKeywords; }
        }

        private string mPDFProducer;
        public string PDFCreator
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFCreator; }
        }

        public string PDFProducer
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mPDFProducer; }
        }


        /// <summary>
        /// Turns the parsed wall-clock time into UTC using the zone part of the PDF date; after
        /// "D:" is removed, position 14 holds the zone marker.
        /// </summary>
        private static DateTime ToUtc(DateTime value, string pdfDate)
        {
            string s = pdfDate.Replace("D:", "");
            if (s.Length > 14)
            {
                char sign = s[14];
                // Z means the time is already UTC, so only its Kind changes.
                if (sign == 'Z')
                    return DateTime.SpecifyKind(value, DateTimeKind.Utc);
                int hours;
                // NumberStyles.None accepts digits only, so "8'" or a space fails and falls
                // through to ToUniversalTime. Hours are not range-checked.
                if ((sign == '+' || sign == '-') && s.Length >= 17
                    && int.TryParse(s.Substring(15, 2), NumberStyles.None, CultureInfo.InvariantCulture, out hours))
                {
                    int minutes;
                    // Minutes sit at 18 and 19, past the character at 17; if they are absent or
                    // not digits they count as 0.
                    if (s.Length < 20 || !int.TryParse(s.Substring(18, 2), NumberStyles.None, CultureInfo.InvariantCulture, out minutes))
                        minutes = 0;
                    TimeSpan offset = new TimeSpan(hours, minutes, 0);
                    // Example: 20100514093000+08'00' parses as 09:30 with an offset of 8:00, and
                    // '+' subtracts it, giving 2010-05-14T01:30:00Z. For -05'00', 5 hours are
                    // added instead.
                    return DateTime.SpecifyKind(sign == '+' ? value - offset : value + offset, DateTimeKind.Utc);
                }
            }
            // With no usable offset, TryParse with DateTimeStyles.None yields an Unspecified kind,
            // which ToUniversalTime treats as the machine's local time.
            return value.ToUniversalTime();
        }

        private PDFSHELLSERVERLib.PDFShellInfoClass mPDFInfoClass;
    }
}
