/* Stand-in for Windows' kernel32.dll off Windows: WideCharToMultiByte into code page 437 through iconv. */
#include <errno.h>
#include <iconv.h>

int WideCharToMultiByte(unsigned codePage, unsigned flags, const unsigned short *wideText, int wideLength,
    char *multiByteText, int multiByteLength, void *defaultChar, void *usedDefaultChar)
{
    char chunk[256];
    char *in = (char *)wideText;
    char *out;
    size_t inLeft, room, outLeft;
    int count = 0, failed;
    iconv_t converter;
    if (wideText == 0)
    {
        return 0;
    }
    if (wideLength == -1)
    {
        for (wideLength = 1; wideText[wideLength - 1] != 0; wideLength++)
        {
        }
    }
    inLeft = (size_t)wideLength * 2;
    converter = iconv_open("CP437//TRANSLIT", "UTF-16LE");
    do
    {
        out = multiByteLength == 0 ? chunk : multiByteText + count;
        room = multiByteLength == 0 ? sizeof chunk : (size_t)(multiByteLength - count);
        outLeft = room;
        failed = iconv(converter, &in, &inLeft, &out, &outLeft) == (size_t)-1;
        count += (int)(room - outLeft);
    }
    while (failed && errno == E2BIG && multiByteLength == 0);
    iconv_close(converter);
    return inLeft == 0 ? count : 0;
}
