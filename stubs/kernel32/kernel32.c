/*
 * Stand-in for the three kernel32.dll functions the program imports (Program.cs), for running
 * under Mono on Linux. Mono resolves "kernel32.dll" to the process's own symbols, so loading
 * this library with LD_PRELOAD serves the P/Invokes.
 *
 * GetSystemDefaultLangID: from the LANG variable, zh -> 0x0804, anything else -> 0x0409.
 * GetPrivateProfileString / WritePrivateProfileString: a real INI file at the given path, taken
 * as a literal file name (the program passes "D:\Fennovel BMS.ini", a file in the working
 * folder). Sections and keys match without regard to case.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

unsigned short GetSystemDefaultLangID(void)
{
    const char *lang = getenv("LANG");
    if (lang != NULL && strncasecmp(lang, "zh", 2) == 0)
        return 0x0804;
    return 0x0409;
}

/* Reads the whole file; NULL when it cannot be read. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    long len = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(len + 1);
    size_t got = fread(text, 1, len, f);
    text[got] = '\0';
    fclose(f);
    return text;
}

/* Trims spaces, tabs and line ends at both ends, in place. */
static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t')
        s++;
    char *end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* "[name]" -> name; NULL when the line is no section header. */
static char *section_name(char *line)
{
    char *s = trim(line);
    char *close = strchr(s, ']');
    if (*s != '[' || close == NULL)
        return NULL;
    *close = '\0';
    return trim(s + 1);
}

/* Finds the value of key in section; copies it to out (max outsize). Returns 1 when found. */
static int lookup(const char *path, const char *section, const char *key, char *out, size_t outsize)
{
    char *text = read_file(path);
    if (text == NULL)
        return 0;
    int found = 0;
    int inside = 0;
    char *save = NULL;
    for (char *line = strtok_r(text, "\n", &save); line != NULL && !found; line = strtok_r(NULL, "\n", &save))
    {
        char copy[1024];
        snprintf(copy, sizeof copy, "%s", line);
        char *name = section_name(copy);
        if (name != NULL)
        {
            inside = strcasecmp(name, section) == 0;
            continue;
        }
        char *eq = strchr(line, '=');
        if (!inside || eq == NULL)
            continue;
        *eq = '\0';
        if (strcasecmp(trim(line), key) == 0)
        {
            char *value = trim(eq + 1);
            size_t n = strlen(value);
            if (n >= 2 && (value[0] == '"' || value[0] == '\'') && value[n - 1] == value[0])
            {
                value[n - 1] = '\0';
                value++;
            }
            snprintf(out, outsize, "%s", value);
            found = 1;
        }
    }
    free(text);
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *defVal,
                            char *retVal, int size, const char *filePath)
{
    if (retVal == NULL || size <= 0)
        return 0;
    char value[1024];
    if (section == NULL || key == NULL || !lookup(filePath, section, key, value, sizeof value))
        snprintf(value, sizeof value, "%s", defVal != NULL ? defVal : "");
    /* Like the Windows call: at most size - 1 characters and the terminator. */
    snprintf(retVal, (size_t)size, "%s", value);
    return (int)strlen(retVal);
}

/*
 * Sets key=val in section, adding the section and the key where absent. A NULL val removes the
 * key, a NULL key the whole section. Returns nonzero on success.
 */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
    if (section == NULL)
        return 0;
    char *text = read_file(filePath);
    FILE *f = fopen(filePath, "wb");
    if (f == NULL)
    {
        free(text);
        return 0;
    }
    int inside = 0, done = 0;
    char *save = NULL;
    for (char *line = text ? strtok_r(text, "\n", &save) : NULL; line != NULL; line = strtok_r(NULL, "\n", &save))
    {
        char copy[1024];
        snprintf(copy, sizeof copy, "%s", line);
        char *name = section_name(copy);
        if (name != NULL)
        {
            if (inside && !done && key != NULL && val != NULL)
            {
                fprintf(f, "%s=%s\n", key, val);
                done = 1;
            }
            inside = strcasecmp(name, section) == 0;
            if (inside && key == NULL)
                continue;
            fprintf(f, "%s\n", trim(line));
            continue;
        }
        if (inside && key == NULL)
            continue;
        char *eq = strchr(copy, '=');
        if (inside && eq != NULL)
        {
            *eq = '\0';
            if (strcasecmp(trim(copy), key) == 0)
            {
                if (val != NULL && !done)
                    fprintf(f, "%s=%s\n", key, val);
                done = 1;
                continue;
            }
        }
        if (*trim(line) != '\0')
            fprintf(f, "%s\n", trim(line));
    }
    if (!done && key != NULL && val != NULL)
    {
        if (!inside)
            fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
    }
    fclose(f);
    free(text);
    return 1;
}
