/* Stands in for CSharpUseGeneral.dll, the maker's helper library called by 001 ValidEncrypt.
 * ValidTSJJ is the maker's key check and refuses whatever it is given; Generator makes no key.
 * EncryptAll/DecryptAll are this stand-in's own reversible cipher: each source byte becomes
 * two letters 'A'..'P' (printable ASCII), so a password of n characters takes 2n bytes.
 * GetExeFileInfo writes the program's version; the volume, tag and beep calls do nothing. */
#include <stdint.h>
#include <string.h>

/* The caller's arrays may be shorter than iLen. Mono passes a byte[] as a pointer to its
 * elements, which follow the array's 32-bit length (8 bytes before them on 64-bit Mono), so
 * no call here touches more than the array holds. */
static int usable(const unsigned char *arr, int iLen)
{
    int len;
    if (arr == NULL || iLen <= 0)
        return 0;
    len = (int)*(const uint32_t *)(arr - 8);
    return len < iLen ? len : iLen;
}

static unsigned char mask(int i) { return (unsigned char)(0x5A + 31 * i); }

int ValidTSJJ(unsigned char *barCode, int iInter, int iR) { return 0; }

void Generator(unsigned char *sz, int iLen) { }

/* Encrypts sour up to its end or first NUL; the rest of dest is NUL. */
void EncryptAll(unsigned char *sour, unsigned char *dest, int iLen)
{
    int n = usable(sour, iLen), m = usable(dest, iLen), i, o = 0;
    for (i = 0; i < n && sour[i] != 0 && o + 1 < m; i++) {
        unsigned char v = sour[i] ^ mask(i);
        dest[o++] = 'A' + (v >> 4);
        dest[o++] = 'A' + (v & 15);
    }
    memset(dest + o, 0, m - o);
}

/* Decrypts sour up to its end, its first NUL or the first byte not made by EncryptAll. */
void DecryptAll(unsigned char *sour, unsigned char *dest, int iLen)
{
    int n = usable(sour, iLen), m = usable(dest, iLen), i, o = 0;
    for (i = 0; i + 1 < n && o < m; i += 2, o++) {
        int hi = sour[i] - 'A', lo = sour[i + 1] - 'A';
        if (hi < 0 || hi > 15 || lo < 0 || lo > 15)
            break;
        dest[o] = (unsigned char)((hi << 4 | lo) ^ mask(o));
    }
    memset(dest + o, 0, m - o);
}

void SetSysMaxVolume(void) { }

void FunctionTag(int iTag) { }

/* Writes the program's file version; returns its length, 0 when it does not fit. */
int GetExeFileInfo(int iType, unsigned char *sz, int iLen)
{
    static const char version[] = "1.0.0.0";
    int m = usable(sz, iLen);
    if (m < (int)sizeof version)
        return 0;
    memcpy(sz, version, sizeof version);
    return (int)sizeof version - 1;
}

void SysMessageBeep(long long iType) { }
