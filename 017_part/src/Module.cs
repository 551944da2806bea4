/*
 * Declares native imports from the C runtime and user32, plus managed entry points that take raw
 * job pointers. The job entry points read a GCHandle value stored as an int at byte offset 32 of
 * the job and call the CrystalReps.CRManager object it refers to. ExportDocument sets IsExport on
 * that manager, then calls cm, cu and cv in turn. ReleaseHandle frees a handle kept in the first
 * int of b or c and zeroes that slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
    [DllImport("MSVCRT.DLL")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe uint strlen(SByte* p0);

    [DllImport("MSVCRT.DLL")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [DllImport("MSVCRT.DLL")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void delete(void* p0);

    [DllImport("MSVCRT.DLL")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe void* @new(uint p0);

    [DllImport("USER32.DLL")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int MessageBoxA(HWND__* p0, SByte* p1, SByte* p2, uint p3);

    [DllImport("msvcrt.dll")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int strcmp(SByte* p0, SByte* p1);

    [DllImport("msvcrt.dll")]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int cy(void* p0, uint p1, void* p2);

    /// <summary>
    /// Copies a null-terminated byte string into a length-prefixed buffer, writing bytes from
    /// offset 1 and copying at most 255. Byte 0 gets the count minus one through an unchecked wrap:
    /// for "abc", four bytes including the terminator are copied, so i ends at 4 and (4+255) wraps
    /// to 3.
    /// </summary>
    public static unsafe void sthandle(SByte* m, _str255* str)
    {
        Int16 i = (Int16)0;
        SByte ch;
        SByte al;
        do
        {
            al = *m;
            *((SByte*)str + i + 1) = al;
            ch = al;
            i += (Int16)1;
            ++m;
        } while (ch != 0 && i < 255);
        *(SByte*)str = unchecked((SByte)(i + 255));
    }

    /// <summary>
    /// Returns 1 for every call reason and does no other work.
    /// </summary>
    public static unsafe int DllMain(void* hModule, uint ul_reason_for_call, void* lpReserved)
    {
        return 1;
    }

    public static unsafe Int16 HandleJobMessage(COmnCRJob* m)
    {
        // Only value 1 at byte offset 4 triggers ci; every other value is ignored, and 0 is
        // returned in all cases.
        switch (*(int*)((SByte*)m + 4))
        {
            case 1:
                ci(m);
                break;
        }

        return (Int16)0;
    }

    public static unsafe void ProceedDocument(COmnCRJob* m)
    {
        // Converting the int back to a GCHandle relies on the handle still being allocated, so
        // this must not run after ReleaseHandle has freed it.
        IntPtr handlePtr = new IntPtr(*(int*)((SByte*)m + 32));
        GCHandle handle = (GCHandle)handlePtr;
        ((CrystalReps.CRManager)handle.Target).ProceedDocument();
    }

    public static unsafe int ExportDocument(COmnCRJob* m)
    {
        IntPtr handlePtr = new IntPtr(*(int*)((SByte*)m + 32));
        GCHandle handle = (GCHandle)handlePtr;
        ((CrystalReps.CRManager)handle.Target).IsExport = true;
        // These three calls run after IsExport is set, and 1 is returned whatever they do.
        cm(m);
        cu(m);
        cv(m);
        return 1;
    }

    public static unsafe void ReleaseHandle(b* m)
    {
        IntPtr handlePtr = new IntPtr(*(int*)m);
        GCHandle handle = (GCHandle)handlePtr;
        // After Free, the slot is set to 0, so it no longer holds the freed handle value.
        handle.Free();
        *(int*)m = 0;
    }

    public static unsafe void ReleaseHandle(c* m)
    {
        IntPtr handlePtr = new IntPtr(*(int*)m);
        GCHandle handle = (GCHandle)handlePtr;
        // Same as the b overload: free the handle in the first int of c, then zero that int.
        handle.Free();
        *(int*)m = 0;
    }
}
