/* Stand-in for the one Windows kernel32 call that this program makes under Mono on Linux, where there is no
 * kernel32: GetPrivateProfileStringW, as Fnc_InfraAssystNotes.FnsReadIniNotes calls it (every string
 * VBByRefStr, which Mono passes as UTF-8). Built into libkernel32.so beside the exe, where Mono looks for
 * "kernel32". Reads KEY=VALUE from [SECTION] (names match in any case, spaces trimmed, backslashes in the
 * path taken as slashes), else copies the default; returns the characters copied. */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = '\0';
    return s;
}

int GetPrivateProfileStringW(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    char path[4096], line[4096], *s, *eq, *val = NULL;
    int inSection = 0, n, chars = 0;
    FILE *f;

    snprintf(path, sizeof path, "%s", file);
    for (s = path; *s; s++)
        if (*s == '\\')
            *s = '/';
    f = fopen(path, "r");
    while (f && !val && fgets(line, sizeof line, f))
    {
        s = trim(line);
        if (*s == '[')
        {
            if ((eq = strchr(s, ']')) != NULL)
                *eq = '\0';
            inSection = strcasecmp(trim(s + 1), section) == 0;
        }
        else if (inSection && (eq = strchr(s, '=')) != NULL)
        {
            *eq = '\0';
            if (strcasecmp(trim(s), key) == 0)
                val = trim(eq + 1);
        }
    }
    if (!val)
        val = (char *)(def ? def : "");
    /* The buffer holds size characters with the terminating null; a longer value is cut. */
    for (n = 0; val[n] && n < size - 1; n++)
    {
        ret[n] = val[n];
        if ((val[n] & 0xC0) != 0x80)
            chars++;
    }
    ret[n] = '\0';
    if (f)
        fclose(f);
    return chars;
}
