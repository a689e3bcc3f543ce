/*
 * Names five admin operations; an unset AdminAction field defaults to None (0).
 */
namespace Ralmeno.Sms.WebApplicationLevel
{
    enum AdminAction
    {
        None = 0,
        Add = 1,
        Edit = 2,
        Delete = 3,
        Get = 4
    }
}
