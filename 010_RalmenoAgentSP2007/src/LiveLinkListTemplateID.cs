/*
 * String template ids; Discussion, TaskList, Channel and Poll match the integers of the same names
 * in LLColumnMappingManager's LLTypeID, and DocumentLibrary "0" matches its Folder, but as strings
 * they need parsing to compare with those.
 */
namespace Ralmeno.AgentSP2007
{
    public class LiveLinkListTemplateID
    {
        public const string Discussion = "215";

        public const string TaskList = "204";

        public const string Channel = "207";

        public const string DocumentLibrary = "0";

        public const string Poll = "218";
    }
}
