/*
 * Stand-in for the parts of Windows' user32.dll that the program calls, so that it runs under
 * Mono here: built as libuser32.so, found by Mono for "user32.dll". Each call prints one line
 * saying what it was asked. There is no desktop to change, no window to find and no display
 * mode to report.
 */
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define SPI_SETDESKWALLPAPER 20

/* Copies the value named name from Mono's registry file for HKCU\Control Panel\Desktop into
 * out, or "(none)" when it is not there. */
static void desktop_value(const char *name, char *out, size_t size)
{
    char path[4096], text[8192], pattern[128];
    const char *home = getenv("HOME");
    snprintf(out, size, "(none)");
    snprintf(path, sizeof path, "%s/.mono/registry/CurrentUser/control panel/desktop/values.xml", home ? home : "");
    FILE *file = fopen(path, "r");
    if (!file)
        return;
    size_t length = fread(text, 1, sizeof text - 1, file);
    fclose(file);
    text[length] = '\0';
    snprintf(pattern, sizeof pattern, "name=\"%s\"", name);
    char *found = strstr(text, pattern);
    char *start = found ? strchr(found, '>') : NULL;
    char *end = start ? strchr(start, '<') : NULL;
    if (end && (size_t)(end - start) <= size)
        snprintf(out, size, "%.*s", (int)(end - start - 1), start + 1);
}

/* Reads the wallpaper style from the registry, as Windows does. Mono writes a changed key to
 * its file a few seconds after the change, so this waits for it, five seconds at most. Under
 * Mono on this system the path arrives as UTF-8. */
int SystemParametersInfo(uint32_t action, uint32_t param, const char *value, uint32_t flags)
{
    char style[64], tile[64];
    if (action != SPI_SETDESKWALLPAPER) {
        printf("user32 stand-in: SystemParametersInfo action=%u param=%u flags=0x%x\n", action, param, flags);
        fflush(stdout);
        return 0;
    }
    for (int wait = 0; wait < 50; wait++) {
        desktop_value("WallpaperStyle", style, sizeof style);
        desktop_value("TileWallpaper", tile, sizeof tile);
        if (strcmp(style, "(none)") && strcmp(tile, "(none)"))
            break;
        usleep(100000);
    }
    printf("user32 stand-in: SystemParametersInfo SPI_SETDESKWALLPAPER path=%s WallpaperStyle=%s TileWallpaper=%s flags=0x%x\n",
           value ? value : "(null)", style, tile, flags);
    fflush(stdout);
    return 1;
}

/* Knows no display mode, so the caller keeps the bounds it already has. */
int EnumDisplaySettings(const char *device, int mode, void *devmode)
{
    printf("user32 stand-in: EnumDisplaySettings device=%s mode=%d: no mode known\n", device ? device : "(null)", mode);
    fflush(stdout);
    return 0;
}

/* Finds no window. */
void *FindWindow(const char *class_name, void *window_name)
{
    printf("user32 stand-in: FindWindow class=%s: no window\n", class_name ? class_name : "(null)");
    fflush(stdout);
    return NULL;
}

/* Returns at once: there is no window to send to. */
intptr_t SendMessageTimeout(void *window, uint32_t message, intptr_t wparam, intptr_t lparam,
                            uint32_t flags, uint32_t timeout, intptr_t *result)
{
    printf("user32 stand-in: SendMessageTimeout window=%p message=0x%x timeout=%u: not sent\n", window, message, timeout);
    fflush(stdout);
    if (result)
        *result = 0;
    return 0;
}
