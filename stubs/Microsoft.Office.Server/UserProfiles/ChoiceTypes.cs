// Stand-in for Microsoft.Office.Server.UserProfiles.ChoiceTypes, the kind of a profile property's
// choice list. The Sms farm's administration report only keeps a field of it; none of its members is
// named.
namespace Microsoft.Office.Server.UserProfiles
{
    public enum ChoiceTypes
    {
    }
}
