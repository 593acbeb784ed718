/*
 * Stand-in for the product's native LDAP adapter, ldapauthenticationinterfaceadapter.dll:
 * a sign-in service that can't be had here. The build compiles it with gcc into
 * libldapauthenticationinterfaceadapter.so beside the assemblies.
 *
 * Its user directory is the text file named by the environment variable LDAP_USERS_FILE,
 * one user a line: name password pritatro (1 for a Pritatro user, else 0).
 * Strings come as BSTRs: UTF-16 with their byte length in the 4 bytes before the pointer.
 *
 * Return codes:
 *   0     success
 *   2001  LDAP_USERS_FILE is not set
 *   2002  the users file can't be read
 *   2003  the handle is not open
 *   2004  the user name is empty
 *   2005  the user is unknown
 *   2006  the password is wrong
 *   2007  no user is logged in on the handle
 *   2008  the user is not a Pritatro user
 *   2009  every handle is in use
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define LDAP_OK             0
#define LDAP_NO_SETTING     2001
#define LDAP_NO_DIRECTORY   2002
#define LDAP_BAD_HANDLE     2003
#define LDAP_EMPTY_NAME     2004
#define LDAP_UNKNOWN_USER   2005
#define LDAP_BAD_PASSWORD   2006
#define LDAP_NOT_CONNECTED  2007
#define LDAP_NOT_PRITATRO   2008
#define LDAP_NO_HANDLE      2009

#define MAX_HANDLES 16
#define FIELD 256

typedef struct
{
    int open;
    int loggedIn;
    int pritatro;
    char file[4 * FIELD];
} session_t;

/* Handle 0 is never handed out. */
static session_t sessions[MAX_HANDLES + 1];

static session_t *session(uint32_t handle)
{
    return (handle >= 1 && handle <= MAX_HANDLES && sessions[handle].open) ? &sessions[handle] : NULL;
}

/* BSTR to UTF-8, cut to the buffer's size. */
static void from_bstr(const uint16_t *text, char *out, size_t size)
{
    size_t length = text ? ((const uint32_t *)text)[-1] / 2 : 0, o = 0, i;
    for (i = 0; i < length && o + 4 < size; i++)
    {
        unsigned c = text[i];
        if (c < 0x80)
            out[o++] = (char)c;
        else if (c < 0x800)
        {
            out[o++] = (char)(0xC0 | c >> 6);
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            out[o++] = (char)(0xE0 | c >> 12);
            out[o++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[o] = 0;
}

uint32_t OpenRL(uint32_t *handle)
{
    const char *path = getenv("LDAP_USERS_FILE");
    FILE *file;
    uint32_t h;

    *handle = 0;
    if (!path || !*path)
        return LDAP_NO_SETTING;
    if (!(file = fopen(path, "r")))
        return LDAP_NO_DIRECTORY;
    fclose(file);
    for (h = 1; h <= MAX_HANDLES && sessions[h].open; h++)
        ;
    if (h > MAX_HANDLES)
        return LDAP_NO_HANDLE;
    memset(&sessions[h], 0, sizeof sessions[h]);
    sessions[h].open = 1;
    snprintf(sessions[h].file, sizeof sessions[h].file, "%s", path);
    *handle = h;
    return LDAP_OK;
}

uint32_t CloseRL(uint32_t handle)
{
    session_t *s = session(handle);
    if (!s)
        return LDAP_BAD_HANDLE;
    s->open = 0;
    return LDAP_OK;
}

uint32_t VerifyUserLogin(uint32_t handle, const uint16_t *userName, const uint16_t *password)
{
    session_t *s = session(handle);
    char user[FIELD], pass[FIELD], line[3 * FIELD], name[FIELD], secret[FIELD];
    uint32_t rc = LDAP_UNKNOWN_USER;
    int pritatro;
    FILE *file;

    if (!s)
        return LDAP_BAD_HANDLE;
    s->loggedIn = 0;
    from_bstr(userName, user, sizeof user);
    from_bstr(password, pass, sizeof pass);
    if (!*user)
        return LDAP_EMPTY_NAME;
    if (!(file = fopen(s->file, "r")))
        return LDAP_NO_DIRECTORY;
    while (rc == LDAP_UNKNOWN_USER && fgets(line, sizeof line, file))
    {
        pritatro = 0;
        if (sscanf(line, "%255s %255s %d", name, secret, &pritatro) >= 2 && strcmp(name, user) == 0)
        {
            rc = strcmp(secret, pass) ? LDAP_BAD_PASSWORD : LDAP_OK;
            s->loggedIn = (rc == LDAP_OK);
            s->pritatro = pritatro;
        }
    }
    fclose(file);
    return rc;
}

uint32_t IsUserConnected(uint32_t handle)
{
    session_t *s = session(handle);
    if (!s)
        return LDAP_BAD_HANDLE;
    return s->loggedIn ? LDAP_OK : LDAP_NOT_CONNECTED;
}

uint32_t IsPritatroUser(uint32_t handle)
{
    uint32_t rc = IsUserConnected(handle);
    if (rc != LDAP_OK)
        return rc;
    return sessions[handle].pritatro ? LDAP_OK : LDAP_NOT_PRITATRO;
}
