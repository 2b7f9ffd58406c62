/* Stands in for the Windows API functions src/ imports with DllImport (kernel32, shell32, user32,
   gdi32), which Linux lacks; mapped by <dllmap> in App.config. The profile functions work on the
   .ini file; the rest do nothing and report failure. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static FILE *open_path(const char *path, const char *mode)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    FILE *f = fopen(p, mode);
    free(p);
    return f;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* 1 if line is a header of section sec, 0 if another header, -1 if no header */
static int header(const char *line, const char *sec)
{
    char buf[1024], *s, *e;
    snprintf(buf, sizeof buf, "%s", line);
    s = trim(buf);
    if (*s != '[' || !(e = strchr(s, ']'))) return -1;
    *e = 0;
    return strcasecmp(trim(s + 1), sec) == 0;
}

/* 1 if line is key=... ; *val gets the trimmed value */
static int is_key(const char *line, const char *key, char *buf, size_t n, char **val)
{
    char *eq;
    snprintf(buf, n, "%s", line);
    if (!(eq = strchr(buf, '='))) return 0;
    *eq = 0;
    if (strcasecmp(trim(buf), key)) return 0;
    if (val) *val = trim(eq + 1);
    return 1;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *ret, int size, const char *path)
{
    char line[4096], buf[4096], *v = NULL;
    const char *out = def ? def : "";
    int in = 0, h, len;
    FILE *f = open_path(path, "r");
    if (f && sec && key) {
        while (fgets(line, sizeof line, f)) {
            if ((h = header(line, sec)) >= 0) in = h;
            else if (in && is_key(line, key, buf, sizeof buf, &v)) {
                len = strlen(v);
                if (len > 1 && (v[0] == '"' || v[0] == '\'') && v[len - 1] == v[0]) { v[len - 1] = 0; v++; }
                out = v;
                break;
            }
        }
    }
    if (f) fclose(f);
    if (size <= 0) return 0;
    len = (int)strlen(out);
    if (len > size - 1) len = size - 1;
    memmove(ret, out, len);
    ret[len] = 0;
    return len;
}

int64_t WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *path)
{
    char line[4096], buf[4096], *text = NULL;
    size_t tlen = 0;
    int in = 0, done = 0, h;
    FILE *f, *m;
    if (!sec || !key) return 0;
    m = open_memstream(&text, &tlen);
    if ((f = open_path(path, "r"))) {
        while (fgets(line, sizeof line, f)) {
            if ((h = header(line, sec)) >= 0) {
                if (in && !done && val) { fprintf(m, "%s=%s\r\n", key, val); done = 1; }
                in = h;
            } else if (in && is_key(line, key, buf, sizeof buf, NULL)) {
                if (!done && val) fprintf(m, "%s=%s\r\n", key, val);
                done = 1;
                continue;
            }
            fputs(line, m);
            if (line[strlen(line) - 1] != '\n' && feof(f)) fputs("\r\n", m);
        }
        fclose(f);
    }
    if (!done && val) {
        if (!in) fprintf(m, "[%s]\r\n", sec);
        fprintf(m, "%s=%s\r\n", key, val);
    }
    fclose(m);
    if ((f = open_path(path, "w"))) {
        fwrite(text, 1, tlen, f);
        done = fclose(f) == 0;
    } else done = 0;
    free(text);
    return done;
}

void SHChangeNotify(unsigned wEventId, unsigned uFlags, void *dwItem1, void *dwItem2) {}
int OpenClipboard(void *hwnd) { return 0; }
int EmptyClipboard(void) { return 0; }
void *SetClipboardData(unsigned format, void *mem) { return NULL; }
int CloseClipboard(void) { return 0; }
void *CopyEnhMetaFile(void *src, const char *file) { return NULL; }
int DeleteEnhMetaFile(void *hemf) { return 0; }
int64_t BitBlt(void *dst, int x, int y, int w, int h, void *src, int sx, int sy, int rop) { return 0; }
int FlashWindowEx(void *info) { return 0; }
