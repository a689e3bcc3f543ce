/*
 * Declares a handler class holding only one static EvtaBex field.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentContentReplicator_Native {
    public class ContentReplicatorFileHandler {
        static EvtaBex mLog;
    }
}
