// Stands in for the VSS requestor COM class of Interop.VSSDriverLib (the product's driver over
// Windows' Volume Shadow Copy Service, a device interface Mono lacks). The farm's VSS workers only
// create it; they call none of its members.
namespace VSSDriverLib
{
    public class VSSRequestorClass
    {
    }
}
