// Stand-in for the Win32 GDI: a renderer on a fixed 1280 x 1024 surface that draws nothing and answers from its arguments.
internal partial class Module1
{
    private const int SurfaceWidth = 1280, SurfaceHeight = 1024, CharWidth = 8, CharHeight = 20;

    internal static int GetDeviceCaps(int hdc, int index) => index switch
    {
        8 => SurfaceWidth,   // HORZRES
        10 => SurfaceHeight, // VERTRES
        88 or 90 => 96,      // LOGPIXELSX, LOGPIXELSY
        12 => 32,            // BITSPIXEL
        14 => 1,             // PLANES
        _ => 0
    };

    internal static int PtVisible(int hdc, int x, int y) => x >= 0 && x < SurfaceWidth && y >= 0 && y < SurfaceHeight ? 1 : 0;

    internal static unsafe int RectVisible(int hdc, tagRECT* r)
    {
        int* p = (int*)r;
        return p[0] < SurfaceWidth && p[2] > 0 && p[1] < SurfaceHeight && p[3] > 0 && p[0] < p[2] && p[1] < p[3] ? 1 : 0;
    }

    // With BF_ADJUST the rectangle shrinks by the drawn edge width on each side named in the flags.
    internal static unsafe int DrawEdge(int hdc, tagRECT* r, uint edge, uint flags)
    {
        if (hdc == 0 || r == null)
            return 0;
        if ((flags & 0x2000) != 0)
        {
            int w = ((edge & 3) != 0 ? 1 : 0) + ((edge & 12) != 0 ? 1 : 0);
            int* p = (int*)r;
            if ((flags & 1) != 0) p[0] += w;
            if ((flags & 2) != 0) p[1] += w;
            if ((flags & 4) != 0) p[2] -= w;
            if ((flags & 8) != 0) p[3] -= w;
        }
        return 1;
    }

    internal static unsafe int Polygon(int hdc, tagPOINT* points, int count) => hdc != 0 && points != null && count >= 2 ? 1 : 0;

    // Fails without a destination, or without a source when the raster operation reads one.
    internal static int BitBlt(int hdc, int x, int y, int width, int height, int hdcSrc, int xSrc, int ySrc, uint rop) =>
        hdc != 0 && (hdcSrc != 0 || (((rop >> 2) ^ rop) & 0x330000) == 0) ? 1 : 0;

    internal static unsafe int TextOutA(int hdc, int x, int y, sbyte* text, int count) => hdc != 0 && count >= 0 && (text != null || count == 0) ? 1 : 0;

    internal static unsafe int ExtTextOutA(int hdc, int x, int y, uint options, tagRECT* r, sbyte* text, uint count, int* dx) =>
        hdc != 0 && (text != null || count == 0) ? 1 : 0;

    // Extent of the text, packed cx | cy << 16. Tabs go to the next stop: every 8 characters with no stops,
    // every stops[0] pixels with one, else the listed positions; stops count from tabOrigin.
    internal static unsafe int TabbedTextOutA(int hdc, int x, int y, sbyte* text, int count, int nTabs, int* stops, int tabOrigin)
    {
        if (hdc == 0 || text == null)
            return 0;
        int cx = 0, interval = nTabs <= 0 || stops == null ? 8 * CharWidth : stops[0];
        for (int i = 0; i < count; i++)
        {
            if (text[i] != '\t')
            {
                cx += CharWidth;
                continue;
            }
            int pos = x + cx - tabOrigin, next = -1;
            for (int t = 0; nTabs > 1 && stops != null && t < nTabs && next < 0; t++)
                if (stops[t] > pos)
                    next = stops[t];
            if (next < 0)
                next = interval > 0 ? (pos / interval + 1) * interval : pos + CharWidth;
            cx = next + tabOrigin - x;
        }
        return (cx & 0xFFFF) | CharHeight << 16;
    }

    // Height of the drawn text: one line per '\n' (one in all with DT_SINGLELINE), DT_WORDBREAK wraps at the
    // rectangle's width; DT_CALCRECT (0x400) sets the rectangle to the text's size instead of drawing.
    internal static unsafe int DrawTextA(int hdc, sbyte* text, int count, tagRECT* r, uint format)
    {
        if (hdc == 0 || text == null || r == null)
            return 0;
        if (count < 0)
            for (count = 0; text[count] != 0; count++) { }
        int* p = (int*)r;
        int maxChars = (format & 0x30) == 0x10 && p[2] > p[0] ? System.Math.Max(1, (p[2] - p[0]) / CharWidth) : int.MaxValue;
        int lines = 1, col = 0, widest = 0;
        for (int i = 0; i < count; i++)
        {
            if (text[i] == '\n' && (format & 0x20) == 0) { lines++; col = 0; continue; }
            if (text[i] == '\r') continue;
            if (col == maxChars) { lines++; col = 0; }
            widest = System.Math.Max(widest, ++col);
        }
        if ((format & 0x400) != 0)
        {
            p[2] = p[0] + widest * CharWidth;
            p[3] = p[1] + lines * CharHeight;
        }
        return lines * CharHeight;
    }

    // DRAWTEXTPARAMS: uiLengthDrawn at +16.
    internal static unsafe int DrawTextExA(int hdc, sbyte* text, int count, tagRECT* r, uint format, tagDRAWTEXTPARAMS* prm)
    {
        int height = DrawTextA(hdc, text, count, r, format);
        if (height != 0 && prm != null)
        {
            if (count < 0)
                for (count = 0; text[count] != 0; count++) { }
            *(int*)((byte*)prm + 16) = count;
        }
        return height;
    }

    // The surface is a display, not a printer: it implements only QUERYESCSUPPORT (8), which reports itself
    // as supported; any other escape is not implemented (0).
    internal static unsafe int Escape(int hdc, int escape, int count, sbyte* input, void* output) =>
        escape == 8 && input != null && count >= 4 && *(int*)input == 8 ? 1 : 0;
}
