// Stand-in for Microsoft.Office.Server.UserProfiles.ChoiceList, the choices of a profile property. The
// Sms farm's administration report only keeps a field of it; none of its members is named.
namespace Microsoft.Office.Server.UserProfiles
{
    public class ChoiceList
    {
    }
}
