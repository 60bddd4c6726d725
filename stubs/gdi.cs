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
        int* edges = (int*)r;
        return edges[0] < SurfaceWidth && edges[2] > 0 && edges[1] < SurfaceHeight && edges[3] > 0 && edges[0] < edges[2] && edges[1] < edges[3] ? 1 : 0;
    }

    internal static unsafe int DrawEdge(int hdc, tagRECT* r, uint edge, uint flags) => hdc != 0 ? 1 : 0;

    internal static unsafe int Polygon(int hdc, tagPOINT* points, int count) => hdc != 0 ? 1 : 0;

    // Fails without a destination, or without a source when the raster operation reads one.
    internal static int BitBlt(int hdc, int x, int y, int width, int height, int hdcSrc, int xSrc, int ySrc, uint rop) =>
        hdc != 0 && (hdcSrc != 0 || (((rop >> 2) ^ rop) & 0x330000) == 0) ? 1 : 0;

    internal static unsafe int TextOutA(int hdc, int x, int y, sbyte* text, int count) => hdc != 0 ? 1 : 0;

    internal static unsafe int ExtTextOutA(int hdc, int x, int y, uint options, tagRECT* r, sbyte* text, uint count, int* dx) => hdc != 0 ? 1 : 0;

    // Extent of the text, packed cx | cy << 16: one cell per character.
    internal static unsafe int TabbedTextOutA(int hdc, int x, int y, sbyte* text, int count, int nTabs, int* stops, int tabOrigin) =>
        hdc != 0 ? (count * CharWidth & 0xFFFF) | CharHeight << 16 : 0;

    // Height of the text, one line of cells; DT_CALCRECT (0x400) sets the rectangle to the text's size instead of drawing.
    internal static unsafe int DrawTextA(int hdc, sbyte* text, int count, tagRECT* r, uint format)
    {
        if (hdc == 0)
            return 0;
        if (count < 0)
            for (count = 0; text[count] != 0; count++) { }
        if ((format & 0x400) != 0)
        {
            int* edges = (int*)r;
            edges[2] = edges[0] + count * CharWidth;
            edges[3] = edges[1] + CharHeight;
        }
        return CharHeight;
    }

    internal static unsafe int DrawTextExA(int hdc, sbyte* text, int count, tagRECT* r, uint format, tagDRAWTEXTPARAMS* prm) =>
        DrawTextA(hdc, text, count, r, format);

    // The surface is a display, not a printer: no escape is implemented.
    internal static unsafe int Escape(int hdc, int escape, int count, sbyte* input, void* output) => 0;
}
