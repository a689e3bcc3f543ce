/*
 * DBNode with an integer weight that defaults to zero.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class StateDB : DBNode
    {
        public int mWeight;
    }
}
