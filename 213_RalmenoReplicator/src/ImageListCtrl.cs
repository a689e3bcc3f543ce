/*
 * Declares ImageListCtrl with a static EvtaBex instance keyed to its type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    public class ImageListCtrl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(ImageListCtrl));
    }
}
