/*
 * Stand-in for Windows' ole32.dll CoCreateInstance and the shell's Active Desktop object, so that
 * the program's IActiveDesktop calls run under Mono here: built as libole32.so, found by Mono for
 * "ole32.dll". CoCreateInstance hands back one object with IUnknown's and IActiveDesktop's slots
 * in Windows' order; it keeps the wallpaper and style it is given and prints one line for each
 * call. There is no desktop to change.
 */
#include <stdio.h>
#include <stdint.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef struct { int32_t dwSize; int32_t dwStyle; } WALLPAPEROPT;

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define MAX_PATH_CHARS 4096

static const GUID CLSID_ActiveDesktop = { 0x75048700, 0xEF1F, 0x11D0, { 0x98, 0x88, 0x00, 0x60, 0x97, 0xDE, 0xAC, 0xF9 } };
static const GUID IID_IActiveDesktop = { 0xF490EB00, 0x1240, 0x11D1, { 0x98, 0x88, 0x00, 0x60, 0x97, 0xDE, 0xAC, 0xF9 } };
static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 } };

static const char *style_names[] = { "CENTER", "TILE", "STRETCH" };

typedef struct ActiveDesktop {
    const void *vtable;
    int32_t references;
    uint16_t wallpaper[MAX_PATH_CHARS];
    int32_t style;
} ActiveDesktop;

/* Writes a UTF-16 string out as UTF-8. */
static void print_utf16(const uint16_t *text)
{
    for (; text && *text; text++) {
        uint32_t c = *text;
        if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
        if (c < 0x80)
            putchar((int)c);
        else if (c < 0x800)
            printf("%c%c", 0xC0 | (c >> 6), 0x80 | (c & 0x3F));
        else if (c < 0x10000)
            printf("%c%c%c", 0xE0 | (c >> 12), 0x80 | ((c >> 6) & 0x3F), 0x80 | (c & 0x3F));
        else
            printf("%c%c%c%c", 0xF0 | (c >> 18), 0x80 | ((c >> 12) & 0x3F), 0x80 | ((c >> 6) & 0x3F), 0x80 | (c & 0x3F));
    }
}

static const char *style_name(int32_t style)
{
    return style >= 0 && style < 3 ? style_names[style] : "?";
}

static HRESULT QueryInterface(ActiveDesktop *self, const GUID *iid, void **out)
{
    if (!memcmp(iid, &IID_IUnknown, sizeof(GUID)) || !memcmp(iid, &IID_IActiveDesktop, sizeof(GUID))) {
        self->references++;
        *out = self;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}

static uint32_t AddRef(ActiveDesktop *self)
{
    return (uint32_t)++self->references;
}

static uint32_t Release(ActiveDesktop *self)
{
    return (uint32_t)--self->references;
}

static HRESULT ApplyChanges(ActiveDesktop *self, uint32_t flags)
{
    printf("ole32 stand-in: IActiveDesktop.ApplyChanges flags=0x%x path=", flags);
    print_utf16(self->wallpaper);
    printf(" style=%d (%s)\n", self->style, style_name(self->style));
    fflush(stdout);
    return S_OK;
}

static HRESULT GetWallpaper(ActiveDesktop *self, uint16_t *wallpaper, uint32_t size, uint32_t flags)
{
    uint32_t i;
    for (i = 0; size > 0 && i < size - 1 && self->wallpaper[i]; i++)
        wallpaper[i] = self->wallpaper[i];
    if (size > 0)
        wallpaper[i] = 0;
    printf("ole32 stand-in: IActiveDesktop.GetWallpaper flags=0x%x\n", flags);
    fflush(stdout);
    return S_OK;
}

static HRESULT SetWallpaper(ActiveDesktop *self, const uint16_t *wallpaper, uint32_t reserved)
{
    size_t i;
    for (i = 0; i < MAX_PATH_CHARS - 1 && wallpaper && wallpaper[i]; i++)
        self->wallpaper[i] = wallpaper[i];
    self->wallpaper[i] = 0;
    printf("ole32 stand-in: IActiveDesktop.SetWallpaper path=");
    print_utf16(self->wallpaper);
    printf("\n");
    fflush(stdout);
    return S_OK;
}

static HRESULT GetWallpaperOptions(ActiveDesktop *self, WALLPAPEROPT *options, uint32_t reserved)
{
    options->dwStyle = self->style;
    printf("ole32 stand-in: IActiveDesktop.GetWallpaperOptions style=%d (%s)\n", self->style, style_name(self->style));
    fflush(stdout);
    return S_OK;
}

static HRESULT SetWallpaperOptions(ActiveDesktop *self, const WALLPAPEROPT *options, uint32_t reserved)
{
    self->style = options->dwStyle;
    printf("ole32 stand-in: IActiveDesktop.SetWallpaperOptions size=%d style=%d (%s)\n", options->dwSize, self->style, style_name(self->style));
    fflush(stdout);
    return S_OK;
}

static const void *active_desktop_vtable[] = {
    QueryInterface, AddRef, Release,
    ApplyChanges, GetWallpaper, SetWallpaper, GetWallpaperOptions, SetWallpaperOptions,
};

static ActiveDesktop active_desktop = { active_desktop_vtable, 0, { 0 }, 0 };

/* Makes only the Active Desktop; the one object is handed out each time. */
HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    printf("ole32 stand-in: CoCreateInstance context=0x%x\n", context);
    fflush(stdout);
    if (memcmp(clsid, &CLSID_ActiveDesktop, sizeof(GUID))) {
        *out = NULL;
        return REGDB_E_CLASSNOTREG;
    }
    return QueryInterface(&active_desktop, iid, out);
}
