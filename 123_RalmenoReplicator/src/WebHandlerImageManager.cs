/*
 * WebHandlerImageManager holds an original and a current WebHandlerImage, the URL and GUID
 * relations, the assembly and handler class names, and static add and remove command strings.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class WebHandlerImageManager
    {
        private static EvtaBex mLog;

        private UrlAndGuidRelations mUrlAndRelations;

        private WebHandlerImage mOriginalImage;

        private WebHandlerImage mCurrentImage;

        private string mAssemblyName;

        private string[] mEventHandlerClassNames;

        private static string AddEventCmd;

        private static string RemoveEventCmd;
    }
}
