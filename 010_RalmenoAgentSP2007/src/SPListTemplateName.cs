/*
 * Holds the display names of SharePoint list templates as plain string constants, such as
 * "Document Library" or "Custom List", rather than as numeric template ids. The class has only
 * constants and no behaviour, so callers pass or compare these strings directly. Each name must
 * match its text exactly, including spaces and case.
 */
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class SPListTemplateName
    {
        /// <summary>
        /// As a const, each value is built into calling code at compile time, so changing one
        /// requires recompiling every caller.
        /// </summary>
        public const string DocumentLibrary = "Document Library";
        public const string FormLibrary= "Form Library";
        public const string WikiPageLibrary = "Wiki Page Library";
        public const string PictureLibrary = "Picture Library";
        public const string Links = "Links";
        public const string Announcements = "Announcements";
        public const string Contacts = "Contacts";
        public const string Calendar = "Calendar";
        public const string DiscussionBoard = "Discussion Board";
        public const string Tasks = "Tasks";
        public const string ProjectTasks = "Project Tasks";
        public const string IssueTracking = "Issue Tracking";
        public const string CustomList = "Custom List";
        public const string CustomListInDatasheetView = "Custom List in Datasheet View";
        public const string Survey="Survey";
        public const string ConvertedForms = "Converted Forms";
        public const string TranslationManagementLibrary = "Translation Management Library";
        public const string DataConnectionLibrary = "Data Connection Library";
        /// <summary>
        /// Written as one word, unlike the spaced names around it, so comparisons must use this
        /// exact text.
        /// </summary>
        public const string DataSources = "DataSources";
        public const string LanguagesandTranslators = "Languages and Translators";
        public const string SlideLibrary = "Slide Library";
        public const string NoCodeWorkflows = "No Code Workflows";
        public const string ReportLibrary = "Report Library";
        public const string KPIList = "KPI List";
        public const string WorkflowHistory = "Workflow History";
        public const string CustomWorkflowProcess = "Custom Workflow Process";
    }
}
