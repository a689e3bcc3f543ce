/*
 * Holds private state for a QuickPlace report: three XML documents, the configuration and a text
 * writer.
 */
using System.IO;
using System.Xml;
using Ralmeno.Common;

namespace NorlaVex
{
    public class QuickPlaceReport
    {
        #region private field
        /// <summary>
        /// The value equals QPWorkerConst.QUICKPLACE_REPORT_NAME, so the two must be kept in step.
        /// </summary>
        private const string REPORT_FILE_NAME = "QuickPlaceReport.txt";
        private XmlDocument mReportDoc;
        private XmlDocument mReportErrorDoc;
        private XmlDocument mReportMessage;
        private QuickPlaceConfig mConfig;
        private StreamWriter mReportWriter;
        #endregion
    }
}
