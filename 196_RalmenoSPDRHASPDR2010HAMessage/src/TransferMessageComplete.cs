/*
 * Adds only a static name; all other fields come from TransferMessage.
 */
using System.Xml.Serialization;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class TransferMessageComplete : TransferMessage
    {
        public static string MessageName = "TransferMessageComplete";
    }
}
