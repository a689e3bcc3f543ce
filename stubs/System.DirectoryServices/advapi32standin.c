/* Stand-in for Windows' advapi32.dll as DocAveCheckADUserAndGroup.exe calls it (mapped to this library in
   its .exe.config; built beside System.DirectoryServices' stand-in). LogonUser: there is no Windows logon
   here, so every logon fails with ERROR_LOGON_FAILURE and the caller goes on to its own fallback.
   LookupAccountSid: answered by the directory stand-in, which hands in its account lookup when it loads
   its directory (SetAccountLookup); before that no SID is mapped. Strings are UTF-16, as the callers
   marshal them (CharSet.Unicode). */
#include <errno.h>
#include <stdint.h>

typedef int (*account_lookup)(const unsigned char *sid, uint16_t *name, int *cch_name, uint16_t *domain, int *cch_domain, int *use);

static account_lookup lookup;

void SetAccountLookup(account_lookup f)
{
    lookup = f;
}

int LogonUser(const uint16_t *user, const uint16_t *domain, const uint16_t *password, int type, int provider, void **token)
{
    errno = 1326; /* ERROR_LOGON_FAILURE */
    return 0;
}

/* The lookup answers 1, or a Win32 error as a negative number (ERROR_NONE_MAPPED, ERROR_INSUFFICIENT_BUFFER). */
int LookupAccountSid(const uint16_t *system, const unsigned char *sid, uint16_t *name, int *cch_name,
                     uint16_t *domain, int *cch_domain, int *use)
{
    int r = lookup ? lookup(sid, name, cch_name, domain, cch_domain, use) : -1332;
    if (r < 0)
    {
        errno = -r;
        return 0;
    }
    return 1;
}
