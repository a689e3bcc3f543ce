/*
 * Declares an internal IMessageProcessor implementation that holds a single private EvtaBex field,
 * mLog.
 */
namespace Ralmeno.VCSPFarm
{
    using Ralmeno.Common;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using Ralmeno.VCSPFarm.Common;

    internal class RestoreMemberMessageProcessor : IMessageProcessor
    {
        private EvtaBex mLog;
    }
}
