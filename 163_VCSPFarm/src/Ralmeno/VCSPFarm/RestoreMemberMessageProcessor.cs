/*
 * Declares an IMessageProcessor implementation whose only state is an EvtaBex field.
 */
namespace Ralmeno.VCSPFarm
{
    class RestoreMemberMessageProcessor : IMessageProcessor
    {
        Ralmeno.Common.EvtaBex mLog;
    }
}
