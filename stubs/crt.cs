// Stand-in for the C runtime: the low heap (one region below 2 GiB), string and memory helpers, errno codes.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    [DllImport("libc", SetLastError = true)]
    private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

    private const uint HeapSize = 256u << 20;
    private static readonly object heapLock = new object();
    private static nint heapBase, heapTop;
    private static readonly Dictionary<uint, Stack<nint>> freeBlocks = new Dictionary<uint, Stack<nint>>();

    // Reserves the region once; every program object comes from it, so each address fits in an int.
    private static void HeapReserve()
    {
        for (nint hint = 0x10000000; heapBase == 0 && hint < 0x60000000; hint += 0x10000000)
        {
            nint region = mmap(hint, HeapSize, 3, 0x02 | 0x20 | 0x100000, -1, 0);
            if (region != -1 && region != 0 && (long)region + HeapSize < 0x7FFFFFFF)
                heapBase = heapTop = region;
        }
        if (heapBase == 0)
            throw new OutOfMemoryException("no low address region for the heap");
    }

    // Blocks carry their rounded size in the 8 bytes before the address handed out.
    internal static unsafe void* @new(uint size)
    {
        uint rounded = (size + 15u) & ~15u;
        nint p;
        lock (heapLock)
        {
            if (heapBase == 0)
                HeapReserve();
            if (freeBlocks.TryGetValue(rounded, out var stack) && stack.Count > 0)
                p = stack.Pop();
            else
            {
                if ((long)heapTop + rounded + 16 > (long)heapBase + HeapSize)
                    return null;
                p = heapTop + 16;
                heapTop += (nint)(rounded + 16);
                *(uint*)(p - 8) = rounded;
            }
        }
        // Every block, fresh or reused, comes back zero-filled; operator new leaves plain memory
        // uninitialized.
        new Span<byte>((void*)p, (int)rounded).Clear();
        return (void*)p;
    }

    internal static unsafe void* calloc(uint count, uint size)
    {
        ulong total = (ulong)count * size;
        return total > HeapSize ? null : @new((uint)total);
    }

    internal static unsafe void free(void* block)
    {
        if (block == null)
            return;
        uint rounded = *(uint*)((byte*)block - 8);
        lock (heapLock)
        {
            if (!freeBlocks.TryGetValue(rounded, out var stack))
                freeBlocks[rounded] = stack = new Stack<nint>();
            // The block only goes on the list for its rounded size, and only a later request of
            // that same size reuses it. Unlike the CRT heap, nothing is merged or returned, so the
            // region never shrinks.
            stack.Push((nint)block);
        }
    }

    internal static unsafe void free(int block) => free((void*)block);

    internal static unsafe void free(uint block) => free((void*)block);

    internal static unsafe void delete(void* block) => free(block);

    internal static unsafe void delete(int block) => free((void*)block);

    internal static unsafe void delete(uint block) => free((void*)block);

    // Placement delete: the memory belongs to the caller, so nothing is freed.
    internal static unsafe void delete(void* block, void* place) { }
}

// C runtime string, memory, conversion and exit helpers (errno values: 22 EINVAL, 34 ERANGE).
internal partial class Module1
{
    /// <summary>
    /// Errors return their code at once, whereas the MSVC _s functions first call the invalid
    /// parameter handler, which by default ends the process.
    /// </summary>
    internal static unsafe int strcpy_s(sbyte* dst, uint size, sbyte* src)
    {
        if (dst == null || size == 0)
            return 22;
        if (src == null)
        {
            *dst = 0;
            return 22;
        }
        for (uint i = 0; i < size; i++)
            if ((dst[i] = src[i]) == 0)
                return 0;
        *dst = 0;
        return 34;
    }

    // The va_list is a pointer to consecutive 4-byte argument slots; a double takes two.
    internal static unsafe int vsprintf_s(sbyte* dst, uint size, sbyte* fmt, sbyte* args)
    {
        if (dst == null || size == 0 || fmt == null)
            return -1;
        var output = new System.Text.StringBuilder();
        int* slot = (int*)args;
        for (byte* fmtCursor = (byte*)fmt; *fmtCursor != 0; fmtCursor++)
        {
            if (*fmtCursor != '%') { output.Append((char)*fmtCursor); continue; }
            bool left = false, zero = false, plus = false;
            for (fmtCursor++; *fmtCursor == '-' || *fmtCursor == '0' || *fmtCursor == '+' || *fmtCursor == ' ' || *fmtCursor == '#'; fmtCursor++)
            {
                // The space and # flags are read but have no effect, unlike in the CRT.
                left |= *fmtCursor == '-'; zero |= *fmtCursor == '0'; plus |= *fmtCursor == '+';
            }
            int width = 0, prec = -1;
            if (*fmtCursor == '*') { width = *slot++; fmtCursor++; if (width < 0) { left = true; width = -width; } }
            for (; *fmtCursor >= '0' && *fmtCursor <= '9'; fmtCursor++) width = width * 10 + *fmtCursor - '0';
            if (*fmtCursor == '.')
            {
                prec = 0;
                if (*++fmtCursor == '*') { prec = *slot++; fmtCursor++; }
                for (; *fmtCursor >= '0' && *fmtCursor <= '9'; fmtCursor++) prec = prec * 10 + *fmtCursor - '0';
            }
            while (*fmtCursor == 'l' || *fmtCursor == 'h') fmtCursor++;
            string body, sign = "";
            bool numeric = true;
            switch ((char)*fmtCursor)
            {
                case 'd': case 'i':
                    long intArg = *slot++;
                    if (intArg < 0) { sign = "-"; intArg = -intArg; } else if (plus) sign = "+";
                    body = intArg.ToString(); break;
                case 'u': body = ((uint)*slot++).ToString(); break;
                case 'x': body = ((uint)*slot++).ToString("x"); break;
                case 'X': body = ((uint)*slot++).ToString("X"); break;
                case 'c': body = ((char)(byte)*slot++).ToString(); numeric = false; break;
                case 's':
                    sbyte* strArg = (sbyte*)*slot++;
                    body = strArg == null ? "(null)" : new string(strArg);
                    if (prec >= 0 && prec < body.Length) body = body.Substring(0, prec);
                    numeric = false; break;
                case 'f':
                    double doubleArg = *(double*)slot; slot += 2;
                    if (doubleArg < 0) { sign = "-"; doubleArg = -doubleArg; } else if (plus) sign = "+";
                    body = doubleArg.ToString("F" + (prec < 0 ? 6 : prec), System.Globalization.CultureInfo.InvariantCulture);
                    prec = -1; break;
                case '%': output.Append('%'); continue;
                // Conversions not handled above, such as %e, %g, %p or %o, print nothing and take
                // no argument slot, so later arguments shift. The CRT prints them.
                default:
                    if (*fmtCursor == 0) fmtCursor--;
                    continue;
            }
            if (numeric && prec >= 0) { body = body.PadLeft(prec, '0'); zero = false; }
            int pad = width - sign.Length - body.Length;
            if (pad <= 0) output.Append(sign).Append(body);
            else if (left) output.Append(sign).Append(body).Append(' ', pad);
            else if (zero && numeric) output.Append(sign).Append('0', pad).Append(body);
            else output.Append(' ', pad).Append(sign).Append(body);
        }
        if (output.Length + 1 > size)
        {
            *dst = 0;
            return -1;
        }
        for (int i = 0; i < output.Length; i++)
            dst[i] = (sbyte)output[i];
        dst[output.Length] = 0;
        return output.Length;
    }

    internal static unsafe int memcpy_s(void* dst, uint dstSize, void* src, uint count)
    {
        if (count == 0)
            return 0;
        if (dst == null)
            return 22;
        if (src == null || dstSize < count)
        {
            new Span<byte>(dst, (int)dstSize).Clear();
            return src == null ? 22 : 34;
        }
        Buffer.MemoryCopy(src, dst, dstSize, count);
        return 0;
    }

    internal static unsafe int memmove_s(void* dst, uint dstSize, void* src, uint count)
    {
        if (count == 0)
            return 0;
        if (dst == null || src == null)
            return 22;
        if (dstSize < count)
            return 34;
        Buffer.MemoryCopy(src, dst, dstSize, count);
        return 0;
    }

    internal static unsafe int _strlwr_s(sbyte* s, uint size)
    {
        if (s == null)
            return 22;
        for (uint i = 0; i < size; i++)
        {
            if (s[i] == 0)
                return 0;
            if (s[i] >= 'A' && s[i] <= 'Z')
                s[i] += 32;
        }
        if (size != 0)
            *s = 0;
        return 22;
    }

    internal static unsafe int atoi(sbyte* s)
    {
        if (s == null)
            return 0;
        while (*s == ' ' || (*s >= 9 && *s <= 13)) s++;
        bool neg = *s == '-';
        if (*s == '-' || *s == '+') s++;
        long value = 0;
        for (; *s >= '0' && *s <= '9' && value <= int.MaxValue + 1L; s++)
            value = value * 10 + *s - '0';
        value = neg ? -value : value;
        return value > int.MaxValue ? int.MaxValue : value < int.MinValue ? int.MinValue : (int)value;
    }

    internal static readonly List<nint> atExit = new List<nint>();
    private static bool atExitHooked;

    // Runs the registered functions in reverse order when the process exits.
    internal static unsafe int _atexit_m(delegate*<void> fn)
    {
        lock (atExit)
        {
            if (!atExitHooked)
            {
                atExitHooked = true;
                AppDomain.CurrentDomain.ProcessExit += (s, e) =>
                {
                    nint[] fns;
                    lock (atExit) { fns = atExit.ToArray(); atExit.Clear(); }
                    for (int i = fns.Length - 1; i >= 0; i--)
                        ((delegate*<void>)fns[i])();
                };
            }
            atExit.Add((nint)fn);
        }
        return 0;
    }

    /// <summary>
    /// This throws a catchable managed exception, whereas the CRT's handler by default ends the
    /// process.
    /// </summary>
    internal static void _invalid_parameter_noinfo() => throw new InvalidOperationException("invalid parameter passed to a C runtime function");

    internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> dtor, void* obj) => dtor(obj);
}
