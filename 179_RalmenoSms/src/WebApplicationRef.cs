/*
 * A FarmObjectRef that adds the web application's default URL.
 */
namespace Ralmeno.Sms
{
    public class WebApplicationRef : FarmObjectRef
    {
        public string DefaultUrl;
    }
}
