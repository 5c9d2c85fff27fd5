/* Stand-in for the Win32 profile (INI file) functions of kernel32, for Mono on Linux:
   GetPrivateProfileString and GetPrivateProfileSectionNames over a plain text INI file.
   Section and key names match without regard to case; lines starting with ';' are comments.
   Backslashes in the file path are read as '/', since the callers build Windows paths. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

static FILE *open_ini(const char *filePath)
{
    char path[4096];
    size_t i;
    if (filePath == NULL || strlen(filePath) >= sizeof path) return NULL;
    for (i = 0; filePath[i] != '\0'; i++) path[i] = filePath[i] == '\\' ? '/' : filePath[i];
    path[i] = '\0';
    return fopen(path, "r");
}

/* Copies src into dest (size chars with the terminator) and returns the count copied. */
static int copy_out(char *dest, int size, const char *src)
{
    int n = (int)strlen(src);
    if (size <= 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(dest, src, (size_t)n);
    dest[n] = '\0';
    return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    char line[4096];
    int inSection = 0;
    FILE *f = open_ini(filePath);
    if (f != NULL)
    {
        while (fgets(line, sizeof line, f) != NULL)
        {
            char *s = trim(line);
            if (*s == '[')
            {
                char *close = strchr(s, ']');
                if (close != NULL) *close = '\0';
                inSection = strcasecmp(trim(s + 1), section) == 0;
            }
            else if (inSection && *s != ';' && *s != '\0')
            {
                char *eq = strchr(s, '=');
                if (eq != NULL)
                {
                    *eq = '\0';
                    if (strcasecmp(trim(s), key) == 0)
                    {
                        int n = copy_out(retVal, size, trim(eq + 1));
                        fclose(f);
                        return n;
                    }
                }
            }
        }
        fclose(f);
    }
    return copy_out(retVal, size, def != NULL ? def : "");
}

/* Fills the buffer with the section names, each ended by '\0', then a final '\0'. Returns the
   count written without the final terminator; 0 for a missing file. */
unsigned int GetPrivateProfileSectionNames(char *buffer, unsigned int size, const char *filePath)
{
    char line[4096];
    unsigned int used = 0;
    FILE *f = open_ini(filePath);
    if (f == NULL || size < 2) return 0;
    while (fgets(line, sizeof line, f) != NULL)
    {
        char *s = trim(line);
        char *close;
        size_t n;
        if (*s != '[' || (close = strchr(s, ']')) == NULL) continue;
        *close = '\0';
        s = trim(s + 1);
        n = strlen(s);
        if (used + n + 2 > size) break;
        memcpy(buffer + used, s, n + 1);
        used += (unsigned int)n + 1;
    }
    fclose(f);
    buffer[used] = '\0';
    return used;
}
