/* Stands in for coredll.dll, the Windows CE system library: the window calls of 004 Sys and
 * 002 SystemCE, the AlphaBlend of 002 DrawTransparent and the sounds of 004 SoundPlay.
 * There are no CE windows here, so no window is found; Mono's device contexts cannot be
 * blended by this library; and there is no speaker, so a sound is only checked, not heard. */
#include <stdio.h>
#include <string.h>

int FindWindow(const char *lpWindowName, const char *lpClassName) { return 0; }

int ShowWindow(int hwnd, int nCmdShow) { return 0; }

typedef struct { unsigned char BlendOp, BlendFlags, SourceConstantAlpha, AlphaFormat; } BLENDFUNCTION;

int AlphaBlend(void *hdcDest, int xDest, int yDest, int cxDest, int cyDest, void *hdcSrc,
               int xSrc, int ySrc, int cxSrc, int cySrc, BLENDFUNCTION blendFunction)
{
    return 0;
}

/* No speaker: every beep type is accepted. */
int MessageBeep(unsigned int uType) { return 1; }

/* Succeeds for a readable RIFF/WAVE file, "\\" separators taken as "/". */
int PlaySound(const char *pszSound, void *hmod, int fdwSound)
{
    char path[4096], head[12];
    size_t i;
    FILE *f;
    if (pszSound == NULL || strlen(pszSound) >= sizeof path)
        return 0;
    for (i = 0; (path[i] = pszSound[i]) != 0; i++)
        if (path[i] == '\\')
            path[i] = '/';
    if ((f = fopen(path, "rb")) == NULL)
        return 0;
    i = fread(head, 1, sizeof head, f);
    fclose(f);
    return i == sizeof head && memcmp(head, "RIFF", 4) == 0 && memcmp(head + 8, "WAVE", 4) == 0;
}
