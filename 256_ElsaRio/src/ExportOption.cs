/*
 * Carries the settings for one report export. The constructor fills the connection and report
 * location fields from name/value XML elements sent by the server.
 * WebPartUtility.ExportToDataSheet later fills in the export type, file name and parameter mode,
 * decrypts the password and rewrites RdlPath before the options reach the reporting web service.
 * ReportExecutionWebServiceUrl is derived again from ReportServerWebserviceUrl on each read.
 */
using System;
using System.Xml;
using System.Collections.Generic;
namespace ElsaRio
{
    internal class ExportOption
    {
        private string rdlPath;
        private string userName;
        private string password;
        private string domain;
        private string reportServerWebserviceUrl;
        private string reportExecutionWebServiceUrl;
        /// <summary>
        /// Starts empty, and the XML constructor never adds to it.
        /// </summary>
        private Dictionary<string, string> parameters = new Dictionary<string, string>();
        private bool reportServerMode = false;
        /// <summary>
        /// Defaults to empty, so when the server sends no "docliburl", the concatenation in
        /// ExportToDataSheet leaves RdlPath unchanged.
        /// </summary>
        private string reportServerDocLibUrl = string.Empty;
        private ExportType exportFileType;
        private string exportFileDefaultName;
        private string exportExtensionName ;
        private string exportDefaultFileFullName;
        /// <summary>
        /// Holds the text after the first underscore of the report name, a comma-separated list
        /// that SetDataSheetParameters splits into report parameters.
        /// </summary>
        private string exportParametersMode;
        public string RdlPath { get { return rdlPath; } set { rdlPath = value; } }
        public string UserName { get { return userName; } set { userName = value; } }
        public string Password { get { return password; } set { password = value; } }
        public string Domain { get { return domain; } set { domain = value; } }

        public string ReportServerWebserviceUrl { get { return reportServerWebserviceUrl; } set { reportServerWebserviceUrl = value; } }
        /// <summary>
        /// Whenever reportServerWebserviceUrl is non-empty, each read recomputes the stored value
        /// and overwrites it. A value given to the setter therefore only survives while that URL is
        /// null or empty.
        /// </summary>
        public string ReportExecutionWebServiceUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(reportServerWebserviceUrl))
                {

                    // The whole URL is lowercased before the replacements, so the result is
                    // lowercase; both service strings are mapped to the same execution string.
                    reportExecutionWebServiceUrl = reportServerWebserviceUrl.ToLowerInvariant()
                                                                            .Replace(
                                                                            RequestConst.REPORTING_SERVICE2005_STRING,
                                                                             RequestConst.REPORTING_EXECUTION2005_STRING)
                                                                                    .Replace(
                                                                            RequestConst.REPORTING_SERVICE2006_STRING,
                                                                             RequestConst.REPORTING_EXECUTION2005_STRING);
                }
                return reportExecutionWebServiceUrl;
            }
            set
            {
                reportExecutionWebServiceUrl = value;
            }
        }

        public bool ReportServerMode { get { return reportServerMode; } set { reportServerMode = value; } }
        public string ReportServerDocLibUrl { get { return reportServerDocLibUrl; } set { reportServerDocLibUrl = value; } }
        public Dictionary<string, string> Parameters { get {return parameters  ; } set { parameters = value; } }

        public ExportType ExportFileType { get { return exportFileType; } set { exportFileType = value; } }
        public string ExportFileDefaultName { get { return exportFileDefaultName; } set { exportFileDefaultName = value; } }
        public string ExportExtensionName { get { return exportExtensionName; } set { exportExtensionName = value; } }
        public string ExportDefaultFileFullName { get { return exportDefaultFileFullName; } set { exportDefaultFileFullName = value; } }
        public string ExportParametersMode { get { return exportParametersMode; } set { exportParametersMode = value; } }
        public ExportOption()
        { }
        /// <summary>
        /// Names are compared after ToLowerInvariant, so "UserName" and "username" both match. A
        /// missing name attribute reads as an empty string and matches nothing, unknown names are
        /// skipped, and a later duplicate overwrites an earlier one.
        /// </summary>
        public ExportOption(XmlNode dataElement)
        {
            if(dataElement!=null)
            {
                if(dataElement.ChildNodes!=null)
                {
                    // Every child must be an element, since the loop casts each one to XmlElement.
                    foreach (XmlElement element in dataElement.ChildNodes)
                    {
                        if (element.GetAttribute("name").ToLowerInvariant().Equals("username"))
                        {
                            this.userName = element.GetAttribute("value");
                        }
                        else if (element.GetAttribute("name").ToLowerInvariant().Equals("password"))
                        {
                            this.password = element.GetAttribute("value");
                        }
                        else if (element.GetAttribute("name").ToLowerInvariant().Equals("domain"))
                        {
                            this.domain = element.GetAttribute("value");
                        }
                        else if (element.GetAttribute("name").ToLowerInvariant().Equals("rdlpath"))
                        {
                            this.rdlPath = element.GetAttribute("value");
                        }
                        else if (element.GetAttribute("name").ToLowerInvariant().Equals("webservicepath"))
                        {
                            this.reportServerWebserviceUrl = element.GetAttribute("value");
                        }
                        else if (element.GetAttribute("name").ToLowerInvariant().Equals("reportservermode"))
                        {
                            // bool.Parse accepts only "true" or "false", ignoring case and
                            // surrounding whitespace; any other value throws FormatException out
                            // of the constructor.
                            this.reportServerMode = bool.Parse(element.GetAttribute("value"));
                        }
                        else if(element.GetAttribute("name").ToLowerInvariant().Equals("docliburl"))
                        {
                            this.reportServerDocLibUrl=element.GetAttribute("value");
                        }
                       

                    }
                }
            }
        }
    }
}
