// Stands in for the interop of the native message converter COM server (namespace DocAveConverter20),
// which converts Outlook messages for the public folder migrators: the code keeps CMsgConverterClass only
// in fields and calls none of its members, so it is plain.
namespace DocAveConverter20
{
    public class CMsgConverterClass
    {
    }
}
