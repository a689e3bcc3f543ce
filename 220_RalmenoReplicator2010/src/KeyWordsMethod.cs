/*
 * Class holding one static EvtaBex logger shared by all instances.
 */
using System.Xml.Serialization;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public class KeyWordsMethod
    {
        private static EvtaBex mLog;
    }
}
