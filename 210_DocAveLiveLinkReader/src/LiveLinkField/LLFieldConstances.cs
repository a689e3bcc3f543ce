/*
 * String constants: one field name, the content type names for folders, documents, milestones,
 * tasks, items and links, and the assembly path and class name of a task list event handler.
 */
namespace DocAveLiveLinkReader.LiveLinkField
{
    public class LLFieldConstances
    {
        /// <summary>
        /// A field name; every constant after it, up to the assembly path, is a content type name.
        /// </summary>
        public const string MossContentTypeField = "ContentTypeId";
        public const string FolderContentType = "LiveLink Folder";
        public const string FolderBaseContentType = "Folder";
        public const string FileBaseContentType = "Document";
        public const string MilestoneContentType = "Milestone";
        public const string TaskContentType = "Task";
        public const string ItemContentType = "Item";
        public const string DocumentLinkContentType = "Link to a Document";
        public const string ItemLinkContentType = "Link";

        /// <summary>
        /// %RalmeNo Home% is in environment-variable form and must be expanded before the path
        /// resolves.
        /// </summary>
        public const string TaskListItemEventHanderAssemblyPath = "%RalmeNo Home%\\bin\\AveLivelinkTaskEventHandler.dll";
        public const string TaskListItemEventHanderClassName = "Ralmeno.AgentSP2007.AveMilestoneEventReceiver";
    }
}
