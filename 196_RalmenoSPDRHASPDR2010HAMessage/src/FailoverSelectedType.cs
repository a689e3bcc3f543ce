/*
 * A two-state flag in which NotSelected is 0, so it is the default value.
 */
using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public enum FailoverSelectedType
    {
        NotSelected,
        Selected
    }
}
