/* Stand-in for Windows' advapi32.dll as the library's code and DocAveCheckADUserAndGroup.exe call it (mapped to
   this library in Ralmeno.dll.config and 054's .exe.config; built beside System.DirectoryServices' stand-in).
   LogonUser (LogonUserA for the callers' ANSI strings, which Mono passes as UTF-8, LogonUserW for UTF-16):
   succeeds for an account of the directory file (ADSTANDIN_DIRECTORY, read at each logon) with that password in
   the domain of that DNS or NetBIOS name, else fails with ERROR_LOGON_FAILURE; the token is this process's own
   user id, which Mono's WindowsIdentity takes as a user. CloseHandle (kernel32's, mapped for that token) succeeds.
   LookupAccountSid: answered by the directory stand-in, which hands in its account lookup when it loads
   its directory (SetAccountLookup); before that no SID is mapped. Its strings are UTF-16, as 054 marshals
   them (CharSet.Unicode). */
#include <errno.h>
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

typedef int (*account_lookup)(const unsigned char *sid, uint16_t *name, int *cch_name, uint16_t *domain, int *cch_domain, int *use);

static account_lookup lookup;

void SetAccountLookup(account_lookup f)
{
    lookup = f;
}

/* Copies the value of the attribute of that name of the element at tag into out, its entities decoded. */
static int attr(const char *tag, const char *name, char *out, size_t size)
{
    static const char *entities[] = { "&amp;", "&lt;", "&gt;", "&quot;", "&apos;" };
    const char *p = tag + strcspn(tag, " \t\r\n/>");
    while (*(p += strspn(p, " \t\r\n")) != '/' && *p != '>' && *p != '\0')
    {
        const char *eq = strchr(p, '='), *end;
        size_t i = 0;
        if (eq == NULL || (eq[1] != '"' && eq[1] != '\'') || (end = strchr(eq + 2, eq[1])) == NULL)
            return 0;
        if ((size_t)(eq - p) == strlen(name) && strncmp(p, name, eq - p) == 0)
        {
            for (p = eq + 2; p < end && i + 1 < size; p++)
            {
                int e = 0;
                while (e < 5 && strncmp(p, entities[e], strlen(entities[e])) != 0)
                    e++;
                out[i++] = e < 5 ? "&<>\"'"[e] : *p;
                p += e < 5 ? strlen(entities[e]) - 1 : 0;
            }
            out[i] = '\0';
            return 1;
        }
        p = end + 1;
    }
    return 0;
}

static int is_element(const char *p, const char *name)
{
    return strncmp(p, name, strlen(name)) == 0 && strchr(" \t\r\n/>", p[strlen(name)]) != NULL;
}

/* Whether the directory file holds the account (UTF-8 strings) with that password. */
static int has_account(const char *user, const char *domain, const char *password)
{
    const char *path = getenv("ADSTANDIN_DIRECTORY");
    FILE *f = path ? fopen(path, "rb") : NULL;
    char *text, *p, value[1024];
    long length;
    int in_domain = 0, found = 0;
    if (f == NULL)
        return 0;
    fseek(f, 0, SEEK_END);
    length = ftell(f);
    rewind(f);
    text = calloc(length + 1, 1);
    if (text != NULL && fread(text, 1, length, f) == (size_t)length)
    {
        for (p = strchr(text, '<'); p != NULL && !found; p = strchr(p + 1, '<'))
        {
            if (is_element(p, "<Domain"))
                in_domain = (attr(p, "name", value, sizeof value) && strcasecmp(value, domain) == 0)
                    || (attr(p, "netbios", value, sizeof value) && strcasecmp(value, domain) == 0);
            else if (is_element(p, "</Domain"))
                in_domain = 0;
            else if (in_domain && is_element(p, "<User"))
                found = attr(p, "account", value, sizeof value) && strcasecmp(value, user) == 0
                    && attr(p, "password", value, sizeof value) && strcmp(value, password) == 0;
        }
    }
    free(text);
    fclose(f);
    return found;
}

int LogonUserA(const char *user, const char *domain, const char *password, int type, int provider, void **token)
{
    if (!has_account(user ? user : "", domain ? domain : "", password ? password : ""))
    {
        errno = 1326; /* ERROR_LOGON_FAILURE */
        return 0;
    }
    *token = (void *)(intptr_t)getuid();
    errno = 0;
    return 1;
}

/* UTF-16 to UTF-8. */
static void to_utf8(const uint16_t *w, char *out, size_t size)
{
    size_t length = 0, left = size - 1;
    char *in = (char *)w;
    iconv_t cd = iconv_open("UTF-8", "UTF-16LE");
    while (w != NULL && w[length] != 0)
        length++;
    length *= 2;
    iconv(cd, &in, &length, &out, &left);
    iconv_close(cd);
    *out = '\0';
}

int LogonUserW(const uint16_t *user, const uint16_t *domain, const uint16_t *password, int type, int provider, void **token)
{
    char u[1024], d[1024], p[1024];
    to_utf8(user, u, sizeof u);
    to_utf8(domain, d, sizeof d);
    to_utf8(password, p, sizeof p);
    return LogonUserA(u, d, p, type, provider, token);
}

/* Closes a token of LogonUser: there is nothing to free. */
int CloseHandle(void *handle)
{
    if ((intptr_t)handle != (intptr_t)getuid())
    {
        errno = 6; /* ERROR_INVALID_HANDLE */
        return 0;
    }
    return 1;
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
