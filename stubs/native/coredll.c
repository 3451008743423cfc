/* Stand-in for coredll.dll, the phone's system library: window showing, the notification LEDs
   (the vibrator is one of them; WM_LED_COUNT of them, 2 when unset), waking the screen and playing
   sounds. Nothing is done but reporting each call on standard error. */
#include <stdlib.h>
#include "report.h"

typedef struct { uint32_t LedNum; int32_t OffOnBlink; int32_t TotalCycleTime, OnTime, OffTime, MetaCycleOn, MetaCycleOff; } NLED_SETTINGS_INFO;

int ShowWindow(void *hwnd, int cmd)
{
    fprintf(stderr, "SHOWWINDOW %d\n", cmd);
    fflush(stderr);
    return 1;
}

int NLedGetDeviceInfo(uint32_t id, uint32_t *info)
{
    const char *count = getenv("WM_LED_COUNT");
    if (id != 0)
        return 0;
    *info = count && *count ? (uint32_t)atoi(count) : 2;
    return 1;
}

int NLedSetDevice(uint32_t id, NLED_SETTINGS_INFO *info)
{
    static const char *state[] = { "off", "on", "blink" };
    fprintf(stderr, "LED %u %s\n", info->LedNum, state[info->OffOnBlink % 3]);
    fflush(stderr);
    return 1;
}

uint32_t SetSystemPowerState(const uint16_t *name, uint32_t state, uint32_t options)
{
    fprintf(stderr, "POWER 0x%X\n", state);
    fflush(stderr);
    return 0;
}

int PlaySound(const uint16_t *file, void *module, uint32_t flags)
{
    if (file) {
        fprintf(stderr, "PLAY ");
        print_utf16(file);
        fprintf(stderr, "\n");
    } else
        fprintf(stderr, "STOP\n");
    fflush(stderr);
    return 1;
}

uint32_t waveOutSetVolume(void *device, uint32_t volume)
{
    fprintf(stderr, "VOLUME 0x%08X\n", volume);
    fflush(stderr);
    return 0;
}
