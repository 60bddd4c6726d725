// Stand-in for the C++ standard library: the std::vector allocation, copy, erase and insert pieces the program calls.
using System;
using std;

internal partial class Module1
{
    // std::vector layout: first +12, last +16, end +20; elements on the heap stand-in.
    private static unsafe int VecFirst(void* v) => *(int*)((byte*)v + 12);
    private static unsafe int VecLast(void* v) => *(int*)((byte*)v + 16);
    private static unsafe int VecEnd(void* v) => *(int*)((byte*)v + 20);

    private static unsafe void VecSet(void* v, int first, int last, int end)
    {
        *(int*)((byte*)v + 12) = first;
        *(int*)((byte*)v + 16) = last;
        *(int*)((byte*)v + 20) = end;
    }

    // allocator<T>::allocate: n elements of elemSize bytes, std::bad_alloc (OutOfMemoryException) on failure.
    private static unsafe void* StdAllocate(uint n, uint elemSize)
    {
        ulong bytes = (ulong)n * elemSize;
        void* block = bytes > int.MaxValue ? null : @new((uint)bytes);
        if (block == null)
            throw new OutOfMemoryException("bad allocation");
        return block;
    }

    /// <summary>
    /// The length error comes as ArgumentOutOfRangeException rather than std::length_error, so code
    /// that catches one does not catch the other.
    /// </summary>
    private static unsafe void ThrowLengthError() => throw new ArgumentOutOfRangeException(null, "vector<T> too long");

    internal static unsafe FM94Elem** std_allocator_FM94Elem_ptr_Allocate(allocator_FM94Elem_ptr* allocator, uint n) => (FM94Elem**)StdAllocate(n, 4);

    internal static unsafe FXY22042S* std_allocator_FXY22042S_Allocate(allocator_FXY22042S* allocator, uint n) => (FXY22042S*)StdAllocate(n, 248);

    internal static unsafe DepTemp* std_allocator_DepTemp_Allocate(allocator_DepTemp* allocator, uint n) => (DepTemp*)StdAllocate(n, 8);

    internal static unsafe void std_vector_FM94Elem_ptr_Xlen() => ThrowLengthError();

    internal static unsafe void std_vector_FXY22042S_Xlen() => ThrowLengthError();

    internal static unsafe void std_vector_DepTemp_Xlen() => ThrowLengthError();

    // vector<double>::_Buy: room for n doubles, empty; false (and an empty vector) for n == 0.
    internal static unsafe bool std_vector_double_Buy(vector_double* v, uint n)
    {
        VecSet(v, 0, 0, 0);
        if (n == 0)
            return false;
        if (n > 0x1FFFFFFF)
            ThrowLengthError();
        int buffer = (int)(nint)StdAllocate(n, 8);
        VecSet(v, buffer, buffer, buffer + (int)n * 8);
        return true;
    }

    // vector<double>::clear: doubles need no destruction, so last comes back to first.
    internal static unsafe void std_vector_double_Clear(vector_double* v) => *(int*)((byte*)v + 16) = VecFirst(v);

    // vector<double> copy constructor into raw memory.
    internal static unsafe void std_vector_double_Construct(vector_double* v, vector_double* source)
    {
        new Span<byte>(v, 12).Clear();
        int bytes = VecLast(source) - VecFirst(source);
        if (std_vector_double_Buy(v, (uint)(bytes >> 3)))
        {
            Buffer.MemoryCopy((void*)VecFirst(source), (void*)VecFirst(v), bytes, bytes);
            *(int*)((byte*)v + 16) = VecFirst(v) + bytes;
        }
    }

    // vector<t_FLOATPOINT>::insert(where, first, last): iterators are {container, pointer}; elements are 8 bytes.
    internal static unsafe void std_vector_t_FLOATPOINT_InsertForward(vector_t_FLOATPOINT* v, vector_t_FLOATPOINT_const_iterator where, vector_t_FLOATPOINT_iterator first, vector_t_FLOATPOINT_iterator last, forward_iterator_tag tag)
    {
        int at = *(int*)((byte*)&where + 4), src = *(int*)((byte*)&first + 4), srcEnd = *(int*)((byte*)&last + 4);
        int oldFirst = VecFirst(v), oldLast = VecLast(v);
        if (at < oldFirst || at > oldLast || srcEnd < src)
            _invalid_parameter_noinfo();
        int bytes = srcEnd - src;
        if (bytes == 0)
            return;
        byte[] copy = new Span<byte>((void*)src, bytes).ToArray(); // the range may lie inside this vector
        int size = oldLast - oldFirst, tail = oldLast - at;
        if ((uint)(size + bytes) / 8 > 0x1FFFFFFF)
            ThrowLengthError();
        if (VecEnd(v) - oldLast >= bytes)
        {
            Buffer.MemoryCopy((void*)at, (void*)(at + bytes), tail, tail);
            copy.CopyTo(new Span<byte>((void*)at, bytes));
            *(int*)((byte*)v + 16) = oldLast + bytes;
            return;
        }
        int capacity = VecEnd(v) - oldFirst;
        int newCapacity = Math.Max((capacity + capacity / 2) & ~7, size + bytes);
        int newFirst = (int)(nint)StdAllocate((uint)newCapacity / 8, 8), head = at - oldFirst;
        Buffer.MemoryCopy((void*)oldFirst, (void*)newFirst, head, head);
        copy.CopyTo(new Span<byte>((void*)(newFirst + head), bytes));
        Buffer.MemoryCopy((void*)at, (void*)(newFirst + head + bytes), tail, tail);
        if (oldFirst != 0)
            delete(oldFirst);
        VecSet(v, newFirst, newFirst + size + bytes, newFirst + newCapacity);
    }
}
