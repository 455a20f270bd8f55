/*
 * Stand-in for the Windows API (msi.dll, kernel32, advapi32, wintrust, crypt32, setupapi,
 * RPCProxyCaller.dll) for running the code under Mono on Linux. Mono's dllmap (X.dll.config,
 * written by Directory.Build.targets) sends those DLL names to this library, libwinapi.so.
 * Only the entry points the code calls are here, with their Windows signatures as the
 * DllImports marshal them under Mono: CharSet.Unicode strings arrive as UTF-16, CharSet.Auto,
 * Ansi and LPTStr strings as UTF-8 (Mono picks the ...A name for Auto). Errors go to errno,
 * which Mono hands to Marshal.GetLastWin32Error.
 *
 * State: plain files under the folder $WINAPI_STUB_ROOT (default /tmp/winapi-stub):
 *   products       ProductCode|UpgradeCode|Property=Value|...   installed MSI products
 *                  (MsiGetProductInfo reads the Property=Value fields: VersionString, ProductName, ...)
 *   (a package)    an .msi file here is text, one Property=Value a line: ProductCode, UpgradeCode,
 *                  ProductVersion, ProductName, optional Reboot=1 and Fail=<error code>; and its
 *                  table rows, one Table|Column1|Column2|... a line, e.g. Binary|Name|Data, where
 *                  a stream (Data) is the hex digits of its bytes
 *   components     ProductCode|ComponentId|KeyPath              component key paths
 *                  (MsiGetComponentPath reports them with backslashes, as Windows does)
 *   patches        ProductCode|PatchCode|Transforms             applied patches
 *   services       Name|State|ProcessId|StartType               State: 1 stopped, 4 running, ...
 *                  (ControlService stop: 4 -> 1, StartService: 1 -> 4; StartType 4 = disabled)
 *   events/NAME    a named event exists when its file does; SetEvent writes "set" into it
 *   pending_moves  Source|Destination                           MoveFileEx delayed until reboot
 *   osversion      Major Minor Build ProductType                default "10 0 19045 1"
 *   volumes        MountPoint|\\?\Volume{GUID}\                 volume names of mount points
 *   devices        InstanceId|HardwareId;HardwareId...|OemInf[|reboot]   present devices
 *   infs           one OEM INF name a line (oem5.inf)           driver packages in the store
 *   msi.log        lines written by MsiProcessMessage and RPCProxyCaller WriteLog/MessageBoxShow
 *   dpapi.key      32 random bytes made on the first CryptProtectData (the machine key)
 * Message boxes are never shown: the log records them and the default button answers.
 * WinVerifyTrust always refuses: no file here carries a trusted signature.
 */
#include <errno.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

typedef int BOOL;
typedef uint16_t WCHAR;

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_DATA 13
#define ERROR_INVALID_PARAMETER 87
#define ERROR_OPEN_FAILED 110
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_FILENAME_EXCED_RANGE 206
#define ERROR_INVALID_LEVEL 124
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_ALREADY_EXISTS 183
#define ERROR_BAD_EXE_FORMAT 193
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_SERVICE_DOES_NOT_EXIST 1060
#define ERROR_UNKNOWN_PRODUCT 1605
#define ERROR_UNKNOWN_PROPERTY 1608
#define ERROR_BAD_QUERY_SYNTAX 1615
#define ERROR_INF_IN_USE_BY_DEVICES 0xE000023D
#define ERROR_NO_SUCH_DEVINST 0xE000020B
#define NTE_BAD_DATA 0x80090005
#define TRUST_E_NOSIGNATURE 0x800B0100

/* ---- state files ---- */

static char *state_path(const char *name)
{
    static char buf[4096];
    const char *root = getenv("WINAPI_STUB_ROOT");
    if (!root || !*root)
        root = "/tmp/winapi-stub";
    mkdir(root, 0777);
    snprintf(buf, sizeof buf, "%s/%s", root, name);
    return buf;
}

/* Splits a state line at '|' into at most max fields; returns the count. */
static int split(char *line, char **f, int max)
{
    int n = 0;
    line[strcspn(line, "\r\n")] = 0;
    while (n < max) {
        f[n++] = line;
        line = strchr(line, '|');
        if (!line)
            break;
        *line++ = 0;
    }
    return n;
}

/* Finds the first line of a state file whose field key_field equals key (case ignored). */
static int find_line(const char *file, int key_field, const char *key, const char *key2,
                     char *line, size_t size, char **f, int max)
{
    FILE *fp = fopen(state_path(file), "r");
    int n = 0, found = 0;
    while (fp && !found && fgets(line, size, fp)) {
        n = split(line, f, max);
        found = n > key_field && !strcasecmp(f[key_field], key) &&
                (!key2 || (n > key_field + 1 && !strcasecmp(f[key_field + 1], key2)));
    }
    if (fp)
        fclose(fp);
    return found ? n : 0;
}

/* Rewrites a state file without the lines whose first field equals key. */
static void remove_line(const char *file, const char *key)
{
    char src[4096], tmp[4200], line[2048], copy[2048];
    char *f[1];
    FILE *in, *out;
    snprintf(src, sizeof src, "%s", state_path(file));
    snprintf(tmp, sizeof tmp, "%s.tmp", src);
    if (!(in = fopen(src, "r")) || !(out = fopen(tmp, "w"))) {
        if (in)
            fclose(in);
        return;
    }
    while (fgets(line, sizeof line, in)) {
        strcpy(copy, line);
        split(copy, f, 1);
        if (strcasecmp(f[0], key))
            fputs(line, out);
    }
    fclose(in);
    fclose(out);
    rename(tmp, src);
}

static void append_line(const char *file, const char *fmt, ...)
{
    FILE *fp = fopen(state_path(file), "a");
    va_list ap;
    if (!fp)
        return;
    va_start(ap, fmt);
    vfprintf(fp, fmt, ap);
    va_end(ap);
    fputc('\n', fp);
    fclose(fp);
}

/* ---- strings ---- */

/* UTF-16 to a new UTF-8 string (NULL stays NULL). */
static char *w2u(const WCHAR *w)
{
    size_t n = 0, i = 0;
    char *s;
    if (!w)
        return NULL;
    while (w[n])
        n++;
    s = malloc(n * 3 + 1);
    for (size_t k = 0; k < n; k++) {
        uint32_t c = w[k];
        if (c >= 0xD800 && c < 0xDC00 && k + 1 < n)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++k] - 0xDC00);
        if (c < 0x80)
            s[i++] = c;
        else if (c < 0x800) {
            s[i++] = 0xC0 | c >> 6;
            s[i++] = 0x80 | (c & 0x3F);
        } else if (c < 0x10000) {
            s[i++] = 0xE0 | c >> 12;
            s[i++] = 0x80 | ((c >> 6) & 0x3F);
            s[i++] = 0x80 | (c & 0x3F);
        } else {
            s[i++] = 0xF0 | c >> 18;
            s[i++] = 0x80 | ((c >> 12) & 0x3F);
            s[i++] = 0x80 | ((c >> 6) & 0x3F);
            s[i++] = 0x80 | (c & 0x3F);
        }
    }
    s[i] = 0;
    return s;
}

/* UTF-8 to UTF-16 into out (cap characters with the terminator); returns the length. */
static size_t u2w(const char *s, WCHAR *out, size_t cap)
{
    size_t n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xF0) {
            c = (c & 7) << 18 | (p[0] & 0x3F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F);
            p += 3;
        } else if (c >= 0xE0) {
            c = (c & 0xF) << 12 | (p[0] & 0x3F) << 6 | (p[1] & 0x3F);
            p += 2;
        } else if (c >= 0xC0) {
            c = (c & 0x1F) << 6 | (p[0] & 0x3F);
            p += 1;
        }
        if (c >= 0x10000) {
            if (n + 1 < cap)
                out[n] = 0xD800 + ((c - 0x10000) >> 10);
            n++;
            c = 0xDC00 + ((c - 0x10000) & 0x3FF);
        }
        if (n < cap)
            out[n] = c;
        n++;
    }
    if (cap)
        out[n < cap ? n : cap - 1] = 0;
    return n;
}

/* Length of a UTF-8 string counted in UTF-16 characters. */
static size_t wlen(const char *s)
{
    return u2w(s, NULL, 0);
}

/* A Windows path as a Linux one: backslashes become slashes. */
static char *unix_path(char *p)
{
    for (char *c = p; c && *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* The answer a message box gives when nobody clicks: its default button. */
static int default_button(uint64_t flags)
{
    static const int buttons[6][3] = {{1}, {1, 2}, {3, 4, 5}, {6, 7, 2}, {6, 7}, {4, 2}};
    int type = flags & 0xF, def = (flags >> 8) & 0xF;
    if (type > 5)
        return 1;
    return (def < 3 && buttons[type][def]) ? buttons[type][def] : buttons[type][0];
}

/* ---- handles ---- */

enum { H_EVENT = 1, H_SCM, H_SERVICE, H_DEVSET };

struct device {
    char id[200], hwids[1024], inf[260];
    int reboot, removed, install_function;
};

struct handle {
    int kind;
    char name[1024];
    int count;
    struct device *devs;
};

static struct handle *new_handle(int kind, const char *name)
{
    struct handle *h = calloc(1, sizeof *h);
    h->kind = kind;
    snprintf(h->name, sizeof h->name, "%s", name ? name : "");
    return h;
}

static struct handle *get_handle(void *p, int kind)
{
    struct handle *h = p;
    if (!h || h == (void *)-1 || h->kind != kind) {
        errno = ERROR_INVALID_HANDLE;
        return NULL;
    }
    return h;
}

/* ---- msi.dll ---- */

/* INSTALLSTATE_DEFAULT (5) for an installed product, else INSTALLSTATE_UNKNOWN (-1). */
int MsiQueryProductStateA(const char *product)
{
    char line[2048], *f[2];
    return find_line("products", 0, product, NULL, line, sizeof line, f, 2) ? 5 : -1;
}

int MsiGetComponentPathA(const char *product, const char *component, char *buf, uint32_t *len)
{
    char line[2048], *f[3], path[2048];
    struct stat st;
    size_t n;
    if (MsiQueryProductStateA(product) < 0 ||
        find_line("components", 0, product, component, line, sizeof line, f, 3) < 3)
        return -1;
    snprintf(path, sizeof path, "%s", f[2]);
    for (char *c = f[2]; *c; c++) /* reported as Windows does, with backslashes */
        if (*c == '/')
            *c = '\\';
    n = strlen(f[2]);
    if (buf && len && *len > n)
        strcpy(buf, f[2]);
    if (len) {
        int small = *len <= n;
        *len = n;
        if (small)
            return -3; /* INSTALLSTATE_MOREDATA */
    }
    return stat(unix_path(path), &st) == 0 ? 3 : 2; /* LOCAL, or ABSENT when the key path is gone */
}

static uint32_t copy_out(const char *value, WCHAR *buf, uint32_t *len)
{
    size_t n = wlen(value);
    if (!buf || *len <= n) {
        *len = n;
        return ERROR_MORE_DATA;
    }
    u2w(value, buf, *len);
    *len = n;
    return 0;
}

uint32_t MsiGetProductInfoW(const WCHAR *product, const WCHAR *property, WCHAR *buf, uint32_t *len)
{
    char line[2048], *f[64], *p = w2u(product), *prop = w2u(property);
    int n = find_line("products", 0, p, NULL, line, sizeof line, f, 64);
    uint32_t rc = n ? ERROR_UNKNOWN_PROPERTY : ERROR_UNKNOWN_PRODUCT;
    size_t plen = strlen(prop);
    for (int i = 2; i < n; i++)
        if (!strncasecmp(f[i], prop, plen) && f[i][plen] == '=') {
            rc = copy_out(f[i] + plen + 1, buf, len);
            break;
        }
    free(p);
    free(prop);
    return rc;
}

uint32_t MsiEnumPatchesW(const WCHAR *product, uint32_t index, WCHAR *patch, WCHAR *transforms, uint32_t *len)
{
    char line[2048], *f[3], *p = w2u(product);
    uint32_t rc = ERROR_NO_MORE_ITEMS, i = 0;
    FILE *fp;
    if (MsiQueryProductStateA(p) < 0) {
        free(p);
        return ERROR_UNKNOWN_PRODUCT;
    }
    fp = fopen(state_path("patches"), "r");
    while (fp && fgets(line, sizeof line, fp)) {
        int n = split(line, f, 3);
        if (n < 2 || strcasecmp(f[0], p) || i++ != index)
            continue;
        rc = copy_out(n > 2 ? f[2] : "", transforms, len);
        if (rc == 0)
            u2w(f[1], patch, 39);
        break;
    }
    if (fp)
        fclose(fp);
    free(p);
    return rc;
}

uint32_t MsiEnumRelatedProductsW(const WCHAR *upgrade, uint32_t reserved, uint32_t index, WCHAR *product)
{
    char line[2048], *f[2], *u = w2u(upgrade);
    uint32_t rc = ERROR_NO_MORE_ITEMS, i = 0;
    FILE *fp = fopen(state_path("products"), "r");
    while (fp && fgets(line, sizeof line, fp))
        if (split(line, f, 2) == 2 && !strcasecmp(f[1], u) && i++ == index) {
            u2w(f[0], product, 39);
            rc = 0;
            break;
        }
    if (fp)
        fclose(fp);
    free(u);
    return rc;
}

/* Records: MSIHANDLE n is records[n - 1]; fields 0..count hold UTF-8 strings. The other handles
   are records too: a package (field 0 its path), a database (field 0 its path, fields 1..count its
   lines), a view (field 0 its table, field 1 the value it selects, db its database, row the next
   line to fetch); a fetched record keeps its database and line in db and row. */
enum { R_RECORD, R_PACKAGE, R_DATABASE, R_VIEW };
struct record {
    uint32_t count;
    char **fields;
    int kind;
    uint32_t db, row;
};
static struct record *records[1024];

static struct record *get_record(uint32_t h)
{
    return h >= 1 && h <= 1024 ? records[h - 1] : NULL;
}

uint32_t MsiCreateRecord(uint32_t count)
{
    for (uint32_t i = 0; i < 1024; i++)
        if (!records[i]) {
            records[i] = calloc(1, sizeof(struct record));
            records[i]->count = count;
            records[i]->fields = calloc(count + 1, sizeof(char *));
            return i + 1;
        }
    return 0;
}

uint32_t MsiRecordSetStringW(uint32_t h, uint32_t field, const WCHAR *value)
{
    struct record *r = get_record(h);
    if (!r)
        return ERROR_INVALID_HANDLE;
    if (field > r->count)
        return ERROR_INVALID_PARAMETER;
    free(r->fields[field]);
    r->fields[field] = w2u(value);
    return 0;
}

uint32_t MsiRecordGetStringW(uint32_t h, uint32_t field, WCHAR *buf, uint32_t *len)
{
    struct record *r = get_record(h);
    if (!r)
        return ERROR_INVALID_HANDLE;
    return copy_out(field <= r->count && r->fields[field] ? r->fields[field] : "", buf, len);
}

uint32_t MsiCloseHandle(uint32_t h)
{
    struct record *r = get_record(h);
    if (!r)
        return ERROR_INVALID_HANDLE;
    for (uint32_t i = 0; i <= r->count; i++)
        free(r->fields[i]);
    free(r->fields);
    free(r);
    records[h - 1] = NULL;
    return 0;
}

/* Reads Property=Value from a package file: 1 found, 0 not there, -1 no readable package. */
static int package_value(const char *path, const char *prop, char *out, size_t size)
{
    char line[2048];
    size_t n = strlen(prop);
    int found = 0;
    FILE *fp = fopen(path, "r");
    if (!fp)
        return -1;
    while (!found && fgets(line, sizeof line, fp)) {
        line[strcspn(line, "\r\n")] = 0;
        if ((found = !strncmp(line, prop, n) && line[n] == '='))
            snprintf(out, size, "%s", line + n + 1);
    }
    fclose(fp);
    if (!found && size)
        *out = 0;
    return found;
}

/* ERROR_INSTALL_PACKAGE_OPEN_FAILED (1619) when the package can't be read. */
uint32_t MsiOpenPackageExW(const WCHAR *path, uint32_t options, uint32_t *product)
{
    char *p = unix_path(w2u(path)), value[8];
    if (package_value(p, "ProductCode", value, sizeof value) < 0 || !(*product = MsiCreateRecord(0))) {
        free(p);
        return 1619;
    }
    records[*product - 1]->fields[0] = p;
    records[*product - 1]->kind = R_PACKAGE;
    return 0;
}

/* An unknown property gives "", as for a package that doesn't set it. */
uint32_t MsiGetProductPropertyW(uint32_t h, const WCHAR *property, WCHAR *buf, uint32_t *len)
{
    struct record *r = get_record(h);
    char value[2048], *prop = w2u(property);
    if (!r || r->kind != R_PACKAGE) {
        free(prop);
        return ERROR_INVALID_HANDLE;
    }
    package_value(r->fields[0], prop, value, sizeof value);
    free(prop);
    return copy_out(value, buf, len);
}

/* A database is a package file, its lines held in memory until MsiDatabaseCommit writes them
   back (every open mode is transacted). */
uint32_t MsiOpenDatabaseW(const WCHAR *path, void *persist, uint32_t *db)
{
    char *p = unix_path(w2u(path)), *line = NULL;
    size_t size = 0;
    struct record *d;
    FILE *fp = fopen(p, "r");
    if (!fp || !(*db = MsiCreateRecord(0))) {
        if (fp)
            fclose(fp);
        free(p);
        return ERROR_OPEN_FAILED;
    }
    d = records[*db - 1];
    d->kind = R_DATABASE;
    d->fields[0] = p;
    while (getline(&line, &size, fp) > 0) {
        line[strcspn(line, "\r\n")] = 0;
        d->fields = realloc(d->fields, (d->count + 2) * sizeof(char *));
        d->fields[++d->count] = strdup(line);
    }
    free(line);
    fclose(fp);
    return 0;
}

/* SELECT ... FROM `Table` [WHERE `<first column>` = ?]: the rows of the table whose first column
   equals field 1 of the MsiViewExecute parameters (all rows without them); a fetched record holds
   the row's columns in order (Binary: Name, Data). */
uint32_t MsiDatabaseOpenViewW(uint32_t db, const WCHAR *query, uint32_t *view)
{
    struct record *d = get_record(db);
    char *q = w2u(query), *from = strstr(q, "FROM `"), *end = from ? strchr(from + 6, '`') : NULL;
    uint32_t rc = ERROR_BAD_QUERY_SYNTAX;
    if (!d || d->kind != R_DATABASE)
        rc = ERROR_INVALID_HANDLE;
    else if (end && (*view = MsiCreateRecord(1))) {
        *end = 0;
        records[*view - 1]->kind = R_VIEW;
        records[*view - 1]->fields[0] = strdup(from + 6);
        records[*view - 1]->db = db;
        rc = 0;
    }
    free(q);
    return rc;
}

uint32_t MsiViewExecute(uint32_t view, uint32_t params)
{
    struct record *v = get_record(view), *p = get_record(params);
    if (!v || v->kind != R_VIEW)
        return ERROR_INVALID_HANDLE;
    free(v->fields[1]);
    v->fields[1] = p && p->count && p->fields[1] ? strdup(p->fields[1]) : NULL;
    v->row = 1;
    return 0;
}

uint32_t MsiViewFetch(uint32_t view, uint32_t *rec)
{
    struct record *v = get_record(view), *d, *r;
    char *copy, *f[64];
    int n;
    if (!v || v->kind != R_VIEW || !(d = get_record(v->db)))
        return ERROR_INVALID_HANDLE;
    for (; v->row && v->row <= d->count; v->row++) {
        copy = strdup(d->fields[v->row]);
        n = split(copy, f, 64);
        if (n > 1 && !strcmp(f[0], v->fields[0]) && (!v->fields[1] || !strcmp(f[1], v->fields[1])) &&
            (*rec = MsiCreateRecord(n - 1))) {
            r = records[*rec - 1];
            for (int i = 1; i < n; i++)
                r->fields[i] = strdup(f[i]);
            r->db = v->db;
            r->row = v->row++;
            free(copy);
            return 0;
        }
        free(copy);
    }
    return ERROR_NO_MORE_ITEMS;
}

/* The stream is read from the file now and kept as the hex digits of its bytes. */
uint32_t MsiRecordSetStreamW(uint32_t h, uint32_t field, const WCHAR *path)
{
    struct record *r = get_record(h);
    char *p = unix_path(w2u(path)), *hex;
    FILE *fp = r && field <= r->count ? fopen(p, "rb") : NULL;
    size_t n = 0;
    int c;
    free(p);
    if (!fp)
        return !r ? ERROR_INVALID_HANDLE : field > r->count ? ERROR_INVALID_PARAMETER : ERROR_FILE_NOT_FOUND;
    fseek(fp, 0, SEEK_END);
    hex = malloc(2 * ftell(fp) + 1);
    rewind(fp);
    while ((c = fgetc(fp)) != EOF)
        n += sprintf(hex + n, "%02x", c);
    hex[n] = 0;
    fclose(fp);
    free(r->fields[field]);
    r->fields[field] = hex;
    return 0;
}

/* Only MSIMODIFY_UPDATE (2) of a record fetched from the view's database: its line becomes
   Table|field 1|field 2|... */
uint32_t MsiViewModify(uint32_t view, int mode, uint32_t rec)
{
    struct record *v = get_record(view), *r = get_record(rec), *d;
    size_t n;
    char *line, *e;
    if (!v || v->kind != R_VIEW || !r || !(d = get_record(v->db)))
        return ERROR_INVALID_HANDLE;
    if (mode != 2 || r->db != v->db || !r->row)
        return ERROR_INVALID_PARAMETER;
    n = strlen(v->fields[0]) + 1;
    for (uint32_t i = 1; i <= r->count; i++)
        n += (r->fields[i] ? strlen(r->fields[i]) : 0) + 1;
    e = line = malloc(n);
    e = stpcpy(e, v->fields[0]);
    for (uint32_t i = 1; i <= r->count; i++) {
        *e++ = '|';
        e = stpcpy(e, r->fields[i] ? r->fields[i] : "");
    }
    free(d->fields[r->row]);
    d->fields[r->row] = line;
    return 0;
}

uint32_t MsiDatabaseCommit(uint32_t db)
{
    struct record *d = get_record(db);
    FILE *fp;
    if (!d || d->kind != R_DATABASE)
        return ERROR_INVALID_HANDLE;
    if (!(fp = fopen(d->fields[0], "w")))
        return ERROR_OPEN_FAILED;
    for (uint32_t i = 1; i <= d->count; i++)
        fprintf(fp, "%s\n", d->fields[i]);
    fclose(fp);
    return 0;
}

/* Installs as the package says: its products line (replacing one with the same code); 3010 when
   it says Reboot=1; its Fail= code without installing. */
uint32_t MsiInstallProductW(const WCHAR *path, const WCHAR *command_line)
{
    char *p = unix_path(w2u(path)), code[64], upgrade[64], version[64], name[512], value[16];
    uint32_t rc = 1619;
    if (package_value(p, "ProductCode", code, sizeof code) > 0) {
        package_value(p, "Fail", value, sizeof value);
        rc = atoi(value);
        if (!rc) {
            package_value(p, "UpgradeCode", upgrade, sizeof upgrade);
            package_value(p, "ProductVersion", version, sizeof version);
            package_value(p, "ProductName", name, sizeof name);
            remove_line("products", code);
            append_line("products", "%s|%s|VersionString=%s|ProductName=%s|LocalPackage=%s", code, upgrade, version, name, p);
            package_value(p, "Reboot", value, sizeof value);
            rc = atoi(value) ? 3010 : 0;
        }
    }
    free(p);
    return rc;
}

/* Only removal (INSTALLSTATE_ABSENT, 2): the products line and its components and patches go;
   3010 when its package says Reboot=1. */
uint32_t MsiConfigureProductW(const WCHAR *product, int level, int state)
{
    char line[2048], *f[64], *code = w2u(product), value[16] = "", package[2048] = "";
    int n = find_line("products", 0, code, NULL, line, sizeof line, f, 64);
    uint32_t rc = ERROR_UNKNOWN_PRODUCT;
    for (int i = 2; i < n; i++)
        if (!strncmp(f[i], "LocalPackage=", 13))
            snprintf(package, sizeof package, "%s", f[i] + 13);
    if (n && state != 2)
        rc = ERROR_INVALID_PARAMETER;
    else if (n) {
        remove_line("products", code);
        remove_line("components", code);
        remove_line("patches", code);
        package_value(package, "Reboot", value, sizeof value);
        rc = atoi(value) ? 3010 : 0;
    }
    free(code);
    return rc;
}

/* Logs field 0 of the record; message box types (below INSTALLMESSAGE_INFO) get the default button. */
int MsiProcessMessage(void *install, uint32_t type, uint32_t hrecord)
{
    struct record *r = get_record(hrecord);
    const char *text;
    int answer;
    if (!r)
        return -1;
    text = r->fields[0] ? r->fields[0] : "";
    if ((type & 0xFF000000) >= 0x04000000) {
        append_line("msi.log", "%s", text);
        return 0;
    }
    answer = default_button(type);
    append_line("msi.log", "MessageBox(0x%08x): %s -> %d", type, text, answer);
    return answer;
}

/* ---- RPCProxyCaller.dll (the setup host's log and message boxes) ---- */

uint32_t WriteLog(uint32_t handle, const WCHAR *line)
{
    char *s = w2u(line);
    append_line("msi.log", "%s", s ? s : "");
    free(s);
    return 0;
}

uint32_t MessageBoxShow(uint32_t handle, const char *message, uint64_t flags, int64_t *result)
{
    *result = default_button(flags);
    append_line("msi.log", "MessageBox(0x%08llx): %s -> %lld", (unsigned long long)flags,
                message ? message : "", (long long)*result);
    return 0;
}

/* ---- kernel32 ---- */

static void event_file(const char *name, char *out, size_t size)
{
    char n[1024];
    snprintf(n, sizeof n, "%s", name);
    for (char *c = n; *c; c++)
        if (*c == '\\' || *c == '/')
            *c = '_';
    mkdir(state_path("events"), 0777);
    snprintf(out, size, "%s/%s", state_path("events"), n);
}

void *OpenEventA(int desired_access, BOOL inherit, const char *name)
{
    char path[4096];
    event_file(name ? name : "", path, sizeof path);
    if (!name || access(path, F_OK) != 0) {
        errno = ERROR_FILE_NOT_FOUND;
        return NULL;
    }
    return new_handle(H_EVENT, path);
}

BOOL SetEvent(void *p)
{
    struct handle *h = get_handle(p, H_EVENT);
    FILE *fp;
    if (!h || !(fp = fopen(h->name, "w"))) {
        errno = h ? ERROR_FILE_NOT_FOUND : ERROR_INVALID_HANDLE;
        return 0;
    }
    fputs("set\n", fp);
    fclose(fp);
    return 1;
}

BOOL CloseHandle(void *p)
{
    if (!get_handle(p, H_EVENT))
        return 0;
    free(p);
    return 1;
}

/* OSVERSIONINFOEXW, the layout the import declares (CharSet.Unicode, 284 bytes). */
struct osversion {
    uint32_t size, major, minor, build, platform;
    WCHAR csd[128];
    uint16_t sp_major, sp_minor, suite;
    uint8_t product_type, reserved;
};

BOOL GetVersionEx(struct osversion *v)
{
    unsigned major = 10, minor = 0, build = 19045, type = 1;
    FILE *fp = fopen(state_path("osversion"), "r");
    if (fp) {
        if (fscanf(fp, "%u %u %u %u", &major, &minor, &build, &type) < 1)
            major = 10;
        fclose(fp);
    }
    if (v->size != sizeof *v && v->size != offsetof(struct osversion, sp_major)) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    memset((char *)v + 4, 0, v->size - 4);
    v->major = major;
    v->minor = minor;
    v->build = build;
    v->platform = 2; /* VER_PLATFORM_WIN32_NT */
    if (v->size == sizeof *v)
        v->product_type = type;
    return 1;
}

static void set_errno_from_unix(void)
{
    errno = errno == ENOENT ? ERROR_FILE_NOT_FOUND : errno == EEXIST ? ERROR_ALREADY_EXISTS : 5;
}

/* Flags: 1 replace existing, 2 copy allowed, 4 delay until reboot (recorded in pending_moves). */
BOOL MoveFileExW(const WCHAR *src, const WCHAR *dst, uint32_t flags)
{
    char *s = unix_path(w2u(src)), *d = unix_path(w2u(dst));
    BOOL ok = 1;
    if (flags & 4)
        append_line("pending_moves", "%s|%s", s, d ? d : "");
    else if (!d)
        ok = unlink(s) == 0;
    else if (!(flags & 1) && access(d, F_OK) == 0) {
        ok = 0;
        errno = EEXIST;
    } else if (rename(s, d) != 0) {
        FILE *in = (errno == EXDEV && (flags & 2)) ? fopen(s, "rb") : NULL, *out;
        char buf[65536];
        size_t n;
        ok = in && (out = fopen(d, "wb"));
        while (ok && (n = fread(buf, 1, sizeof buf, in)) > 0)
            fwrite(buf, 1, n, out);
        if (ok)
            fclose(out);
        if (in)
            fclose(in);
        if (ok)
            unlink(s);
    }
    if (!ok)
        set_errno_from_unix();
    free(s);
    free(d);
    return ok;
}

/* The volume name recorded for a mount point in volumes. */
BOOL GetVolumeNameForVolumeMountPointW(const WCHAR *mount_point, WCHAR *name, int length)
{
    char line[2048], *f[2], *m = w2u(mount_point);
    int found = find_line("volumes", 0, m, NULL, line, sizeof line, f, 2) == 2;
    free(m);
    if (!found) {
        errno = ERROR_FILE_NOT_FOUND;
        return 0;
    }
    if (wlen(f[1]) >= (size_t)length) {
        errno = ERROR_FILENAME_EXCED_RANGE;
        return 0;
    }
    u2w(f[1], name, length);
    return 1;
}

/* No Windows DLL loads here: a missing file fails as on Windows, an existing one as not loadable. */
void *LoadLibraryW(const WCHAR *file)
{
    char *f = unix_path(w2u(file));
    errno = f && access(f, F_OK) == 0 ? ERROR_BAD_EXE_FORMAT : ERROR_MOD_NOT_FOUND;
    free(f);
    return NULL;
}

/* ---- advapi32 ---- */

void *OpenSCManagerW(const WCHAR *machine, const WCHAR *database, uint32_t access)
{
    return new_handle(H_SCM, NULL);
}

void *OpenServiceW(void *scm, const WCHAR *name, uint32_t access)
{
    char line[2048], *f[4], *n = w2u(name);
    void *h = NULL;
    if (get_handle(scm, H_SCM)) {
        if (find_line("services", 0, n, NULL, line, sizeof line, f, 4))
            h = new_handle(H_SERVICE, n);
        else
            errno = ERROR_SERVICE_DOES_NOT_EXIST;
    }
    free(n);
    return h;
}

BOOL QueryServiceStatusEx(void *p, int level, uint32_t *buf, int size, int *needed)
{
    struct handle *h = get_handle(p, H_SERVICE);
    char line[2048], *f[4];
    int n;
    if (!h)
        return 0;
    if (level != 0) {
        errno = ERROR_INVALID_LEVEL;
        return 0;
    }
    *needed = 9 * sizeof(uint32_t);
    if (!buf || size < *needed) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    if (!(n = find_line("services", 0, h->name, NULL, line, sizeof line, f, 4))) {
        errno = ERROR_SERVICE_DOES_NOT_EXIST;
        return 0;
    }
    memset(buf, 0, *needed);
    buf[0] = 0x10;                                       /* SERVICE_WIN32_OWN_PROCESS */
    buf[1] = n > 1 ? atoi(f[1]) : 1;                     /* dwCurrentState */
    buf[2] = buf[1] == 4 ? 1 : 0;                        /* accepts stop while running */
    buf[7] = n > 2 && buf[1] != 1 ? atoi(f[2]) : 0;      /* dwProcessId */
    return 1;
}

/* Only the start type is kept (0xffffffff: no change); the other settings are not recorded. */
BOOL ChangeServiceConfigW(void *p, uint32_t type, uint32_t start, uint32_t error_control,
                          const WCHAR *binary, const WCHAR *group, void *tag, const WCHAR *deps,
                          const WCHAR *account, const WCHAR *password, const WCHAR *display)
{
    struct handle *h = get_handle(p, H_SERVICE);
    char line[2048], *f[4];
    int n;
    if (!h)
        return 0;
    if (!(n = find_line("services", 0, h->name, NULL, line, sizeof line, f, 4))) {
        errno = ERROR_SERVICE_DOES_NOT_EXIST;
        return 0;
    }
    if (start != 0xffffffff) {
        char state[32], pid[32], name[1024];
        snprintf(name, sizeof name, "%s", f[0]);
        snprintf(state, sizeof state, "%s", n > 1 ? f[1] : "1");
        snprintf(pid, sizeof pid, "%s", n > 2 ? f[2] : "0");
        remove_line("services", name);
        append_line("services", "%s|%s|%s|%u", name, state, pid, start);
    }
    return 1;
}

/* Moves a service of the services file from state `from` to `to` (keeping its process id and
 * start type); in another state it fails with err. A disabled service (start type 4) won't start. */
static BOOL set_service_state(void *p, int from, int to, int err, uint32_t *status)
{
    struct handle *h = get_handle(p, H_SERVICE);
    char line[2048], *f[4], name[1024], pid[32];
    int n, start;
    if (!h)
        return 0;
    if (!(n = find_line("services", 0, h->name, NULL, line, sizeof line, f, 4))) {
        errno = ERROR_SERVICE_DOES_NOT_EXIST;
        return 0;
    }
    start = n > 3 ? atoi(f[3]) : 3;
    if ((n > 1 ? atoi(f[1]) : 1) != from || (to == 4 && start == 4)) {
        errno = start == 4 && to == 4 ? 1058 /* ERROR_SERVICE_DISABLED */ : err;
        return 0;
    }
    snprintf(name, sizeof name, "%s", f[0]);
    snprintf(pid, sizeof pid, "%s", n > 2 ? f[2] : "0");
    remove_line("services", name);
    append_line("services", "%s|%d|%s|%d", name, to, pid, start);
    if (status) {
        memset(status, 0, 7 * sizeof(uint32_t));
        status[0] = 0x10;
        status[1] = to;
    }
    return 1;
}

/* Only SERVICE_CONTROL_STOP (1): a running service becomes stopped (1). */
BOOL ControlService(void *p, uint32_t control, uint32_t *status)
{
    if (control != 1) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    return set_service_state(p, 4, 1, 1062 /* ERROR_SERVICE_NOT_ACTIVE */, status);
}

/* A stopped service becomes running (4); its arguments are not used. */
BOOL StartServiceW(void *p, uint32_t argc, const WCHAR **argv)
{
    return set_service_state(p, 1, 4, 1056 /* ERROR_SERVICE_ALREADY_RUNNING */, NULL);
}

BOOL CloseServiceHandle(void *p)
{
    struct handle *h = p;
    if (!h || (h->kind != H_SCM && h->kind != H_SERVICE)) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    free(h);
    return 1;
}

/* ---- wintrust ---- */

uint32_t WinVerifyTrust(void *hwnd, void *action, void *data)
{
    return TRUST_E_NOSIGNATURE;
}

/* ---- crypt32: DPAPI with the machine key in dpapi.key and the optional entropy ---- */

typedef struct {
    uint32_t cbData;
    uint8_t *pbData;
} DATA_BLOB;

static int random_bytes(uint8_t *buf, size_t n)
{
    int fd = open("/dev/urandom", O_RDONLY);
    int ok = fd >= 0 && read(fd, buf, n) == (ssize_t)n;
    if (fd >= 0)
        close(fd);
    return ok;
}

static int machine_key(uint8_t key[32])
{
    char *path = state_path("dpapi.key");
    int fd = open(path, O_WRONLY | O_CREAT | O_EXCL, 0600);
    if (fd >= 0) {
        int ok = random_bytes(key, 32) && write(fd, key, 32) == 32;
        close(fd);
        return ok;
    }
    fd = open(path, O_RDONLY);
    if (fd < 0)
        return 0;
    int ok = read(fd, key, 32) == 32;
    close(fd);
    return ok;
}

/* A keyed hash (FNV-1a with a final mix): keystream blocks and the check value. Not strong. */
static uint64_t keyed_hash(const uint8_t key[32], const DATA_BLOB *entropy, uint64_t nonce,
                           uint64_t counter, const uint8_t *data, size_t n)
{
    uint64_t h = 0xcbf29ce484222325ULL;
#define FEED(p, len) for (size_t i_ = 0; i_ < (len); i_++) { h ^= ((const uint8_t *)(p))[i_]; h *= 0x100000001b3ULL; }
    FEED(key, 32);
    if (entropy && entropy->pbData)
        FEED(entropy->pbData, entropy->cbData);
    FEED(&nonce, 8);
    FEED(&counter, 8);
    FEED(data, n);
#undef FEED
    h ^= h >> 33;
    h *= 0xff51afd7ed558ccdULL;
    h ^= h >> 33;
    h *= 0xc4ceb9fe1a85ec53ULL;
    return h ^ (h >> 33);
}

static void xor_stream(const uint8_t key[32], const DATA_BLOB *entropy, uint64_t nonce, uint8_t *data, size_t n)
{
    for (size_t i = 0; i < n; i++) {
        uint64_t block = keyed_hash(key, entropy, nonce, i / 8, NULL, 0);
        data[i] ^= (uint8_t)(block >> (8 * (i % 8)));
    }
}

/* Blob: "WSD1", 8-byte nonce, 8-byte check of the plain text, then the enciphered bytes. */
BOOL CryptProtectData(DATA_BLOB *in, const char *description, DATA_BLOB *entropy, void *reserved,
                      void *prompt, uint32_t flags, DATA_BLOB *out)
{
    uint8_t key[32];
    uint64_t nonce, check;
    if (!in || !out || !machine_key(key) || !random_bytes((uint8_t *)&nonce, 8)) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    check = keyed_hash(key, entropy, nonce, UINT64_MAX, in->pbData, in->cbData);
    out->cbData = 20 + in->cbData;
    out->pbData = malloc(out->cbData);
    memcpy(out->pbData, "WSD1", 4);
    memcpy(out->pbData + 4, &nonce, 8);
    memcpy(out->pbData + 12, &check, 8);
    if (in->cbData)
        memcpy(out->pbData + 20, in->pbData, in->cbData);
    xor_stream(key, entropy, nonce, out->pbData + 20, in->cbData);
    return 1;
}

/* The description stays as the caller passed it. Wrong key or entropy fails with NTE_BAD_DATA. */
BOOL CryptUnprotectData(DATA_BLOB *in, char **description, DATA_BLOB *entropy, void *reserved,
                        void *prompt, uint32_t flags, DATA_BLOB *out)
{
    uint8_t key[32];
    uint64_t nonce, check;
    if (!in || !out || in->cbData < 20 || memcmp(in->pbData, "WSD1", 4) || !machine_key(key)) {
        errno = ERROR_INVALID_DATA;
        return 0;
    }
    memcpy(&nonce, in->pbData + 4, 8);
    memcpy(&check, in->pbData + 12, 8);
    out->cbData = in->cbData - 20;
    out->pbData = malloc(out->cbData + 1);
    memcpy(out->pbData, in->pbData + 20, out->cbData);
    xor_stream(key, entropy, nonce, out->pbData, out->cbData);
    if (check != keyed_hash(key, entropy, nonce, UINT64_MAX, out->pbData, out->cbData)) {
        free(out->pbData);
        out->pbData = NULL;
        out->cbData = 0;
        errno = NTE_BAD_DATA;
        return 0;
    }
    return 1;
}

/* ---- setupapi: the devices in the state file; DevInst n is devnodes[n - 1] ---- */

typedef struct {
    uint32_t cbSize;
    uint8_t ClassGuid[16];
    uint32_t DevInst;
    void *Reserved;
} SP_DEVINFO_DATA;

static char devnodes[256][200];
static int devnode_count;

static uint32_t devnode(const char *id)
{
    for (int i = 0; i < devnode_count; i++)
        if (!strcasecmp(devnodes[i], id))
            return i + 1;
    if (devnode_count == 256)
        return 0;
    snprintf(devnodes[devnode_count++], 200, "%s", id);
    return devnode_count;
}

static struct device *get_device(void *set, SP_DEVINFO_DATA *data)
{
    struct handle *h = get_handle(set, H_DEVSET);
    for (int i = 0; h && data && i < h->count; i++)
        if (devnode(h->devs[i].id) == data->DevInst && !h->devs[i].removed)
            return &h->devs[i];
    if (h)
        errno = ERROR_NO_SUCH_DEVINST;
    return NULL;
}

/* All present devices; the class, enumerator and machine filters are not applied. */
void *SetupDiGetClassDevsExW(void *guid, const WCHAR *enumerator, void *hwnd, int flags, void *set,
                             const WCHAR *machine, void *reserved)
{
    struct handle *h = new_handle(H_DEVSET, NULL);
    char line[2048], *f[4];
    FILE *fp = fopen(state_path("devices"), "r");
    while (fp && fgets(line, sizeof line, fp)) {
        int n = split(line, f, 4);
        struct device *d;
        if (!*f[0])
            continue;
        h->devs = realloc(h->devs, (h->count + 1) * sizeof *d);
        d = &h->devs[h->count++];
        memset(d, 0, sizeof *d);
        snprintf(d->id, sizeof d->id, "%s", f[0]);
        snprintf(d->hwids, sizeof d->hwids, "%s", n > 1 ? f[1] : "");
        snprintf(d->inf, sizeof d->inf, "%s", n > 2 ? f[2] : "");
        d->reboot = n > 3 && !strcasecmp(f[3], "reboot");
    }
    if (fp)
        fclose(fp);
    return h;
}

BOOL SetupDiGetDeviceInfoListDetailW(void *set, uint8_t *detail)
{
    if (!get_handle(set, H_DEVSET))
        return 0;
    memset(detail + 4, 0, 28); /* local machine: no class GUID, no remote machine handle */
    return 1;
}

/* A removed device keeps its element: only SetupDiDeleteDeviceInfo would take it out of the set. */
BOOL SetupDiEnumDeviceInfo(void *set, int index, SP_DEVINFO_DATA *data)
{
    struct handle *h = get_handle(set, H_DEVSET);
    if (h && index >= 0 && index < h->count) {
        memset(data->ClassGuid, 0, 16);
        data->DevInst = devnode(h->devs[index].id);
        return 1;
    }
    errno = h ? ERROR_NO_MORE_ITEMS : ERROR_INVALID_HANDLE;
    return 0;
}

/* The buffer is UTF-8 here: Mono marshals LPTStr that way. CR_NO_SUCH_DEVINST (13) when gone. */
int CM_Get_Device_ID_ExW(uint32_t devinst, char *buf, int len, int flags, void *machine)
{
    char line[2048], *f[1];
    if (devinst < 1 || devinst > (uint32_t)devnode_count ||
        !find_line("devices", 0, devnodes[devinst - 1], NULL, line, sizeof line, f, 1))
        return 13;
    snprintf(buf, len, "%s", devnodes[devinst - 1]);
    return 0;
}

/* SPDRP_HARDWAREID (1) as REG_MULTI_SZ in UTF-16. */
BOOL SetupDiGetDeviceRegistryPropertyW(void *set, SP_DEVINFO_DATA *data, int property, int *type,
                                       uint8_t *buf, int size, int *required)
{
    struct device *d = get_device(set, data);
    WCHAR multi[1100];
    char ids[1024];
    size_t n = 0;
    if (!d)
        return 0;
    if (property != 1) {
        errno = ERROR_INVALID_DATA;
        return 0;
    }
    snprintf(ids, sizeof ids, "%s", d->hwids);
    for (char *id = strtok(ids, ";"); id; id = strtok(NULL, ";"))
        n += u2w(id, multi + n, sizeof multi / 2 - n - 1) + 1;
    multi[n++] = 0;
    *type = 7;
    *required = n * 2;
    if (!buf || size < *required) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    memcpy(buf, multi, n * 2);
    return 1;
}

BOOL SetupDiBuildDriverInfoList(void *set, SP_DEVINFO_DATA *data, int type)
{
    return get_device(set, data) != NULL;
}

/* One compatible driver: the device's OEM INF. Only DriverType of SP_DRVINFO_DATA is filled. */
BOOL SetupDiEnumDriverInfoW(void *set, SP_DEVINFO_DATA *data, int type, int index, uint32_t *info)
{
    struct device *d = get_device(set, data);
    if (!d)
        return 0;
    if (index != 0 || !*d->inf) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    info[1] = type;
    return 1;
}

/* SP_DRVINFO_DETAIL_DATA_W (Pack 8): InfFileName, 260 characters, at offset 544. */
BOOL SetupDiGetDriverInfoDetailW(void *set, SP_DEVINFO_DATA *data, void *info, uint8_t *detail,
                                 int size, int *required)
{
    struct device *d = get_device(set, data);
    if (!d)
        return 0;
    u2w(d->inf, (WCHAR *)(detail + 544), 260);
    return 1;
}

BOOL SetupDiSetClassInstallParamsW(void *set, SP_DEVINFO_DATA *data, int32_t *header, int size)
{
    struct device *d = get_device(set, data);
    if (!d)
        return 0;
    d->install_function = header ? header[1] : 0;
    return 1;
}

/* DIF_REMOVE (5), as set up by SetupDiSetClassInstallParams, takes the device out of the state. */
BOOL SetupDiCallClassInstaller(uint32_t function, void *set, SP_DEVINFO_DATA *data)
{
    struct device *d = get_device(set, data);
    if (!d)
        return 0;
    if (function != 5 || d->install_function != 5) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    remove_line("devices", d->id);
    d->removed = 1;
    return 1;
}

/* SP_DEVINSTALL_PARAMS_W: Flags at offset 4; DI_NEEDREBOOT (0x100) for a device marked reboot. */
BOOL SetupDiGetDeviceInstallParamsW(void *set, SP_DEVINFO_DATA *data, int32_t *params)
{
    struct handle *h = get_handle(set, H_DEVSET);
    for (int i = 0; h && i < h->count; i++)
        if (devnode(h->devs[i].id) == data->DevInst) {
            params[1] = h->devs[i].removed && h->devs[i].reboot ? 0x100 : 0;
            return 1;
        }
    return 0;
}

BOOL SetupDiDestroyDeviceInfoList(void *set)
{
    struct handle *h = get_handle(set, H_DEVSET);
    if (!h)
        return 0;
    free(h->devs);
    free(h);
    return 1;
}

/* Removes an INF from the infs list; refused while a present device uses it (flag 1 forces). */
BOOL SetupUninstallOEMInfW(const WCHAR *inf, int flags, void *reserved)
{
    char line[2048], *f[3], *name = w2u(inf);
    BOOL ok = 0;
    FILE *fp = fopen(state_path("devices"), "r");
    int used = 0;
    while (fp && !used && fgets(line, sizeof line, fp))
        used = split(line, f, 3) > 2 && !strcasecmp(f[2], name);
    if (fp)
        fclose(fp);
    if (!find_line("infs", 0, name, NULL, line, sizeof line, f, 1))
        errno = ERROR_FILE_NOT_FOUND;
    else if (used && !(flags & 1))
        errno = ERROR_INF_IN_USE_BY_DEVICES;
    else {
        remove_line("infs", name);
        ok = 1;
    }
    free(name);
    return ok;
}
