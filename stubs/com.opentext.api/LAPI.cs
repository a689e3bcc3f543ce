// Stands in for OpenText Livelink's .NET API (namespace com.opentext.api): only the types the
// Livelink reader and browser name for their fields; they call none of their members.
namespace com.opentext.api
{
    public class LLSession
    {
    }

    public class LAPI_USERS
    {
    }
}
