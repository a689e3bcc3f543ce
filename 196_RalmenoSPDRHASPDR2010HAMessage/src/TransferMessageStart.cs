/*
 * Has the same fields as TransferMessage; only the static name differs from
 * TransferMessageComplete.
 */
using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class TransferMessageStart : TransferMessage
    {
        public static string MessageName = "TransferMessageStart";
    }
}
