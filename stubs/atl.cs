// Stand-in for ATL: CString (a 4-byte field holding a heap address of NUL-terminated ANSI text), AtlThrow, CAtlArray helpers, CHandle.
using System;
using System.Text;
using ATL;

internal partial class Module1
{
    // Reads a CString field; 0 is the empty string, so "" comes back for it, never null.
    internal static unsafe sbyte* CString_GetString(CSimpleStringT* str)
    {
        sbyte* text = (sbyte*)*(int*)str;
        return text != null ? text : (sbyte*)CString_EmptyText();
    }

    private static int emptyText;

    private static unsafe int CString_EmptyText()
    {
        if (emptyText == 0)
            emptyText = (int)(nint)@new(1);
        return emptyText;
    }

    // Stores a copy of the text (null or "" leaves the field 0) and frees the buffer it held.
    internal static unsafe void CString_SetText(CStringT* str, sbyte* text)
    {
        int len = text == null ? 0 : new ReadOnlySpan<byte>((byte*)text, int.MaxValue).IndexOf((byte)0);
        sbyte* copy = null;
        if (len > 0)
        {
            copy = (sbyte*)@new((uint)len + 1);
            Buffer.MemoryCopy(text, copy, len, len);
        }
        int old = *(int*)str;
        *(int*)str = (int)(nint)copy;
        if (old != 0)
            free(old);
    }

    internal static unsafe void CString_SetText(CStringT* str, string text)
    {
        byte[] bytes = Encoding.Latin1.GetBytes((text ?? "") + "\0");
        fixed (byte* pinnedBytes = bytes)
            CString_SetText(str, (sbyte*)pinnedBytes);
    }

    internal static unsafe string CString_GetText(CSimpleStringT* str) => new string(CString_GetString(str));

    internal static unsafe CStringT* CString_Assign(CStringT* str, CStringT* source)
    {
        if (str != source)
            CString_SetText(str, (sbyte*)*(int*)source);
        return str;
    }

    internal static unsafe void CString_Construct(CStringT* str, CStringT* source)
    {
        *(int*)str = 0;
        CString_SetText(str, (sbyte*)*(int*)source);
    }

    internal static unsafe void CString_Destruct(CStringT* str)
    {
        int old = *(int*)str;
        *(int*)str = 0;
        if (old != 0)
            free(old);
    }

    internal static unsafe void CString_Empty(CSimpleStringT* str) => CString_Destruct((CStringT*)str);

    internal static unsafe bool CString_IsEmpty(CSimpleStringT* str) => *CString_GetString(str) == 0;

    // CString::Compare: ordinal, <0, 0 or >0.
    internal static unsafe int CString_Compare(CStringT* str, sbyte* text)
    {
        byte* strCursor = (byte*)CString_GetString((CSimpleStringT*)str), textCursor = (byte*)(text != null ? text : (sbyte*)CString_EmptyText());
        while (*strCursor != 0 && *strCursor == *textCursor) { strCursor++; textCursor++; }
        return *strCursor - *textCursor;
    }
}

// ATL helpers: AtlThrow, CAtlArray element construction, growth and copy, CHandle close.
internal partial class Module1
{
    // AtlThrow: a managed exception carrying the HRESULT.
    internal static void AtlThrow(int hr) => throw new System.Runtime.InteropServices.COMException("AtlThrow", hr);

    internal static unsafe void CAtlArray_voidptr_CallConstructors(int address, uint n) => new Span<byte>((void*)address, (int)(n * 4)).Clear();

    internal static unsafe void CAtlArray_INSTRUCTION_CallConstructors(int address, uint n) => new Span<byte>((void*)address, (int)(n * 8)).Clear();

    internal static unsafe void CElementTraits_RelocateElements(void** dst, int src, uint count) => Buffer.MemoryCopy((void*)src, dst, count * 4L, count * 4L);

    // GrowBuffer for 8-byte elements: same rules as CAtlArray_voidptr_GrowBuffer (grow-by 0 = count/8 within 4..1024; never shrinks;
    // on allocation failure the buffer, count and capacity stay as they were and false comes back).
    internal static unsafe bool CAtlArray_INSTRUCTION_GrowBuffer(CAtlArray_INSTRUCTION* array, uint nNewSize)
    {
        uint capacity = (uint)*(int*)((byte*)array + 8);
        if (nNewSize <= capacity)
            return true;
        uint growBy = (uint)*(int*)((byte*)array + 12), newCapacity;
        bool fresh = *(int*)array == 0;
        if (fresh)
            newCapacity = growBy > nNewSize ? growBy : nNewSize;
        else
        {
            if (growBy == 0)
                growBy = Math.Clamp((uint)*(int*)((byte*)array + 4) >> 3, 4u, 1024u);
            newCapacity = Math.Max(nNewSize, capacity + growBy);
        }
        void* data = calloc(newCapacity, 8U);
        if (data == null)
            return false;
        if (!fresh)
        {
            long bytes = (uint)*(int*)((byte*)array + 4) * 8L;
            Buffer.MemoryCopy((void*)*(int*)array, data, bytes, bytes);
            free(*(int*)array);
        }
        *(int*)array = (int)(nint)data;
        *(int*)((byte*)array + 8) = (int)newCapacity;
        return true;
    }

    // CHandle: closes the held handle (0 holds none).
    internal static void CloseHandleIfOpen(int handle)
    {
        if (handle != 0)
            CloseHandle(handle);
    }
}
