/*
 * Binds native routines for memory, threading, dialogs and CRT setup, and gives managed accessors
 * over a raw CCLRExternalComponent block. Every accessor reads the block at fixed byte offsets: 4
 * holds the outgoing interface pointer, 8 the info string pointer and 12 the init string pointer.
 * Release clears those three slots and then passes the block to DeletingDestructor, which frees it
 * only when flag bit 0 is set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module
{
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void* @new(uint p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void delete(void* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static int _DllMainCRTStartup(void* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void Sleep(uint p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static int InterlockedExchange(int* p0, int p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static uint GetCurrentThreadId();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static int MessageBoxA(HWND__* p0, sbyte* p1,
        sbyte* p2, uint p3);

    /// <summary>
    /// Counterpart of EnvironementInit, and calls the CRT DLL termination routine.
    /// </summary>
    public static void EnvironementTerminate()
    {
        __crt_dll_terminate();
    }

    public static void EnvironementInit()
    {
        __crt_dll_initialize();
    }

    /// <summary>
    /// Does the same ANSI conversion as the wrapper's helper. The component argument is never read,
    /// and the method returns null when the conversion throws.
    /// </summary>
    public static sbyte* ConvertStringToLPTSTR(CCLRExternalComponent* component, String stringStrng)
    {
        sbyte* lPTStringStrng;
        IntPtr buffer;
        buffer = default(IntPtr);
        try
        {
            buffer = Marshal.StringToHGlobalAnsi(stringStrng);
            lPTStringStrng = (sbyte*)buffer.ToPointer();
        }
        catch (Exception)
        {
            Marshal.FreeCoTaskMem(buffer);
            lPTStringStrng = null;
        }
        return lPTStringStrng;
    }

    /// <summary>
    /// Zeros the outgoing pointer at offset 4 and the info and init string pointers at offsets 8
    /// and 12. Then it runs the deleting destructor with flag 1, so the block is also freed.
    /// </summary>
    public static void Release(CCLRExternalComponent* component)
    {
        ((int*)(((byte*)(component)) + 8))[0] = 0;
        ((int*)(((byte*)(component)) + 12))[0] = 0;
        ((int*)(((byte*)(component)) + 4))[0] = 0;
        CCLRExternalComponent* target = component;
        if (target != null)
        {
            DeletingDestructor(target, 1U);
        }
    }

    /// <summary>
    /// Always runs ad on the component first. After that, delete runs only when bit 0 of flags is
    /// set: flags 1 frees the block, while flags 0 leaves it allocated. The same pointer is
    /// returned in both cases.
    /// </summary>
    public static void* DeletingDestructor(CCLRExternalComponent* component, uint flags)
    {
        ad(component);
        if ((flags & 1U) != 0)
        {
            delete((void*)component);
        }
        CCLRExternalComponent* result = component;
        return result;
    }

    public static int GetVersion(CCLRExternalComponent* component)
    {
        // The version is the constant 1 for every component.
        int version = 1;
        return version;
    }

    public static sbyte* GetInfo(CCLRExternalComponent* component)
    {
        // Returns the raw char pointer stored at byte offset 8, which is the same slot that
        // GetInfoAsString decodes.
        sbyte* info = ((sbyte**)(((byte*)(component)) + 8))[0];
        return info;
    }

    public static sbyte* GetInitString(CCLRExternalComponent* component)
    {
        // Returns the raw pointer at offset 12, which is the same slot that GetInitStringAsString
        // decodes.
        sbyte* initString = ((sbyte**)(((byte*)(component)) + 12))[0];
        return initString;
    }

    public static IOmnisOutgoing* GetOmnisOutgoing(CCLRExternalComponent* component)
    {
        IOmnisOutgoing* outgoing = ((IOmnisOutgoing**)(((byte*)(component)) + 4))[0];
        return outgoing;
    }

    public static String GetInfoAsString(CCLRExternalComponent* component)
    {
        // The String(sbyte*) constructor copies the null-terminated ANSI bytes into a new managed
        // string.
        String info = new String(((sbyte**)(((byte*)(component)) + 8))[0]);
        return info;
    }

    public static String GetInitStringAsString(CCLRExternalComponent* component)
    {
        String initString = new String(((sbyte**)(((byte*)(component)) + 12))[0]);
        return initString;
    }
}
