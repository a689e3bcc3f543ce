/*
 * Contract for tree nodes that convert to and from XML. ToObject returns nothing, so it fills the
 * instance it is called on, and Clone returns object, which callers must cast.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public interface ITreeNode
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string ToXML();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ToObject(string xml);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        object Clone();
    }
}
