/*
 * Implements small member functions of the XBT recorder's classes: view command handlers, the drop
 * record, the launcher tube, the meta-data dialog and the app's accessors. It also holds checked
 * std::vector and allocator helpers for the element types those classes store. Every function
 * takes a raw object pointer and reaches fields at fixed byte offsets, with pointers stored as
 * 32-bit ints, so these offsets must match the layouts used elsewhere. The vector helpers share
 * one layout: a container word at 0, the allocator at 8, and the first, last and end-of-storage
 * pointers at 12, 16 and 20. Iterators are a container word followed by an element pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ATL;
using std;

internal partial class Module1
{
    /// <summary>
    /// Blanks twelve text fields, sets the value at 288 to -1, and then pushes the members out to
    /// the controls. The members must be reset before UpdateData(0), which copies members to
    /// controls; otherwise the controls would show stale text.
    /// </summary>
    internal static unsafe void CXbtDataRecorderView_OnClear(CXbtDataRecorderView* view)
    {
        CString_Empty((CSimpleStringT*)((byte*)view + 508));
        CString_Empty((CSimpleStringT*)((byte*)view + 596));
        CString_Empty((CSimpleStringT*)((byte*)view + 684));
        CString_Empty((CSimpleStringT*)((byte*)view + 772));
        CString_Empty((CSimpleStringT*)((byte*)view + 860));
        CString_Empty((CSimpleStringT*)((byte*)view + 948));
        CString_Empty((CSimpleStringT*)((byte*)view + 1036));
        CString_Empty((CSimpleStringT*)((byte*)view + 1212));
        CString_Empty((CSimpleStringT*)((byte*)view + 1124));
        CString_Empty((CSimpleStringT*)((byte*)view + 1300));
        CString_Empty((CSimpleStringT*)((byte*)view + 1388));
        CString_Empty((CSimpleStringT*)((byte*)view + 1480));
        *(int*)((byte*)view + 288) = -1;
        CWnd_UpdateData((CWnd*)view, 0);
    }
    /// <summary>
    /// The state is written before SwitchEngaged because the callee gets its address and reads the
    /// new value through it. Refresh then redraws from that state.
    /// </summary>
    internal static unsafe void CXbtDataRecorderView_OnEngage(CXbtDataRecorderView* view)
    {
        int* state = (int*)((byte*)view + 292);
        *state = 1;
        // The first argument is the word stored at offset 256 of the view, passed as it stands.
        CDropPlan_SwitchEngaged(*(int*)((byte*)view + 256), state);
        CXbtDataRecorderView_Refresh(view);
    }
    /// <summary>
    /// Same order as OnEngage, with 0: write the state, switch, then refresh.
    /// </summary>
    internal static unsafe void CXbtDataRecorderView_OnDisengage(CXbtDataRecorderView* view)
    {
        int* state = (int*)((byte*)view + 292);
        *state = 0;
        CDropPlan_SwitchEngaged(*(int*)((byte*)view + 256), state);
        CXbtDataRecorderView_Refresh(view);
    }
    /// <summary>
    /// Copies the pointed-to flag once; later changes to the caller's int do not reach offset 400.
    /// </summary>
    internal static unsafe void CXbtDataRecorderView_SetDoRedrop(CXbtDataRecorderView* view, int* bDoRedrop)
    {
        *(int*)((byte*)view + 400) = *bDoRedrop;
    }
    /// <summary>
    /// Only saves the control contents into the view's members (UpdateData with 1), with no other
    /// action.
    /// </summary>
    internal static unsafe void jja(CXbtDataRecorderView* view)
    {
        CWnd_UpdateData((CWnd*)view, 1);
    }
    /// <summary>
    /// Identical to jja: saves the controls into the members and nothing more.
    /// </summary>
    internal static unsafe void jjb(CXbtDataRecorderView* view)
    {
        CWnd_UpdateData((CWnd*)view, 1);
    }
    /// <summary>
    /// Does nothing but call jec with the same view.
    /// </summary>
    internal static unsafe void jjh(CXbtDataRecorderView* view)
    {
        jec(view);
    }
    /// <summary>
    /// This and the following eight handlers each clear one int in the view, at offsets 180 through
    /// 212 in steps of 4. Nothing is redrawn or saved.
    /// </summary>
    internal static unsafe void jjw(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 196) = 0;
    }
    internal static unsafe void jjx(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 200) = 0;
    }
    internal static unsafe void jjy(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 212) = 0;
    }
    internal static unsafe void jjz(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 192) = 0;
    }
    internal static unsafe void jka(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 204) = 0;
    }
    internal static unsafe void jkb(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 208) = 0;
    }
    internal static unsafe void jkc(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 188) = 0;
    }
    internal static unsafe void jkd(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 184) = 0;
    }
    internal static unsafe void jke(CXbtDataRecorderView* view)
    {
        *(int*)((byte*)view + 180) = 0;
    }
    /// <summary>
    /// Passes the word at offset 84 to iul and does nothing else.
    /// </summary>
    internal static unsafe void jki(CXbtDataRecorderView* view)
    {
        iul(*(int*)((byte*)view + 84));
    }
    /// <summary>
    /// Returns the int at offset 416 unchanged.
    /// </summary>
    internal static unsafe int jmj(CXbtDataRecorderView* view)
    {
        return *(int*)((byte*)view + 416);
    }
    /// <summary>
    /// Destroys and removes the last 12-byte element when the vector holds any. An empty vector is
    /// left as it is, with no error.
    /// </summary>
    internal static unsafe void std_vector_CProfile_PopBack(vector_CProfile* vector)
    {
        CProfile* element;
        int last = *(int*)((byte*)vector + 16);
        // The byte span divided by 12 is the element count. Example: first 1000 and last 1036 give
        // 3, the element at 1024 is destroyed, and last becomes 1024.
        if ((last - *(int*)((byte*)vector + 12)) / 12 != 0)
        {
            CProfile* end = (CProfile*)last;
            element = (CProfile*)(last - 12);
            if (element != end)
            {
                // Runs exactly once, because element starts one element below end.
                do
                {
                    CProfile_Destruct(element);
                    element = (CProfile*)((byte*)element + 12);
                }
                while (element != end);
            }
            *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 16) - 12;
        }
    }
    /// <summary>
    /// Builds an end iterator from the container word and the last pointer, written into the
    /// caller's storage and returned. The invalid-parameter handler is called if first lies past
    /// last.
    /// </summary>
    internal static unsafe vector_t_FLOATPOINT_iterator* std_vector_t_FLOATPOINT_End(vector_t_FLOATPOINT* vector, vector_t_FLOATPOINT_iterator* result)
    {
        t_FLOATPOINT* last = (t_FLOATPOINT*)(*(int*)((byte*)vector + 16));
        *(int*)result = 0;
        // Compares the 32-bit addresses unsigned; first must never exceed last.
        if (!((uint)(*(int*)((byte*)vector + 12)) <= (nuint)(last)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }
    /// <summary>
    /// Compares two iterators by element pointer. Both must name the same non-null container, or
    /// the invalid-parameter handler is called before the comparison.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_t_FLOATPOINT_const_iterator_NotEquals(vector_t_FLOATPOINT_const_iterator* iterator, vector_t_FLOATPOINT_const_iterator* _Right)
    {
        uint container = (uint)(*(int*)iterator);
        if (container == 0u || container != (uint)(*(int*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) != *(int*)((byte*)_Right + 4);
    }
    /// <summary>
    /// These destructors only free the block whose address is in the object's first word; no
    /// element destructors run.
    /// </summary>
    internal static unsafe void std_container_aux_FM94Elem_ptr_Destruct(container_aux_FM94Elem_ptr* aux)
    {
        delete(*(int*)aux);
    }
    internal static unsafe void std_container_aux_FXY22042S_Destruct(container_aux_FXY22042S* aux)
    {
        delete(*(int*)aux);
    }
    internal static unsafe void std_container_aux_DepTemp_Destruct(container_aux_DepTemp* aux)
    {
        delete(*(int*)aux);
    }
    internal static unsafe void std_container_aux_t_FLOATPOINT_Destruct(container_aux_t_FLOATPOINT* aux)
    {
        delete(*(int*)aux);
    }
    internal static unsafe void std_container_aux_t_PROFILEPOINT_Destruct(container_aux_t_PROFILEPOINT* aux)
    {
        delete(*(int*)aux);
    }
    /// <summary>
    /// Begin checks the same first &lt;= last rule and stores first, rather than last, as the
    /// element pointer.
    /// </summary>
    internal static unsafe vector_CodeTable_iterator* std_vector_CodeTable_Begin(vector_CodeTable* vector, vector_CodeTable_iterator* result)
    {
        CodeTable* first = (CodeTable*)(*(int*)((byte*)vector + 12));
        *(int*)result = 0;
        if (!((nuint)(first) <= (uint)(*(int*)((byte*)vector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }
    /// <summary>
    /// Same as the float End, for CodeTable elements.
    /// </summary>
    internal static unsafe vector_CodeTable_iterator* std_vector_CodeTable_End(vector_CodeTable* vector, vector_CodeTable_iterator* result)
    {
        CodeTable* last = (CodeTable*)(*(int*)((byte*)vector + 16));
        *(int*)result = 0;
        if (!((uint)(*(int*)((byte*)vector + 12)) <= (nuint)(last)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }
    internal static unsafe vector_FM94Elem_ptr_iterator* std_vector_FM94Elem_ptr_Begin(vector_FM94Elem_ptr* vector, vector_FM94Elem_ptr_iterator* result)
    {
        FM94Elem** first = (FM94Elem**)(*(int*)((byte*)vector + 12));
        *(int*)result = 0;
        if (!((nuint)(first) <= (uint)(*(int*)((byte*)vector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }
    internal static unsafe vector_FM94Elem_ptr_iterator* std_vector_FM94Elem_ptr_End(vector_FM94Elem_ptr* vector, vector_FM94Elem_ptr_iterator* result)
    {
        FM94Elem** last = (FM94Elem**)(*(int*)((byte*)vector + 16));
        *(int*)result = 0;
        if (!((uint)(*(int*)((byte*)vector + 12)) <= (nuint)(last)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }
    /// <summary>
    /// Shifting the byte span right by 2 counts 4-byte pointers: a 20-byte span holds 5.
    /// </summary>
    internal static unsafe uint std_vector_FM94Elem_ptr_Size(vector_FM94Elem_ptr* vector)
    {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }
    /// <summary>
    /// Clears the three pointers first, so a capacity of 0 returns false with a valid empty vector
    /// and no allocation. Otherwise first and last both point at the new buffer, and end is the
    /// buffer plus 4 bytes per slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_FM94Elem_ptr_Buy(vector_FM94Elem_ptr* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        // 1073741823 is the largest count whose 4-byte total still fits in 32 bits; larger counts
        // go to Xlen.
        if (1073741823u < _Capacity)
        {
            std_vector_FM94Elem_ptr_Xlen();
        }
        // The allocator lives at offset 8 of the vector.
        FM94Elem** buffer = std_allocator_FM94Elem_ptr_Allocate((allocator_FM94Elem_ptr*)((byte*)vector + 8), _Capacity);
        *(int*)((byte*)vector + 12) = (int)buffer;
        *(int*)((byte*)vector + 16) = (int)buffer;
        *(int*)((byte*)vector + 20) = (int)((int)_Capacity * 4 + (nint)buffer);
        return true;
    }
    /// <summary>
    /// Frees the buffer without touching the FM94Elem objects the stored pointers refer to. The
    /// pointers are zeroed even when nothing was allocated.
    /// </summary>
    internal static unsafe void std_vector_FM94Elem_ptr_Tidy(vector_FM94Elem_ptr* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 12));
        if (first != 0u)
        {
            delete(first);
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }
    internal static unsafe vector_FXY22042S_iterator* std_vector_FXY22042S_Begin(vector_FXY22042S* vector, vector_FXY22042S_iterator* result)
    {
        FXY22042S* first = (FXY22042S*)(*(int*)((byte*)vector + 12));
        *(int*)result = 0;
        if (!((nuint)(first) <= (uint)(*(int*)((byte*)vector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }
    internal static unsafe vector_FXY22042S_iterator* std_vector_FXY22042S_End(vector_FXY22042S* vector, vector_FXY22042S_iterator* result)
    {
        FXY22042S* last = (FXY22042S*)(*(int*)((byte*)vector + 16));
        *(int*)result = 0;
        if (!((uint)(*(int*)((byte*)vector + 12)) <= (nuint)(last)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }
    /// <summary>
    /// Elements are 248 bytes, so a span of 744 bytes gives 3.
    /// </summary>
    internal static unsafe uint std_vector_FXY22042S_Size(vector_FXY22042S* vector)
    {
        return (uint)(((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) / 248));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_FXY22042S_Buy(vector_FXY22042S* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        // 17318416 × 248 is 4294967168, the largest such total below 2^32.
        if (17318416u < _Capacity)
        {
            std_vector_FXY22042S_Xlen();
        }
        FXY22042S* buffer = std_allocator_FXY22042S_Allocate((allocator_FXY22042S*)((byte*)vector + 8), _Capacity);
        *(int*)((byte*)vector + 12) = (int)buffer;
        *(int*)((byte*)vector + 16) = (int)buffer;
        *(int*)((byte*)vector + 20) = (int)((int)_Capacity * 248 + (nint)buffer);
        return true;
    }
    /// <summary>
    /// Unlike the pointer vector's Tidy, this destroys each 248-byte element from first up to last
    /// with FM94Elem_Destruct before freeing the buffer. Slots between last and end were never
    /// constructed and are skipped.
    /// </summary>
    internal static unsafe void std_vector_FXY22042S_Tidy(vector_FXY22042S* vector)
    {
        uint firstAddr = (uint)(*(int*)((byte*)vector + 12));
        if (firstAddr != 0u)
        {
            FXY22042S* last = (FXY22042S*)(*(int*)((byte*)vector + 16));
            FXY22042S* first = (FXY22042S*)firstAddr;
            FXY22042S* element = first;
            if (first != last)
            {
                do
                {
                    FM94Elem_Destruct((FM94Elem*)element);
                    element = (FXY22042S*)((byte*)element + 248);
                }
                while (element != last);
            }
            // Reads first from the vector again; it still holds the same address as firstAddr.
            delete(*(int*)((byte*)vector + 12));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }
    internal static unsafe vector_DepTemp_iterator* std_vector_DepTemp_Begin(vector_DepTemp* vector, vector_DepTemp_iterator* result)
    {
        DepTemp* first = (DepTemp*)(*(int*)((byte*)vector + 12));
        *(int*)result = 0;
        if (!((nuint)(first) <= (uint)(*(int*)((byte*)vector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }
    internal static unsafe vector_DepTemp_iterator* std_vector_DepTemp_End(vector_DepTemp* vector, vector_DepTemp_iterator* result)
    {
        DepTemp* last = (DepTemp*)(*(int*)((byte*)vector + 16));
        *(int*)result = 0;
        if (!((uint)(*(int*)((byte*)vector + 12)) <= (nuint)(last)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }
    /// <summary>
    /// Same scheme with 8-byte elements: a capacity of 3 gives end = buffer + 24.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_DepTemp_Buy(vector_DepTemp* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        // 536870911 is the largest count of 8-byte elements whose total fits in 32 bits.
        if (536870911u < _Capacity)
        {
            std_vector_DepTemp_Xlen();
        }
        DepTemp* buffer = std_allocator_DepTemp_Allocate((allocator_DepTemp*)((byte*)vector + 8), _Capacity);
        *(int*)((byte*)vector + 12) = (int)buffer;
        *(int*)((byte*)vector + 16) = (int)buffer;
        *(int*)((byte*)vector + 20) = (int)((int)_Capacity * 8 + (nint)buffer);
        return true;
    }
    /// <summary>
    /// Frees the DepTemp storage with no per-element destruction, then zeroes the pointers.
    /// </summary>
    internal static unsafe void std_vector_DepTemp_Tidy(vector_DepTemp* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 12));
        if (first != 0u)
        {
            delete(first);
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }
    internal static unsafe vector_float_iterator* std_vector_float_Begin(vector_float* vector, vector_float_iterator* result)
    {
        float* first = (float*)(*(int*)((byte*)vector + 12));
        *(int*)result = 0;
        if (!((nuint)(first) <= (uint)(*(int*)((byte*)vector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }
    internal static unsafe vector_float_iterator* std_vector_float_End(vector_float* vector, vector_float_iterator* result)
    {
        float* last = (float*)(*(int*)((byte*)vector + 16));
        *(int*)result = 0;
        if (!((uint)(*(int*)((byte*)vector + 12)) <= (nuint)(last)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *(int*)vector;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }
    /// <summary>
    /// The count is unused; the whole block goes in one delete, as in the other Deallocate helpers
    /// below.
    /// </summary>
    internal static unsafe void std_allocator_FM94Elem_ptr_Deallocate(allocator_FM94Elem_ptr* allocator, FM94Elem** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Destroys each 248-byte element in [first, last) but frees no storage and moves no vector
    /// pointer. An empty range does nothing.
    /// </summary>
    internal static unsafe void std_vector_FXY22042S_Destroy(vector_FXY22042S* vector, FXY22042S* _First, FXY22042S* _Last)
    {
        FXY22042S* element = _First;
        if (_First != _Last)
        {
            do
            {
                FM94Elem_Destruct((FM94Elem*)element);
                element = (FXY22042S*)((byte*)element + 248);
            }
            while (element != _Last);
        }
    }
    internal static unsafe void std_allocator_FXY22042S_Deallocate(allocator_FXY22042S* allocator, FXY22042S* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void std_allocator_DepTemp_Deallocate(allocator_DepTemp* allocator, DepTemp* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void std_allocator_t_FLOATPOINT_Deallocate(allocator_t_FLOATPOINT* allocator, t_FLOATPOINT* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void std_allocator_t_PROFILEPOINT_Deallocate(allocator_t_PROFILEPOINT* allocator, t_PROFILEPOINT* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// The default forward_iterator_tag carries no data; it only selects the forward-iterator path
    /// of InsertForward.
    /// </summary>
    internal static unsafe void std_vector_t_FLOATPOINT_Insert(vector_t_FLOATPOINT* vector, vector_t_FLOATPOINT_const_iterator _Where, vector_t_FLOATPOINT_iterator _First, vector_t_FLOATPOINT_iterator _Last)
    {
        forward_iterator_tag tag = default(forward_iterator_tag);
        std_vector_t_FLOATPOINT_InsertForward(vector, _Where, _First, _Last, tag);
    }
    /// <summary>
    /// Copies the 12-byte CProfile elements of [first, last) so the copy ends at dest, walking
    /// backward so that a destination overlapping above the source is read before it is
    /// overwritten. Returns the new first.
    /// </summary>
    internal static unsafe CProfile* std_CopyBackward_CProfile(CProfile* _First, CProfile* _Last, CProfile* _Dest)
    {
        // Computed before the loop, so an empty range returns dest itself.
        CProfile* destFirst = (CProfile*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 12 * 12);
        CProfile* source = _Last;
        if (_First != _Last)
        {
            // Example: first 100, last 136 and dest 160 give an offset of 24 and a result of 124.
            // Assignments go to 148, 136 and 124 in that order.
            long offset = (byte*)_Dest - (byte*)_Last;
            do
            {
                source = (CProfile*)((byte*)source - 12);
                CProfile_Assign((CProfile*)((byte*)source + offset), source);
            }
            while (source != _First);
        }
        return destFirst;
    }
    /// <summary>
    /// Copy-constructs a CProfile at _Ptr, and a null _Ptr does nothing. If CProfile_Construct
    /// throws, constructed is still false, so the finally block releases the memory with the
    /// two-argument delete while the exception propagates.
    /// </summary>
    internal static unsafe void std_allocator_CProfile_Construct(allocator_CProfile* allocator, CProfile* _Ptr, CProfile* _Val)
    {
        CProfile* target;
        void* memory = _Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                // Set before returning so the finally block frees nothing on the null path.
                constructed = true;
                return;
            }
            CProfile_Construct(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, memory);
            }
        }
    }
    /// <summary>
    /// Empties every string and zeroes every number of the drop record, including all the fields
    /// the accessors below reach.
    /// </summary>
    internal static unsafe void CXbtDrop_Reset(CXbtDrop* drop)
    {
        CString_Empty((CSimpleStringT*)((byte*)drop + 12));
        *(int*)((byte*)drop + 16) = 0;
        CString_Empty((CSimpleStringT*)((byte*)drop + 20));
        *(int*)((byte*)drop + 24) = 0;
        *(int*)((byte*)drop + 28) = 0;
        *(int*)((byte*)drop + 32) = 0;
        CString_Empty((CSimpleStringT*)((byte*)drop + 36));
        CString_Empty((CSimpleStringT*)((byte*)drop + 40));
        CString_Empty((CSimpleStringT*)((byte*)drop + 44));
        CString_Empty((CSimpleStringT*)((byte*)drop + 48));
        CString_Empty((CSimpleStringT*)((byte*)drop + 52));
        CString_Empty((CSimpleStringT*)((byte*)drop + 56));
        *(float*)((byte*)drop + 60) = 0f;
        CString_Empty((CSimpleStringT*)((byte*)drop + 64));
        *(int*)((byte*)drop + 68) = 0;
        *(float*)((byte*)drop + 72) = 0f;
        *(int*)((byte*)drop + 76) = 0;
    }
    /// <summary>
    /// Numeric drop fields are at 24 (launch number), 32 (tube number), 60 (the 700 m float), 68
    /// (nav number), 72 (SST) and 76 (transmitted). Setters read the pointed-to value once.
    /// </summary>
    internal static unsafe int CXbtDrop_GetLaunchNo(CXbtDrop* drop)
    {
        return *(int*)((byte*)drop + 24);
    }
    internal static unsafe void CXbtDrop_SetLaunchNo(CXbtDrop* drop, int* iLaunchNo)
    {
        *(int*)((byte*)drop + 24) = *iLaunchNo;
    }
    internal static unsafe int CXbtDrop_GetTubeNo(CXbtDrop* drop)
    {
        return *(int*)((byte*)drop + 32);
    }
    internal static unsafe void CXbtDrop_SetTubeNo(CXbtDrop* drop, int* iTubeNo)
    {
        *(int*)((byte*)drop + 32) = *iTubeNo;
    }
    /// <summary>
    /// The string setters assign into the CString at 36 (date), 40 (time), 44 (latitude), 48
    /// (longitude), 52 (edited) and 64 (check profile).
    /// </summary>
    internal static unsafe void CXbtDrop_SetDate(CXbtDrop* drop, CStringT* sDate)
    {
        CString_Assign((CStringT*)((byte*)drop + 36), sDate);
    }
    internal static unsafe void CXbtDrop_SetTime(CXbtDrop* drop, CStringT* sTime)
    {
        CString_Assign((CStringT*)((byte*)drop + 40), sTime);
    }
    internal static unsafe void CXbtDrop_SetLatitude(CXbtDrop* drop, CStringT* sLatitude)
    {
        CString_Assign((CStringT*)((byte*)drop + 44), sLatitude);
    }
    internal static unsafe void CXbtDrop_SetLongitude(CXbtDrop* drop, CStringT* sLongitude)
    {
        CString_Assign((CStringT*)((byte*)drop + 48), sLongitude);
    }
    internal static unsafe void CXbtDrop_SetEdited(CXbtDrop* drop, CStringT* sEdited)
    {
        CString_Assign((CStringT*)((byte*)drop + 52), sEdited);
    }
    internal static unsafe float CXbtDrop_Get700m(CXbtDrop* drop)
    {
        return *(float*)((byte*)drop + 60);
    }
    internal static unsafe void CXbtDrop_Set700m(CXbtDrop* drop, float* f700m)
    {
        *(float*)((byte*)drop + 60) = *f700m;
    }
    internal static unsafe void CXbtDrop_SetCheckProf(CXbtDrop* drop, CStringT* sCheckProf)
    {
        CString_Assign((CStringT*)((byte*)drop + 64), sCheckProf);
    }
    internal static unsafe int CXbtDrop_GetNavNo(CXbtDrop* drop)
    {
        return *(int*)((byte*)drop + 68);
    }
    internal static unsafe void CXbtDrop_SetNavNo(CXbtDrop* drop, int* iNavNo)
    {
        *(int*)((byte*)drop + 68) = *iNavNo;
    }
    internal static unsafe float CXbtDrop_GetSST(CXbtDrop* drop)
    {
        return *(float*)((byte*)drop + 72);
    }
    internal static unsafe void CXbtDrop_SetSST(CXbtDrop* drop, float* fSST)
    {
        *(float*)((byte*)drop + 72) = *fSST;
    }
    internal static unsafe int CXbtDrop_GetTransmitted(CXbtDrop* drop)
    {
        return *(int*)((byte*)drop + 76);
    }
    internal static unsafe void CXbtDrop_SetTransmitted(CXbtDrop* drop, int* bTransmitted)
    {
        *(int*)((byte*)drop + 76) = *bTransmitted;
    }
    /// <summary>
    /// Clamps the resistance to 3200–18600 before taking its natural log, so an out-of-range
    /// reading yields the temperature at the nearest bound, and Math.Log never gets zero or a
    /// negative value. Example: 2000 is treated as 3200.
    /// </summary>
    internal static unsafe double ResistanceToTemperature(double* dInputResistance)
    {
        double resistance = *dInputResistance;
        if (resistance < 3200.0)
        {
            resistance = 3200.0;
        }
        else if (resistance > 18600.0)
        {
            resistance = 18600.0;
        }
        double logResistance = Math.Log(resistance);
        // One over a cubic polynomial in ln R gives kelvin, and subtracting 273.15 turns it into
        // degrees Celsius.
        return 1.0 / (logResistance * 4.5791293E-07 * logResistance + (logResistance * 0.00023322529 + 0.001290123) + logResistance * 7.1625593E-08 * logResistance * logResistance) - 273.15;
    }
    /// <summary>
    /// Tube fields are at 12 (auto launcher number), 16 (pin number), 20 (probe type), 24 and 28
    /// (serial number and manufacture date strings), 32 (resistance), 36 (maximum depth) and 40
    /// (tube state).
    /// </summary>
    internal static unsafe int CXbtLauncherTube_GetAutoLauncherNo(CXbtLauncherTube* tube)
    {
        return *(int*)((byte*)tube + 12);
    }
    internal static unsafe void CXbtLauncherTube_SetAutoLauncherNo(CXbtLauncherTube* tube, int* iAutoLauncherNo)
    {
        *(int*)((byte*)tube + 12) = *iAutoLauncherNo;
    }
    internal static unsafe int CXbtLauncherTube_GetPinNumber(CXbtLauncherTube* tube)
    {
        return *(int*)((byte*)tube + 16);
    }
    internal static unsafe void CXbtLauncherTube_SetPinNumber(CXbtLauncherTube* tube, int* iPinNumber)
    {
        *(int*)((byte*)tube + 16) = *iPinNumber;
    }
    internal static unsafe void CXbtLauncherTube_SetProbeSerialNumber(CXbtLauncherTube* tube, CStringT* sProbeSerialNumber)
    {
        CString_Assign((CStringT*)((byte*)tube + 24), sProbeSerialNumber);
    }
    internal static unsafe void CXbtLauncherTube_SetProbeManufactureDate(CXbtLauncherTube* tube, CStringT* sProbeManufactureDate)
    {
        CString_Assign((CStringT*)((byte*)tube + 28), sProbeManufactureDate);
    }
    internal static unsafe int CXbtLauncherTube_GetProbeType(CXbtLauncherTube* tube)
    {
        return *(int*)((byte*)tube + 20);
    }
    internal static unsafe void CXbtLauncherTube_SetProbeType(CXbtLauncherTube* tube, int* iProbeType)
    {
        *(int*)((byte*)tube + 20) = *iProbeType;
    }
    internal static unsafe float CXbtLauncherTube_GetResistance(CXbtLauncherTube* tube)
    {
        return *(float*)((byte*)tube + 32);
    }
    internal static unsafe void CXbtLauncherTube_SetResistance(CXbtLauncherTube* tube, float* fResistance)
    {
        *(float*)((byte*)tube + 32) = *fResistance;
    }
    internal static unsafe float CXbtLauncherTube_GetMaxDepth(CXbtLauncherTube* tube)
    {
        return *(float*)((byte*)tube + 36);
    }
    internal static unsafe void CXbtLauncherTube_SetMaxDepth(CXbtLauncherTube* tube, float* fMaxDepth)
    {
        *(float*)((byte*)tube + 36) = *fMaxDepth;
    }
    /// <summary>
    /// Casts the stored int to EXbtTubeState with no range check, so any value written at offset 40
    /// comes back as it is.
    /// </summary>
    internal static unsafe CXbtLauncherTube.EXbtTubeState CXbtLauncherTube_GetXbtTubeState(CXbtLauncherTube* tube)
    {
        return (CXbtLauncherTube.EXbtTubeState)(*(int*)((byte*)tube + 40));
    }
    /// <summary>
    /// Copies the enum's int value into offset 40.
    /// </summary>
    internal static unsafe void CXbtLauncherTube_SetXbtTubeState(CXbtLauncherTube* tube, CXbtLauncherTube.EXbtTubeState* eXbtTubeState)
    {
        *(int*)((byte*)tube + 40) = *(int*)eXbtTubeState;
    }
    /// <summary>
    /// Returns CDialog's runtime class, so run-time class queries on this dialog report CDialog.
    /// </summary>
    internal static unsafe CRuntimeClass* CXbtMetaDataDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }
    /// <summary>
    /// Binds each control ID first to its window member and then to its value. Length limits follow
    /// the DDX_Text they guard, and only five text fields carry one.
    /// </summary>
    internal static unsafe void CXbtMetaDataDlg_DoDataExchange(CXbtMetaDataDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1232, (CWnd*)((byte*)dialog + 212));
        DDX_DateTimeCtrl(pDX, 1232, (CTime*)((byte*)dialog + 308));
        DDX_Control(pDX, 1025, (CWnd*)((byte*)dialog + 316));
        DDX_DateTimeCtrl(pDX, 1025, (CTime*)((byte*)dialog + 412));
        DDX_Control(pDX, 1066, (CWnd*)((byte*)dialog + 420));
        CStringT* limitedText;
        limitedText = (CStringT*)((byte*)dialog + 504);
        DDX_Text(pDX, 1066, limitedText);
        // DDV_MaxChars limits this field to 2 characters; the fields below get 5, 3, 5 and 7.
        DDV_MaxChars(pDX, limitedText, 2);
        DDX_Control(pDX, 1067, (CWnd*)((byte*)dialog + 508));
        limitedText = (CStringT*)((byte*)dialog + 592);
        DDX_Text(pDX, 1067, limitedText);
        DDV_MaxChars(pDX, limitedText, 5);
        DDX_Control(pDX, 1068, (CWnd*)((byte*)dialog + 596));
        DDX_Text(pDX, 1068, (CStringT*)((byte*)dialog + 680));
        DDX_Control(pDX, 1069, (CWnd*)((byte*)dialog + 684));
        limitedText = (CStringT*)((byte*)dialog + 768);
        DDX_Text(pDX, 1069, limitedText);
        DDV_MaxChars(pDX, limitedText, 3);
        DDX_Control(pDX, 1070, (CWnd*)((byte*)dialog + 772));
        limitedText = (CStringT*)((byte*)dialog + 856);
        DDX_Text(pDX, 1070, limitedText);
        DDV_MaxChars(pDX, limitedText, 5);
        DDX_Control(pDX, 1071, (CWnd*)((byte*)dialog + 860));
        DDX_Text(pDX, 1071, (CStringT*)((byte*)dialog + 944));
        DDX_Control(pDX, 1073, (CWnd*)((byte*)dialog + 948));
        limitedText = (CStringT*)((byte*)dialog + 1032);
        DDX_Text(pDX, 1073, limitedText);
        DDV_MaxChars(pDX, limitedText, 7);
        DDX_Control(pDX, 1074, (CWnd*)((byte*)dialog + 1036));
        DDX_DateTimeCtrl(pDX, 1074, (CTime*)((byte*)dialog + 1132));
        DDX_Control(pDX, 1063, (CWnd*)((byte*)dialog + 124));
        // The check box exchanges the same int at 208 that SetManualEntry writes.
        DDX_Check(pDX, 1063, (int*)((byte*)dialog + 208));
        DDX_Control(pDX, 1080, (CWnd*)((byte*)dialog + 1140));
        DDX_Text(pDX, 1080, (CStringT*)((byte*)dialog + 1224));
        DDX_Control(pDX, 1081, (CWnd*)((byte*)dialog + 1228));
        DDX_Text(pDX, 1081, (CStringT*)((byte*)dialog + 1312));
        DDX_Control(pDX, 1083, (CWnd*)((byte*)dialog + 1316));
        DDX_Text(pDX, 1083, (CStringT*)((byte*)dialog + 1400));
        DDX_Control(pDX, 1086, (CWnd*)((byte*)dialog + 1404));
        DDX_Text(pDX, 1086, (CStringT*)((byte*)dialog + 1488));
        DDX_Control(pDX, 1089, (CWnd*)((byte*)dialog + 1492));
        DDX_Text(pDX, 1089, (CStringT*)((byte*)dialog + 1576));
        DDX_Control(pDX, 1091, (CWnd*)((byte*)dialog + 1580));
        DDX_Text(pDX, 1091, (CStringT*)((byte*)dialog + 1664));
        DDX_Control(pDX, 1093, (CWnd*)((byte*)dialog + 1668));
        DDX_Text(pDX, 1093, (CStringT*)((byte*)dialog + 1752));
        DDX_Control(pDX, 1094, (CWnd*)((byte*)dialog + 1756));
        DDX_Text(pDX, 1094, (CStringT*)((byte*)dialog + 1840));
        // Control 1072 is bound only as a window; no value is exchanged for it.
        DDX_Control(pDX, 1072, (CWnd*)((byte*)dialog + 1844));
        DDX_Control(pDX, 1204, (CWnd*)((byte*)dialog + 1932));
        DDX_Text(pDX, 1204, (CStringT*)((byte*)dialog + 2016));
    }
    internal static unsafe AFX_MSGMAP* CXbtMetaDataDlg_GetMessageMap(CXbtMetaDataDlg* dialog)
    {
        return CXbtMetaDataDlg_GetThisMessageMap();
    }
    /// <summary>
    /// Setters only assign members. The controls show new values after the next exchange into them,
    /// and the length limits of DoDataExchange do not apply here.
    /// </summary>
    internal static unsafe void CXbtMetaDataDlg_SetEditingExistingProfile(CXbtMetaDataDlg* dialog, int* bEditingExistingProfile)
    {
        *(int*)((byte*)dialog + 120) = *bEditingExistingProfile;
    }
    internal static unsafe void CXbtMetaDataDlg_SetManualEntry(CXbtMetaDataDlg* dialog, int* bManualEntry)
    {
        *(int*)((byte*)dialog + 208) = *bManualEntry;
    }
    internal static unsafe void CXbtMetaDataDlg_SetLatDD(CXbtMetaDataDlg* dialog, CStringT* sLatDD)
    {
        CString_Assign((CStringT*)((byte*)dialog + 504), sLatDD);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLatMMMM(CXbtMetaDataDlg* dialog, CStringT* sLatMMMM)
    {
        CString_Assign((CStringT*)((byte*)dialog + 592), sLatMMMM);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLatDir(CXbtMetaDataDlg* dialog, CStringT* sLatDir)
    {
        CString_Assign((CStringT*)((byte*)dialog + 680), sLatDir);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLonDDD(CXbtMetaDataDlg* dialog, CStringT* sLonDDD)
    {
        CString_Assign((CStringT*)((byte*)dialog + 768), sLonDDD);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLonMMMM(CXbtMetaDataDlg* dialog, CStringT* sLonMMMM)
    {
        CString_Assign((CStringT*)((byte*)dialog + 856), sLonMMMM);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLonDir(CXbtMetaDataDlg* dialog, CStringT* sLonDir)
    {
        CString_Assign((CStringT*)((byte*)dialog + 944), sLonDir);
    }
    internal static unsafe void CXbtMetaDataDlg_SetShipSpeed(CXbtMetaDataDlg* dialog, CStringT* sShipSpeed)
    {
        CString_Assign((CStringT*)((byte*)dialog + 1400), sShipSpeed);
    }
    internal static unsafe void CXbtMetaDataDlg_SetShipDirection(CXbtMetaDataDlg* dialog, CStringT* sShipDirection)
    {
        CString_Assign((CStringT*)((byte*)dialog + 1488), sShipDirection);
    }
    internal static unsafe void CXbtMetaDataDlg_SetProbeSerialNumber(CXbtMetaDataDlg* dialog, CStringT* sProbeSerialNumber)
    {
        CString_Assign((CStringT*)((byte*)dialog + 1032), sProbeSerialNumber);
    }
    internal static unsafe void CXbtMetaDataDlg_SetTotalWaterDepth(CXbtMetaDataDlg* dialog, CStringT* sTotalWaterDepth)
    {
        CString_Assign((CStringT*)((byte*)dialog + 1224), sTotalWaterDepth);
    }
    internal static unsafe void CXbtMetaDataDlg_SetCurrentSpeed(CXbtMetaDataDlg* dialog, CStringT* sCurrentSpeed)
    {
        CString_Assign((CStringT*)((byte*)dialog + 1752), sCurrentSpeed);
    }
    internal static unsafe void CXbtMetaDataDlg_SetCurrentDirection(CXbtMetaDataDlg* dialog, CStringT* sCurrentDirection)
    {
        CString_Assign((CStringT*)((byte*)dialog + 1840), sCurrentDirection);
    }
    /// <summary>
    /// No control in DoDataExchange is bound to offset 1928, so the file name stays a member only.
    /// </summary>
    internal static unsafe void CXbtMetaDataDlg_SetFileName(CXbtMetaDataDlg* dialog, CStringT* sFileName)
    {
        CString_Assign((CStringT*)((byte*)dialog + 1928), sFileName);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLaunchHeight(CXbtMetaDataDlg* dialog, CStringT* sLaunchHeight)
    {
        CString_Assign((CStringT*)((byte*)dialog + 2016), sLaunchHeight);
    }
    /// <summary>
    /// Returns 1 only when all three date/time checks pass and all six latitude and longitude
    /// strings are non-empty. The || stops at the first failure, and no other field is required.
    /// </summary>
    internal static unsafe int CXbtMetaDataDlg_IsInputComplete(CXbtMetaDataDlg* dialog)
    {
        int result = 1;
        if (CXbtMetaDataDlg_IsTime1232Valid(dialog) == 0 || CXbtMetaDataDlg_IsTime1025Valid(dialog) == 0 || CXbtMetaDataDlg_IsTime1074Valid(dialog) == 0 || CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 504)) || CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 592)) || CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 680)) || CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 768)) || CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 856)) || CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 944)))
        {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// On leaving the date/time control, saves the dialog and then reads the control's time
    /// straight into the member at 308. This read comes after UpdateData, so its value is the one
    /// kept.
    /// </summary>
    internal static unsafe void CXbtMetaDataDlg_OnKillfocusDatetime1232(CXbtMetaDataDlg* dialog, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)dialog, 1232), (CTime*)((byte*)dialog + 308));
        *pResult = 0;
    }
    internal static unsafe void CXbtMetaDataDlg_OnKillfocusDatetime1025(CXbtMetaDataDlg* dialog, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)dialog, 1025), (CTime*)((byte*)dialog + 412));
        *pResult = 0;
    }
    internal static unsafe void CXbtMetaDataDlg_OnKillfocusDatetime1074(CXbtMetaDataDlg* dialog, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)dialog, 1074), (CTime*)((byte*)dialog + 1132));
        *pResult = 0;
    }
    /// <summary>
    /// The instance handle is the word at offset 8 of the module state.
    /// </summary>
    internal static unsafe HINSTANCE__* AfxGetInstanceHandle()
    {
        return (HINSTANCE__*)(*(int*)((byte*)AfxGetModuleState() + 8));
    }
    /// <summary>
    /// Passes the window handle held at offset 32 of the CWnd to the Win32 DragAcceptFiles.
    /// </summary>
    internal static unsafe void CWnd_DragAcceptFiles(CWnd* wnd, int bAccept)
    {
        DragAcceptFiles(*(int*)((byte*)wnd + 32), bAccept);
    }
    /// <summary>
    /// The app keeps its five provider pointers in consecutive words: database at 252, admin at
    /// 256, bathymetry at 260, cruise report at 264 and climatology at 268.
    /// </summary>
    internal static unsafe CXbtAdminDataProvider* CXbtDataRecorderApp_GetAdminDataProvider(CXbtDataRecorderApp* app)
    {
        return (CXbtAdminDataProvider*)(*(int*)((byte*)app + 256));
    }
    internal static unsafe CXbtDatabaseDataProvider* CXbtDataRecorderApp_GetDatabaseDataProvider(CXbtDataRecorderApp* app)
    {
        return (CXbtDatabaseDataProvider*)(*(int*)((byte*)app + 252));
    }
    internal static unsafe CBathymetryProvider* CXbtDataRecorderApp_GetBathymetryProvider(CXbtDataRecorderApp* app)
    {
        return (CBathymetryProvider*)(*(int*)((byte*)app + 260));
    }
    internal static unsafe CCruiseReportProvider* CXbtDataRecorderApp_GetCruiseReportProvider(CXbtDataRecorderApp* app)
    {
        return (CCruiseReportProvider*)(*(int*)((byte*)app + 264));
    }
    internal static unsafe CClimatologyProvider* CXbtDataRecorderApp_GetClimatologyProvider(CXbtDataRecorderApp* app)
    {
        return (CClimatologyProvider*)(*(int*)((byte*)app + 268));
    }
}
