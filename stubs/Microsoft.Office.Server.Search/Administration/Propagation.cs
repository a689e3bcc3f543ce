// Stand-in for Microsoft.Office.Server.Search.Administration.Propagation, the index propagation
// settings of a search application. The Sms farm's administration report only keeps a field of it;
// none of its members is named.
namespace Microsoft.Office.Server.Search.Administration
{
    public class Propagation
    {
    }
}
