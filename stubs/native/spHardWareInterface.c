/* Stands in for spHardWareInterface.dll, the handheld's hardware library (scanner, battery,
 * clock, GPRS, Wi-Fi driver, LCD, printer, cash drawer), called by 004 PosModule.
 * A scan returns the next line of the text file named by ZENRANO_SCAN_FILE (one barcode a
 * line); naming another file starts again from its first line. Nothing left gives an empty
 * buffer. There is no modem, printer or device lock here, and the host clock is left alone. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char scan_path[4096];
static long scan_pos;
static int wifi_loaded;

int spIsWIFILoaded(void) { return wifi_loaded; }

/* Loads the Wi-Fi driver when it is unloaded and unloads it otherwise. */
int SpWifiAutoLoader(void) { wifi_loaded = !wifi_loaded; return 1; }

/* The device lock: this is not the maker's handheld. */
int IsSupoinNK(void) { return 0; }

int SpIsOnConnect(unsigned char *ip) { return 0; }

/* No serial number can be read here. */
int SpGetSerialNumber(unsigned char *sernum, int *len) { return 0; }

int SpScanPwrOn(void) { return 1; }
int SpScanPwrOff(void) { return 1; }
int SpHardWareInit(void) { return 1; }
void SpHardWareDeInit(void) { }
void SpScanReminder(int mode) { }

int SpStartScan(unsigned char *barCode, unsigned int barLen)
{
    const char *path = getenv("ZENRANO_SCAN_FILE");
    char line[512];
    size_t n = 0;
    FILE *f;
    memset(barCode, 0, barLen);
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return 0;
    if (strcmp(path, scan_path) != 0) {
        snprintf(scan_path, sizeof scan_path, "%s", path);
        scan_pos = 0;
    }
    if (fseek(f, scan_pos, SEEK_SET) == 0 && fgets(line, sizeof line, f) != NULL) {
        if (strchr(line, '\n') == NULL) { /* skip the rest of an overlong line */
            int c;
            while ((c = fgetc(f)) != EOF && c != '\n') ;
        }
        scan_pos = ftell(f);
        n = strcspn(line, "\r\n");
        if (n > barLen)
            n = barLen;
        memcpy(barCode, line, n);
    }
    fclose(f);
    return (int)n;
}

int SpSetScanCode(unsigned int iCodeType, int bEnabled, unsigned int iReserve) { return 1; }
int SpReSetScan(void) { return 1; }

/* No modem: no signal, no SIM, and dialing fails. */
int SpReadSignal(void) { return 0; }
int SpReadSIMCARDIMSI(unsigned char *id) { return 0; }
int SpGPRSConnect(int *pSignal) { *pSignal = 0; return 0; }
void SpGPRSDisConnect(void) { }
int SpQueryConnections(void) { return 0; }

int SpAutoSleepEN(void) { return 1; }
int SpAutoSleepDI(void) { return 1; }
int SpSetSleepTime(unsigned int time) { return 1; }
int SpSleep(void) { return 1; }

typedef struct {
    unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

/* Accepts a valid date and time without setting the host clock. */
int SpSetTime(const SYSTEMTIME *st)
{
    static const int days[] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    int leap = (st->wYear % 4 == 0 && st->wYear % 100 != 0) || st->wYear % 400 == 0;
    if (st->wMonth < 1 || st->wMonth > 12 || st->wDay < 1)
        return 0;
    if (st->wDay > days[st->wMonth - 1] + (st->wMonth == 2 && leap))
        return 0;
    return st->wHour < 24 && st->wMinute < 60 && st->wSecond < 60 && st->wMilliseconds < 1000;
}

/* Power source: 0 battery, 1 AC; the charge in percent goes to *pBatVol. */
int SpGetBatState(unsigned int *pBatVol) { *pBatVol = 80; return 0; }

int SpCloseLCD(void) { return 1; }
int SpOpenLCD(void) { return 1; }
void SpCallControlPanel(int num) { }

/* No printer or cash drawer. */
int SpPrintInit(void) { return 0; }
int SpStartPrint(void) { return 0; }
void SpPrinter(unsigned char *data) { }
void SpEndPrint(void) { }
void SpPrintDeInit(void) { }
void SpOpenMoney(void) { }
