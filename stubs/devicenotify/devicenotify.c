/*
 * Stand-in for the two device-notification calls of the Windows user32.dll that MainForm.cs
 * imports (RegisterDeviceNotification, UnregisterDeviceNotification). Mono has no user32, so
 * producergui.exe.config (src/App.config) maps just these two calls to this library,
 * libdevicenotify.so, built beside the program. It keeps a record of each registration (the
 * window and a copy of its filter) and hands back that record as the handle; unregistering frees
 * it. There are no device notifications under X, so no WM_DEVICECHANGE is ever sent.
 */
#include <stdlib.h>
#include <string.h>

struct registration
{
    void *window;
    int flags;
    unsigned char filter[512];
};

void *RegisterDeviceNotification(void *window, const void *filter, int flags)
{
    struct registration *r;
    int size;

    if (filter == NULL)
        return NULL;
    size = *(const int *)filter; /* dbcc_size, the filter's first field */
    if (size <= 0 || size > (int)sizeof(r->filter))
        return NULL;
    r = calloc(1, sizeof(*r));
    if (r == NULL)
        return NULL;
    r->window = window;
    r->flags = flags;
    memcpy(r->filter, filter, size);
    return r;
}

unsigned int UnregisterDeviceNotification(void *handle)
{
    if (handle == NULL)
        return 0;
    free(handle);
    return 1;
}
