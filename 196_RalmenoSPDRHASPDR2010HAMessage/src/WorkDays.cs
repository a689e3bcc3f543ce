/*
 * One bit per day, so days combine with OR; for example, Monday | Friday is 0x22.
 */
using System.Xml.Serialization;
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public enum WorkDays
    {
        Sunday = 0x01,
        Monday = 0x02,
        Tuesday = 0x04,
        Wednesday = 0x08,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40
    }
}
