// Stand-in for Microsoft.Office.Server.UserProfiles.MultiValueSeparator, the separator of a multi-
// valued profile property. The Sms farm's administration report only keeps a field of it; none of its
// members is named.
namespace Microsoft.Office.Server.UserProfiles
{
    public enum MultiValueSeparator
    {
    }
}
