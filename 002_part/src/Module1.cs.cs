using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ATL;
using std;

internal partial class Module1
{
    internal static unsafe void CXbtDataRecorderView_OnClear(CXbtDataRecorderView* b)
    {
        CString_Empty((CSimpleStringT*)((byte*)b + 508));
        CString_Empty((CSimpleStringT*)((byte*)b + 596));
        CString_Empty((CSimpleStringT*)((byte*)b + 684));
        CString_Empty((CSimpleStringT*)((byte*)b + 772));
        CString_Empty((CSimpleStringT*)((byte*)b + 860));
        CString_Empty((CSimpleStringT*)((byte*)b + 948));
        CString_Empty((CSimpleStringT*)((byte*)b + 1036));
        CString_Empty((CSimpleStringT*)((byte*)b + 1212));
        CString_Empty((CSimpleStringT*)((byte*)b + 1124));
        CString_Empty((CSimpleStringT*)((byte*)b + 1300));
        CString_Empty((CSimpleStringT*)((byte*)b + 1388));
        CString_Empty((CSimpleStringT*)((byte*)b + 1480));
        *(int*)((byte*)b + 288) = -1;
        CWnd_UpdateData((CWnd*)b, 0);
    }
    internal static unsafe void CXbtDataRecorderView_OnEngage(CXbtDataRecorderView* b)
    {
        int* state = (int*)((byte*)b + 292);
        *state = 1;
        CDropPlan_SwitchEngaged(*(int*)((byte*)b + 256), state);
        CXbtDataRecorderView_Refresh(b);
    }
    internal static unsafe void CXbtDataRecorderView_OnDisengage(CXbtDataRecorderView* b)
    {
        int* state = (int*)((byte*)b + 292);
        *state = 0;
        CDropPlan_SwitchEngaged(*(int*)((byte*)b + 256), state);
        CXbtDataRecorderView_Refresh(b);
    }
    internal static unsafe void CXbtDataRecorderView_SetDoRedrop(CXbtDataRecorderView* b, int* bDoRedrop)
    {
        *(int*)((byte*)b + 400) = *bDoRedrop;
    }
    internal static unsafe void jja(CXbtDataRecorderView* b)
    {
        CWnd_UpdateData((CWnd*)b, 1);
    }
    internal static unsafe void jjb(CXbtDataRecorderView* b)
    {
        CWnd_UpdateData((CWnd*)b, 1);
    }
    internal static unsafe void jjh(CXbtDataRecorderView* b)
    {
        jec(b);
    }
    internal static unsafe void jjw(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 196) = 0;
    }
    internal static unsafe void jjx(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 200) = 0;
    }
    internal static unsafe void jjy(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 212) = 0;
    }
    internal static unsafe void jjz(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 192) = 0;
    }
    internal static unsafe void jka(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 204) = 0;
    }
    internal static unsafe void jkb(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 208) = 0;
    }
    internal static unsafe void jkc(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 188) = 0;
    }
    internal static unsafe void jkd(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 184) = 0;
    }
    internal static unsafe void jke(CXbtDataRecorderView* b)
    {
        *(int*)((byte*)b + 180) = 0;
    }
    internal static unsafe void jki(CXbtDataRecorderView* b)
    {
        iul(*(int*)((byte*)b + 84));
    }
    internal static unsafe int jmj(CXbtDataRecorderView* b)
    {
        return *(int*)((byte*)b + 416);
    }
    internal static unsafe void std_vector_CProfile_PopBack(vector_CProfile* b)
    {
        CProfile* element;
        int num = *(int*)((byte*)b + 16);
        if ((byte)((num - *(int*)((byte*)b + 12)) / 12 == 0 ? 1 : 0) == 0)
        {
            CProfile* ptr = (CProfile*)num;
            element = (CProfile*)(num - 12);
            if (element != ptr)
            {
                do
                {
                    CProfile_Destruct(element);
                    element = (CProfile*)((byte*)element + 12);
                }
                while (element != ptr);
            }
            *(int*)((byte*)b + 16) = *(int*)((byte*)b + 16) - 12;
        }
    }
    internal static unsafe vector_t_FLOATPOINT_iterator* std_vector_t_FLOATPOINT_End(vector_t_FLOATPOINT* b, vector_t_FLOATPOINT_iterator* c)
    {
        t_FLOATPOINT* ptr = (t_FLOATPOINT*)(*(int*)((byte*)b + 16));
        *(int*)c = 0;
        if (!((uint)(*(int*)((byte*)b + 12)) <= (nuint)(ptr)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_t_FLOATPOINT_const_iterator_NotEquals(vector_t_FLOATPOINT_const_iterator* b, vector_t_FLOATPOINT_const_iterator* _Right)
    {
        uint num = (uint)(*(int*)b);
        int isSet;
        if (num == 0u)
        {
            isSet = 0;
        }
        else
        {
            isSet = 1;
        }
        if ((byte)isSet == 0 || (byte)((num == (uint)(*(int*)_Right)) ? 1 : 0) == 0)
        {
            _invalid_parameter_noinfo();
        }
        return (byte)((byte)((*(int*)((byte*)b + 4) == *(int*)((byte*)_Right + 4)) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    internal static unsafe void std_container_aux_FM94Elem_ptr_Destruct(container_aux_FM94Elem_ptr* b)
    {
        delete(*(int*)b);
    }
    internal static unsafe void std_container_aux_FXY22042S_Destruct(container_aux_FXY22042S* b)
    {
        delete(*(int*)b);
    }
    internal static unsafe void std_container_aux_DepTemp_Destruct(container_aux_DepTemp* b)
    {
        delete(*(int*)b);
    }
    internal static unsafe void std_container_aux_t_FLOATPOINT_Destruct(container_aux_t_FLOATPOINT* b)
    {
        delete(*(int*)b);
    }
    internal static unsafe void std_container_aux_t_PROFILEPOINT_Destruct(container_aux_t_PROFILEPOINT* b)
    {
        delete(*(int*)b);
    }
    internal static unsafe vector_CodeTable_iterator* std_vector_CodeTable_Begin(vector_CodeTable* b, vector_CodeTable_iterator* c)
    {
        CodeTable* ptr = (CodeTable*)(*(int*)((byte*)b + 12));
        *(int*)c = 0;
        if (!((nuint)(ptr) <= (uint)(*(int*)((byte*)b + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe vector_CodeTable_iterator* std_vector_CodeTable_End(vector_CodeTable* b, vector_CodeTable_iterator* c)
    {
        CodeTable* ptr = (CodeTable*)(*(int*)((byte*)b + 16));
        *(int*)c = 0;
        if (!((uint)(*(int*)((byte*)b + 12)) <= (nuint)(ptr)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe vector_FM94Elem_ptr_iterator* std_vector_FM94Elem_ptr_Begin(vector_FM94Elem_ptr* b, vector_FM94Elem_ptr_iterator* c)
    {
        FM94Elem** ptr = (FM94Elem**)(*(int*)((byte*)b + 12));
        *(int*)c = 0;
        if (!((nuint)(ptr) <= (uint)(*(int*)((byte*)b + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe vector_FM94Elem_ptr_iterator* std_vector_FM94Elem_ptr_End(vector_FM94Elem_ptr* b, vector_FM94Elem_ptr_iterator* c)
    {
        FM94Elem** ptr = (FM94Elem**)(*(int*)((byte*)b + 16));
        *(int*)c = 0;
        if (!((uint)(*(int*)((byte*)b + 12)) <= (nuint)(ptr)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe uint std_vector_FM94Elem_ptr_Size(vector_FM94Elem_ptr* b)
    {
        return (uint)((*(int*)((byte*)b + 16) - *(int*)((byte*)b + 12)) >> 2);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_FM94Elem_ptr_Buy(vector_FM94Elem_ptr* b, uint _Capacity)
    {
        *(int*)((byte*)b + 12) = 0;
        *(int*)((byte*)b + 16) = 0;
        *(int*)((byte*)b + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (1073741823u < _Capacity)
        {
            std_vector_FM94Elem_ptr_Xlen();
        }
        FM94Elem** ptr = std_allocator_FM94Elem_ptr_Allocate((allocator_FM94Elem_ptr*)((byte*)b + 8), _Capacity);
        *(int*)((byte*)b + 12) = (int)ptr;
        *(int*)((byte*)b + 16) = (int)ptr;
        *(int*)((byte*)b + 20) = (int)((int)_Capacity * 4 + (nint)ptr);
        return true;
    }
    internal static unsafe void std_vector_FM94Elem_ptr_Tidy(vector_FM94Elem_ptr* b)
    {
        uint num = (uint)(*(int*)((byte*)b + 12));
        if (num != 0u)
        {
            delete(num);
        }
        *(int*)((byte*)b + 12) = 0;
        *(int*)((byte*)b + 16) = 0;
        *(int*)((byte*)b + 20) = 0;
    }
    internal static unsafe vector_FXY22042S_iterator* std_vector_FXY22042S_Begin(vector_FXY22042S* b, vector_FXY22042S_iterator* c)
    {
        FXY22042S* ptr = (FXY22042S*)(*(int*)((byte*)b + 12));
        *(int*)c = 0;
        if (!((nuint)(ptr) <= (uint)(*(int*)((byte*)b + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe vector_FXY22042S_iterator* std_vector_FXY22042S_End(vector_FXY22042S* b, vector_FXY22042S_iterator* c)
    {
        FXY22042S* ptr = (FXY22042S*)(*(int*)((byte*)b + 16));
        *(int*)c = 0;
        if (!((uint)(*(int*)((byte*)b + 12)) <= (nuint)(ptr)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe uint std_vector_FXY22042S_Size(vector_FXY22042S* b)
    {
        return (uint)(((*(int*)((byte*)b + 16) - *(int*)((byte*)b + 12)) / 248));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_FXY22042S_Buy(vector_FXY22042S* b, uint _Capacity)
    {
        *(int*)((byte*)b + 12) = 0;
        *(int*)((byte*)b + 16) = 0;
        *(int*)((byte*)b + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (17318416u < _Capacity)
        {
            std_vector_FXY22042S_Xlen();
        }
        FXY22042S* ptr = std_allocator_FXY22042S_Allocate((allocator_FXY22042S*)((byte*)b + 8), _Capacity);
        *(int*)((byte*)b + 12) = (int)ptr;
        *(int*)((byte*)b + 16) = (int)ptr;
        *(int*)((byte*)b + 20) = (int)((int)_Capacity * 248 + (nint)ptr);
        return true;
    }
    internal static unsafe void std_vector_FXY22042S_Tidy(vector_FXY22042S* b)
    {
        uint num = (uint)(*(int*)((byte*)b + 12));
        if (num != 0u)
        {
            FXY22042S* ptr = (FXY22042S*)(*(int*)((byte*)b + 16));
            FXY22042S* first = (FXY22042S*)num;
            FXY22042S* ptr2 = first;
            if (first != ptr)
            {
                do
                {
                    FM94Elem_Destruct((FM94Elem*)ptr2);
                    ptr2 = (FXY22042S*)((byte*)ptr2 + 248);
                }
                while (ptr2 != ptr);
            }
            delete(*(int*)((byte*)b + 12));
        }
        *(int*)((byte*)b + 12) = 0;
        *(int*)((byte*)b + 16) = 0;
        *(int*)((byte*)b + 20) = 0;
    }
    internal static unsafe vector_DepTemp_iterator* std_vector_DepTemp_Begin(vector_DepTemp* b, vector_DepTemp_iterator* c)
    {
        DepTemp* ptr = (DepTemp*)(*(int*)((byte*)b + 12));
        *(int*)c = 0;
        if (!((nuint)(ptr) <= (uint)(*(int*)((byte*)b + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe vector_DepTemp_iterator* std_vector_DepTemp_End(vector_DepTemp* b, vector_DepTemp_iterator* c)
    {
        DepTemp* ptr = (DepTemp*)(*(int*)((byte*)b + 16));
        *(int*)c = 0;
        if (!((uint)(*(int*)((byte*)b + 12)) <= (nuint)(ptr)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool std_vector_DepTemp_Buy(vector_DepTemp* b, uint _Capacity)
    {
        *(int*)((byte*)b + 12) = 0;
        *(int*)((byte*)b + 16) = 0;
        *(int*)((byte*)b + 20) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (536870911u < _Capacity)
        {
            std_vector_DepTemp_Xlen();
        }
        DepTemp* ptr = std_allocator_DepTemp_Allocate((allocator_DepTemp*)((byte*)b + 8), _Capacity);
        *(int*)((byte*)b + 12) = (int)ptr;
        *(int*)((byte*)b + 16) = (int)ptr;
        *(int*)((byte*)b + 20) = (int)((int)_Capacity * 8 + (nint)ptr);
        return true;
    }
    internal static unsafe void std_vector_DepTemp_Tidy(vector_DepTemp* b)
    {
        uint num = (uint)(*(int*)((byte*)b + 12));
        if (num != 0u)
        {
            delete(num);
        }
        *(int*)((byte*)b + 12) = 0;
        *(int*)((byte*)b + 16) = 0;
        *(int*)((byte*)b + 20) = 0;
    }
    internal static unsafe vector_float_iterator* std_vector_float_Begin(vector_float* b, vector_float_iterator* c)
    {
        float* ptr = (float*)(*(int*)((byte*)b + 12));
        *(int*)c = 0;
        if (!((nuint)(ptr) <= (uint)(*(int*)((byte*)b + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe vector_float_iterator* std_vector_float_End(vector_float* b, vector_float_iterator* c)
    {
        float* ptr = (float*)(*(int*)((byte*)b + 16));
        *(int*)c = 0;
        if (!((uint)(*(int*)((byte*)b + 12)) <= (nuint)(ptr)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)c = *(int*)b;
        *(int*)((byte*)c + 4) = (int)ptr;
        return c;
    }
    internal static unsafe void std_allocator_FM94Elem_ptr_Deallocate(allocator_FM94Elem_ptr* b, FM94Elem** _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void std_vector_FXY22042S_Destroy(vector_FXY22042S* b, FXY22042S* _First, FXY22042S* _Last)
    {
        FXY22042S* ptr = _First;
        if (_First != _Last)
        {
            do
            {
                FM94Elem_Destruct((FM94Elem*)ptr);
                ptr = (FXY22042S*)((byte*)ptr + 248);
            }
            while (ptr != _Last);
        }
    }
    internal static unsafe void std_allocator_FXY22042S_Deallocate(allocator_FXY22042S* b, FXY22042S* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void std_allocator_DepTemp_Deallocate(allocator_DepTemp* b, DepTemp* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void std_allocator_t_FLOATPOINT_Deallocate(allocator_t_FLOATPOINT* b, t_FLOATPOINT* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void std_allocator_t_PROFILEPOINT_Deallocate(allocator_t_PROFILEPOINT* b, t_PROFILEPOINT* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void std_vector_t_FLOATPOINT_Insert(vector_t_FLOATPOINT* b, vector_t_FLOATPOINT_const_iterator _Where, vector_t_FLOATPOINT_iterator _First, vector_t_FLOATPOINT_iterator _Last)
    {
        forward_iterator_tag tag = default(forward_iterator_tag);
        std_vector_t_FLOATPOINT_InsertForward(b, _Where, _First, _Last, tag);
    }
    internal static unsafe CProfile* std_CopyBackward_CProfile(CProfile* _First, CProfile* _Last, CProfile* _Dest)
    {
        CProfile* ptr = (CProfile*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 12 * 12);
        CProfile* ptr2 = _Last;
        if (_First != _Last)
        {
            long offset = (byte*)_Dest - (byte*)_Last;
            do
            {
                ptr2 = (CProfile*)((byte*)ptr2 - 12);
                CProfile_Assign((CProfile*)((byte*)ptr2 + offset), ptr2);
            }
            while (ptr2 != _First);
        }
        return ptr;
    }
    internal static unsafe void std_allocator_CProfile_Construct(allocator_CProfile* b, CProfile* _Ptr, CProfile* _Val)
    {
        CProfile* ptr;
        void* memory = _Ptr;
        ptr = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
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
                delete(ptr, memory);
            }
        }
    }
    internal static unsafe void CXbtDrop_Reset(CXbtDrop* b)
    {
        CString_Empty((CSimpleStringT*)((byte*)b + 12));
        *(int*)((byte*)b + 16) = 0;
        CString_Empty((CSimpleStringT*)((byte*)b + 20));
        *(int*)((byte*)b + 24) = 0;
        *(int*)((byte*)b + 28) = 0;
        *(int*)((byte*)b + 32) = 0;
        CString_Empty((CSimpleStringT*)((byte*)b + 36));
        CString_Empty((CSimpleStringT*)((byte*)b + 40));
        CString_Empty((CSimpleStringT*)((byte*)b + 44));
        CString_Empty((CSimpleStringT*)((byte*)b + 48));
        CString_Empty((CSimpleStringT*)((byte*)b + 52));
        CString_Empty((CSimpleStringT*)((byte*)b + 56));
        *(float*)((byte*)b + 60) = 0f;
        CString_Empty((CSimpleStringT*)((byte*)b + 64));
        *(int*)((byte*)b + 68) = 0;
        *(float*)((byte*)b + 72) = 0f;
        *(int*)((byte*)b + 76) = 0;
    }
    internal static unsafe int CXbtDrop_GetLaunchNo(CXbtDrop* b)
    {
        return *(int*)((byte*)b + 24);
    }
    internal static unsafe void CXbtDrop_SetLaunchNo(CXbtDrop* b, int* iLaunchNo)
    {
        *(int*)((byte*)b + 24) = *iLaunchNo;
    }
    internal static unsafe int CXbtDrop_GetTubeNo(CXbtDrop* b)
    {
        return *(int*)((byte*)b + 32);
    }
    internal static unsafe void CXbtDrop_SetTubeNo(CXbtDrop* b, int* iTubeNo)
    {
        *(int*)((byte*)b + 32) = *iTubeNo;
    }
    internal static unsafe void CXbtDrop_SetDate(CXbtDrop* b, CStringT* sDate)
    {
        CString_Assign((CStringT*)((byte*)b + 36), sDate);
    }
    internal static unsafe void CXbtDrop_SetTime(CXbtDrop* b, CStringT* sTime)
    {
        CString_Assign((CStringT*)((byte*)b + 40), sTime);
    }
    internal static unsafe void CXbtDrop_SetLatitude(CXbtDrop* b, CStringT* sLatitude)
    {
        CString_Assign((CStringT*)((byte*)b + 44), sLatitude);
    }
    internal static unsafe void CXbtDrop_SetLongitude(CXbtDrop* b, CStringT* sLongitude)
    {
        CString_Assign((CStringT*)((byte*)b + 48), sLongitude);
    }
    internal static unsafe void CXbtDrop_SetEdited(CXbtDrop* b, CStringT* sEdited)
    {
        CString_Assign((CStringT*)((byte*)b + 52), sEdited);
    }
    internal static unsafe float CXbtDrop_Get700m(CXbtDrop* b)
    {
        return *(float*)((byte*)b + 60);
    }
    internal static unsafe void CXbtDrop_Set700m(CXbtDrop* b, float* f700m)
    {
        *(float*)((byte*)b + 60) = *f700m;
    }
    internal static unsafe void CXbtDrop_SetCheckProf(CXbtDrop* b, CStringT* sCheckProf)
    {
        CString_Assign((CStringT*)((byte*)b + 64), sCheckProf);
    }
    internal static unsafe int CXbtDrop_GetNavNo(CXbtDrop* b)
    {
        return *(int*)((byte*)b + 68);
    }
    internal static unsafe void CXbtDrop_SetNavNo(CXbtDrop* b, int* iNavNo)
    {
        *(int*)((byte*)b + 68) = *iNavNo;
    }
    internal static unsafe float CXbtDrop_GetSST(CXbtDrop* b)
    {
        return *(float*)((byte*)b + 72);
    }
    internal static unsafe void CXbtDrop_SetSST(CXbtDrop* b, float* fSST)
    {
        *(float*)((byte*)b + 72) = *fSST;
    }
    internal static unsafe int CXbtDrop_GetTransmitted(CXbtDrop* b)
    {
        return *(int*)((byte*)b + 76);
    }
    internal static unsafe void CXbtDrop_SetTransmitted(CXbtDrop* b, int* bTransmitted)
    {
        *(int*)((byte*)b + 76) = *bTransmitted;
    }
    internal static unsafe double ResistanceToTemperature(double* dInputResistance)
    {
        double num = *dInputResistance;
        if (num < 3200.0)
        {
            num = 3200.0;
        }
        else if (num > 18600.0)
        {
            num = 18600.0;
        }
        double num2 = Math.Log(num);
        return 1.0 / (num2 * 4.5791293E-07 * num2 + (num2 * 0.00023322529 + 0.001290123) + num2 * 7.1625593E-08 * num2 * num2) - 273.15;
    }
    internal static unsafe int CXbtLauncherTube_GetAutoLauncherNo(CXbtLauncherTube* b)
    {
        return *(int*)((byte*)b + 12);
    }
    internal static unsafe void CXbtLauncherTube_SetAutoLauncherNo(CXbtLauncherTube* b, int* iAutoLauncherNo)
    {
        *(int*)((byte*)b + 12) = *iAutoLauncherNo;
    }
    internal static unsafe int CXbtLauncherTube_GetPinNumber(CXbtLauncherTube* b)
    {
        return *(int*)((byte*)b + 16);
    }
    internal static unsafe void CXbtLauncherTube_SetPinNumber(CXbtLauncherTube* b, int* iPinNumber)
    {
        *(int*)((byte*)b + 16) = *iPinNumber;
    }
    internal static unsafe void CXbtLauncherTube_SetProbeSerialNumber(CXbtLauncherTube* b, CStringT* sProbeSerialNumber)
    {
        CString_Assign((CStringT*)((byte*)b + 24), sProbeSerialNumber);
    }
    internal static unsafe void CXbtLauncherTube_SetProbeManufactureDate(CXbtLauncherTube* b, CStringT* sProbeManufactureDate)
    {
        CString_Assign((CStringT*)((byte*)b + 28), sProbeManufactureDate);
    }
    internal static unsafe int CXbtLauncherTube_GetProbeType(CXbtLauncherTube* b)
    {
        return *(int*)((byte*)b + 20);
    }
    internal static unsafe void CXbtLauncherTube_SetProbeType(CXbtLauncherTube* b, int* iProbeType)
    {
        *(int*)((byte*)b + 20) = *iProbeType;
    }
    internal static unsafe float CXbtLauncherTube_GetResistance(CXbtLauncherTube* b)
    {
        return *(float*)((byte*)b + 32);
    }
    internal static unsafe void CXbtLauncherTube_SetResistance(CXbtLauncherTube* b, float* fResistance)
    {
        *(float*)((byte*)b + 32) = *fResistance;
    }
    internal static unsafe float CXbtLauncherTube_GetMaxDepth(CXbtLauncherTube* b)
    {
        return *(float*)((byte*)b + 36);
    }
    internal static unsafe void CXbtLauncherTube_SetMaxDepth(CXbtLauncherTube* b, float* fMaxDepth)
    {
        *(float*)((byte*)b + 36) = *fMaxDepth;
    }
    internal static unsafe CXbtLauncherTube.EXbtTubeState CXbtLauncherTube_GetXbtTubeState(CXbtLauncherTube* b)
    {
        return (CXbtLauncherTube.EXbtTubeState)(*(int*)((byte*)b + 40));
    }
    internal static unsafe void CXbtLauncherTube_SetXbtTubeState(CXbtLauncherTube* b, CXbtLauncherTube.EXbtTubeState* eXbtTubeState)
    {
        *(int*)((byte*)b + 40) = *(int*)eXbtTubeState;
    }
    internal static unsafe CRuntimeClass* CXbtMetaDataDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }
    internal static unsafe void CXbtMetaDataDlg_DoDataExchange(CXbtMetaDataDlg* b, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1232, (CWnd*)((byte*)b + 212));
        DDX_DateTimeCtrl(pDX, 1232, (CTime*)((byte*)b + 308));
        DDX_Control(pDX, 1025, (CWnd*)((byte*)b + 316));
        DDX_DateTimeCtrl(pDX, 1025, (CTime*)((byte*)b + 412));
        DDX_Control(pDX, 1066, (CWnd*)((byte*)b + 420));
        CStringT* ptr;
        ptr = (CStringT*)((byte*)b + 504);
        DDX_Text(pDX, 1066, ptr);
        DDV_MaxChars(pDX, ptr, 2);
        DDX_Control(pDX, 1067, (CWnd*)((byte*)b + 508));
        ptr = (CStringT*)((byte*)b + 592);
        DDX_Text(pDX, 1067, ptr);
        DDV_MaxChars(pDX, ptr, 5);
        DDX_Control(pDX, 1068, (CWnd*)((byte*)b + 596));
        DDX_Text(pDX, 1068, (CStringT*)((byte*)b + 680));
        DDX_Control(pDX, 1069, (CWnd*)((byte*)b + 684));
        ptr = (CStringT*)((byte*)b + 768);
        DDX_Text(pDX, 1069, ptr);
        DDV_MaxChars(pDX, ptr, 3);
        DDX_Control(pDX, 1070, (CWnd*)((byte*)b + 772));
        ptr = (CStringT*)((byte*)b + 856);
        DDX_Text(pDX, 1070, ptr);
        DDV_MaxChars(pDX, ptr, 5);
        DDX_Control(pDX, 1071, (CWnd*)((byte*)b + 860));
        DDX_Text(pDX, 1071, (CStringT*)((byte*)b + 944));
        DDX_Control(pDX, 1073, (CWnd*)((byte*)b + 948));
        ptr = (CStringT*)((byte*)b + 1032);
        DDX_Text(pDX, 1073, ptr);
        DDV_MaxChars(pDX, ptr, 7);
        DDX_Control(pDX, 1074, (CWnd*)((byte*)b + 1036));
        DDX_DateTimeCtrl(pDX, 1074, (CTime*)((byte*)b + 1132));
        DDX_Control(pDX, 1063, (CWnd*)((byte*)b + 124));
        DDX_Check(pDX, 1063, (int*)((byte*)b + 208));
        DDX_Control(pDX, 1080, (CWnd*)((byte*)b + 1140));
        DDX_Text(pDX, 1080, (CStringT*)((byte*)b + 1224));
        DDX_Control(pDX, 1081, (CWnd*)((byte*)b + 1228));
        DDX_Text(pDX, 1081, (CStringT*)((byte*)b + 1312));
        DDX_Control(pDX, 1083, (CWnd*)((byte*)b + 1316));
        DDX_Text(pDX, 1083, (CStringT*)((byte*)b + 1400));
        DDX_Control(pDX, 1086, (CWnd*)((byte*)b + 1404));
        DDX_Text(pDX, 1086, (CStringT*)((byte*)b + 1488));
        DDX_Control(pDX, 1089, (CWnd*)((byte*)b + 1492));
        DDX_Text(pDX, 1089, (CStringT*)((byte*)b + 1576));
        DDX_Control(pDX, 1091, (CWnd*)((byte*)b + 1580));
        DDX_Text(pDX, 1091, (CStringT*)((byte*)b + 1664));
        DDX_Control(pDX, 1093, (CWnd*)((byte*)b + 1668));
        DDX_Text(pDX, 1093, (CStringT*)((byte*)b + 1752));
        DDX_Control(pDX, 1094, (CWnd*)((byte*)b + 1756));
        DDX_Text(pDX, 1094, (CStringT*)((byte*)b + 1840));
        DDX_Control(pDX, 1072, (CWnd*)((byte*)b + 1844));
        DDX_Control(pDX, 1204, (CWnd*)((byte*)b + 1932));
        DDX_Text(pDX, 1204, (CStringT*)((byte*)b + 2016));
    }
    internal static unsafe AFX_MSGMAP* CXbtMetaDataDlg_GetMessageMap(CXbtMetaDataDlg* b)
    {
        return CXbtMetaDataDlg_GetThisMessageMap();
    }
    internal static unsafe void CXbtMetaDataDlg_SetEditingExistingProfile(CXbtMetaDataDlg* b, int* bEditingExistingProfile)
    {
        *(int*)((byte*)b + 120) = *bEditingExistingProfile;
    }
    internal static unsafe void CXbtMetaDataDlg_SetManualEntry(CXbtMetaDataDlg* b, int* bManualEntry)
    {
        *(int*)((byte*)b + 208) = *bManualEntry;
    }
    internal static unsafe void CXbtMetaDataDlg_SetLatDD(CXbtMetaDataDlg* b, CStringT* sLatDD)
    {
        CString_Assign((CStringT*)((byte*)b + 504), sLatDD);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLatMMMM(CXbtMetaDataDlg* b, CStringT* sLatMMMM)
    {
        CString_Assign((CStringT*)((byte*)b + 592), sLatMMMM);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLatDir(CXbtMetaDataDlg* b, CStringT* sLatDir)
    {
        CString_Assign((CStringT*)((byte*)b + 680), sLatDir);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLonDDD(CXbtMetaDataDlg* b, CStringT* sLonDDD)
    {
        CString_Assign((CStringT*)((byte*)b + 768), sLonDDD);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLonMMMM(CXbtMetaDataDlg* b, CStringT* sLonMMMM)
    {
        CString_Assign((CStringT*)((byte*)b + 856), sLonMMMM);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLonDir(CXbtMetaDataDlg* b, CStringT* sLonDir)
    {
        CString_Assign((CStringT*)((byte*)b + 944), sLonDir);
    }
    internal static unsafe void CXbtMetaDataDlg_SetShipSpeed(CXbtMetaDataDlg* b, CStringT* sShipSpeed)
    {
        CString_Assign((CStringT*)((byte*)b + 1400), sShipSpeed);
    }
    internal static unsafe void CXbtMetaDataDlg_SetShipDirection(CXbtMetaDataDlg* b, CStringT* sShipDirection)
    {
        CString_Assign((CStringT*)((byte*)b + 1488), sShipDirection);
    }
    internal static unsafe void CXbtMetaDataDlg_SetProbeSerialNumber(CXbtMetaDataDlg* b, CStringT* sProbeSerialNumber)
    {
        CString_Assign((CStringT*)((byte*)b + 1032), sProbeSerialNumber);
    }
    internal static unsafe void CXbtMetaDataDlg_SetTotalWaterDepth(CXbtMetaDataDlg* b, CStringT* sTotalWaterDepth)
    {
        CString_Assign((CStringT*)((byte*)b + 1224), sTotalWaterDepth);
    }
    internal static unsafe void CXbtMetaDataDlg_SetCurrentSpeed(CXbtMetaDataDlg* b, CStringT* sCurrentSpeed)
    {
        CString_Assign((CStringT*)((byte*)b + 1752), sCurrentSpeed);
    }
    internal static unsafe void CXbtMetaDataDlg_SetCurrentDirection(CXbtMetaDataDlg* b, CStringT* sCurrentDirection)
    {
        CString_Assign((CStringT*)((byte*)b + 1840), sCurrentDirection);
    }
    internal static unsafe void CXbtMetaDataDlg_SetFileName(CXbtMetaDataDlg* b, CStringT* sFileName)
    {
        CString_Assign((CStringT*)((byte*)b + 1928), sFileName);
    }
    internal static unsafe void CXbtMetaDataDlg_SetLaunchHeight(CXbtMetaDataDlg* b, CStringT* sLaunchHeight)
    {
        CString_Assign((CStringT*)((byte*)b + 2016), sLaunchHeight);
    }
    internal static unsafe int CXbtMetaDataDlg_IsInputComplete(CXbtMetaDataDlg* b)
    {
        int result = 1;
        if (CXbtMetaDataDlg_IsTime1232Valid(b) == 0 || CXbtMetaDataDlg_IsTime1025Valid(b) == 0 || CXbtMetaDataDlg_IsTime1074Valid(b) == 0 || CString_IsEmpty((CSimpleStringT*)((byte*)b + 504)) || CString_IsEmpty((CSimpleStringT*)((byte*)b + 592)) || CString_IsEmpty((CSimpleStringT*)((byte*)b + 680)) || CString_IsEmpty((CSimpleStringT*)((byte*)b + 768)) || CString_IsEmpty((CSimpleStringT*)((byte*)b + 856)) || CString_IsEmpty((CSimpleStringT*)((byte*)b + 944)))
        {
            result = 0;
        }
        return result;
    }
    internal static unsafe void CXbtMetaDataDlg_OnKillfocusDatetime1232(CXbtMetaDataDlg* b, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd_UpdateData((CWnd*)b, 1);
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)b, 1232), (CTime*)((byte*)b + 308));
        *pResult = 0;
    }
    internal static unsafe void CXbtMetaDataDlg_OnKillfocusDatetime1025(CXbtMetaDataDlg* b, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd_UpdateData((CWnd*)b, 1);
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)b, 1025), (CTime*)((byte*)b + 412));
        *pResult = 0;
    }
    internal static unsafe void CXbtMetaDataDlg_OnKillfocusDatetime1074(CXbtMetaDataDlg* b, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd_UpdateData((CWnd*)b, 1);
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)b, 1074), (CTime*)((byte*)b + 1132));
        *pResult = 0;
    }
    internal static unsafe HINSTANCE__* AfxGetInstanceHandle()
    {
        return (HINSTANCE__*)(*(int*)((byte*)AfxGetModuleState() + 8));
    }
    internal static unsafe void CWnd_DragAcceptFiles(CWnd* b, int bAccept)
    {
        DragAcceptFiles(*(int*)((byte*)b + 32), bAccept);
    }
    internal static unsafe CXbtAdminDataProvider* CXbtDataRecorderApp_GetAdminDataProvider(CXbtDataRecorderApp* b)
    {
        return (CXbtAdminDataProvider*)(*(int*)((byte*)b + 256));
    }
    internal static unsafe CXbtDatabaseDataProvider* CXbtDataRecorderApp_GetDatabaseDataProvider(CXbtDataRecorderApp* b)
    {
        return (CXbtDatabaseDataProvider*)(*(int*)((byte*)b + 252));
    }
    internal static unsafe CBathymetryProvider* CXbtDataRecorderApp_GetBathymetryProvider(CXbtDataRecorderApp* b)
    {
        return (CBathymetryProvider*)(*(int*)((byte*)b + 260));
    }
    internal static unsafe CCruiseReportProvider* CXbtDataRecorderApp_GetCruiseReportProvider(CXbtDataRecorderApp* b)
    {
        return (CCruiseReportProvider*)(*(int*)((byte*)b + 264));
    }
    internal static unsafe CClimatologyProvider* CXbtDataRecorderApp_GetClimatologyProvider(CXbtDataRecorderApp* b)
    {
        return (CClimatologyProvider*)(*(int*)((byte*)b + 268));
    }
}
