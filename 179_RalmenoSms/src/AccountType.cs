/*
 * Bit flags classifying an account, as stored in UserDetail.accountType; each member is a separate
 * power of two.
 */
using System;

namespace Ralmeno.Sms
{
    [Flags]
    public enum AccountType
    {
        None = 0,
        ADUser = 1,
        ADGroup = 2,
        SharePointUser = 4,
        SharePointGroup = 8,
        FormUser = 16,
        LocalUser = 32,
        LocalGroup = 64,
        DeactiveUser = 128,
        DeletedUser = 256
    }
}
