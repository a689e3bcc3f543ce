/*
 * Each day takes one bit, so mo | fr gives 0x22.
 */
namespace Ralmeno.AgentSP2007
{
    public enum eRoomWeekDay
    {
        su = 0x01, mo = 0x2, tu = 0x4, we = 0x8, th = 0x10, fr = 0x20, sa = 0x40
    }
}
