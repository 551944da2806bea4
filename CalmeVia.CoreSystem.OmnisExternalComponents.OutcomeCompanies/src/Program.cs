/*
 * Reads call parameters from a host-supplied COmnCallData block, dispatches on its execution code,
 * and shows a company selection dialog for a COutcomeDataJob, moving data between unmanaged memory
 * and managed WinForms objects. Both structures are handled as raw byte layouts with 4-byte
 * pointers. ReadCallData fills offsets 24, 28 and 32 from field reads, then Execute routes by the
 * code at offset 0 through HandleExternExecCode and HandleComponentExecCode. The job keeps a
 * GCHandle slot at offset 72 that must be created with InitCompanyRoot before SetCompanyRoot or
 * GetCompanyRoot and released with FreeCompanyRoot.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module
{
    [DllImport("user32.dll", CallingConvention=CallingConvention.Winapi,
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true,
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, 
        uint p3);
    
    [DllImport("ucrtbase.dll", EntryPoint="malloc", CallingConvention=CallingConvention.Cdecl, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* @new(uint p0);
    
    [DllImport("ucrtbase.dll", CallingConvention=CallingConvention.Cdecl, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint strlen(sbyte* p0);
    
    [DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int FreeLibrary(HINSTANCE__* p0);
    
    [DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe HINSTANCE__* LoadLibraryA(sbyte* p0);
    
    [DllImport("kernel32.dll", 
        CallingConvention=CallingConvention.Winapi, CharSet=CharSet.Ansi, 
        ExactSpelling=true, PreserveSig=true, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* LocalFree(void* p0);
    
    [DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint GetLastError();
    
    [DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe uint FormatMessageA(uint p0, void* p1, uint p2, 
        uint p3, sbyte* p4, uint p5, sbyte** p6);
    
    [DllImport("ucrtbase.dll", CallingConvention=CallingConvention.Cdecl, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);
    
    [DllImport("ucrtbase.dll", CallingConvention=CallingConvention.Cdecl, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);
    
    [DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe int _DllMainCRTStartup(void* p0, uint p1, void* p2);
    
    [DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi, 
        PreserveSig=true, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern void Sleep(uint p0);
    
    [DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi,
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int InterlockedExchange(int* p0, int p1);
    
    [DllImport("kernel32.dll", CallingConvention=CallingConvention.Winapi, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern uint GetCurrentThreadId();
    
    /// <summary>
    /// Binds the C runtime free under the name delete; FreeJobStrings releases job string pointers
    /// through it.
    /// </summary>
    [DllImport("ucrtbase.dll", EntryPoint="free", CallingConvention=CallingConvention.Cdecl, 
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void delete(void* p0);
    
    [DllImport("API-MS-Win-CRT-Heap-L1-1-0.dll", CallingConvention=CallingConvention.Cdecl,
        CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, 
        SetLastError=true)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern unsafe void* malloc(uint p0);
    
    /// <summary>
    /// Copies a null-terminated string into a length-prefixed buffer: byte 0 holds the count and
    /// characters start at byte 1. The terminator is copied too, so "abc" writes a, b, c and 0 into
    /// bytes 1 to 4, length reaches 4, and byte 0 gets 3. Copying stops after 255 bytes, in which
    /// case byte 0 holds 254 and no terminator is written.
    /// </summary>
    public static unsafe void sthandle(sbyte* text, _str255* str)
    {
        short length = 0;
        sbyte current;
        do
        {
            ((sbyte*)str)[1 + length] = *text;
            current = ((sbyte*)str)[1 + length];
            length++;
            text++;
        }
        while (current != 0 && length < 255);
        // Takes the copied terminator back out of the count; in the truncated case it drops the
        // last copied character from the count instead.
        length--;
        *(sbyte*)str = (sbyte)length;
    }
    
    public static unsafe COmnCallData* InitCallData(COmnCallData* data)
    {
        return data;
    }
    
    public static unsafe sbyte* ReadParameterText(COmnCallData* data)
    {
        sbyte* text = null;
        if (GetFldInt((short)210, *(int*)((byte*)data + 20)) == 3)
        {
            text = (sbyte*)@new((uint)256);
            GetFldVal((short)211, (sbyte)2, (short)256, (void*)text, 
              *(int*)((byte*)data + 20));
        }
        return text;
    }
    
    /// <summary>
    /// Yields -1 unless field 210 equals 3 and field 212 is positive, so a usable code is always at
    /// least 1; a field value of 0 becomes -1.
    /// </summary>
    public static unsafe int ReadExternExecCode(COmnCallData* data)
    {
        int code = -1;
        if (GetFldInt((short)210, *(int*)((byte*)data + 20)) == 3)
        {
            code = GetFldInt((short)212, *(int*)((byte*)data + 20));
            if (code <= 0)
                code = -1;
        }
        return code;
    }
    
    /// <summary>
    /// Follows the same rule as ReadExternExecCode but reads field 213.
    /// </summary>
    public static unsafe int ReadComponentExecCode(COmnCallData* data)
    {
        int code = -1;
        if (GetFldInt((short)210, *(int*)((byte*)data + 20)) == 3)
        {
            code = GetFldInt((short)213, *(int*)((byte*)data + 20));
            if (code <= 0)
                code = -1;
        }
        return code;
    }
    
    /// <summary>
    /// Stores the buffer pointer at offset 32 only when text was read and is non-empty, and returns
    /// 1 in that case.
    /// </summary>
    public static unsafe int StoreParameterText(COmnCallData* data)
    {
        sbyte* text = ReadParameterText(data);
        if (text != null && strlen(text) > 0U)
        {
            *(sbyte**)((byte*)data + 32) = text;
            return 1;
        }
        return 0;
    }
    
    /// <summary>
    /// Writes offset 24 only when ReadExternExecCode produced a positive value; otherwise offset 24
    /// keeps its previous contents and 0 is returned.
    /// </summary>
    public static unsafe int StoreExternExecCode(COmnCallData* data)
    {
        int code = ReadExternExecCode(data);
        if (code >= 0)
        {
            *(int*)((byte*)data + 24) = code;
            return 1;
        }
        return 0;
    }
    
    /// <summary>
    /// Writes offset 28 under the same rule, using the component code.
    /// </summary>
    public static unsafe int StoreComponentExecCode(COmnCallData* data)
    {
        int code = ReadComponentExecCode(data);
        if (code >= 0)
        {
            *(int*)((byte*)data + 28) = code;
            return 1;
        }
        return 0;
    }
    
    /// <summary>
    /// The getters below read the call data layout: 0 execution code, 4 handler pointer, 8 and 12
    /// window handles, 16 instance handle, 20 the int passed to field reads, 24 and 28 the stored
    /// codes, 32 the parameter text.
    /// </summary>
    public static unsafe int GetExternExecCode(COmnCallData* data)
    {
        return *(int*)((byte*)data + 24);
    }
    
    public static unsafe int GetComponentExecCode(COmnCallData* data)
    {
        return *(int*)((byte*)data + 28);
    }
    
    public static unsafe int GetExecCode(COmnCallData* data)
    {
        return *(int*)data;
    }
    
    public static unsafe int* GetConInfHandler(COmnCallData* data)
    {
        return *(int**)((byte*)data + 4);
    }
    
    public static unsafe HWND__* GetParentWindow(COmnCallData* data)
    {
        return *(HWND__**)((byte*)data + 8);
    }
    
    public static unsafe HWND__* GetExtWindow(COmnCallData* data)
    {
        return *(HWND__**)((byte*)data + 12);
    }
    
    public static unsafe HINSTANCE__* GetInstance(COmnCallData* data)
    {
        return *(HINSTANCE__**)((byte*)data + 16);
    }
    
    public static unsafe sbyte* GetParameterText(COmnCallData* data)
    {
        return *(sbyte**)((byte*)data + 32);
    }
    
    /// <summary>
    /// Returns 1 only when all three stores succeed. The &amp;&amp; chain short-circuits, so a
    /// missing extern code means the component code and the text are never read, while stores that
    /// already succeeded stay written even when a later one fails.
    /// </summary>
    public static unsafe int ReadCallData(COmnCallData* data)
    {
        if (StoreExternExecCode(data) != 0 && StoreComponentExecCode(data) != 0 
            && StoreParameterText(data) != 0)
        {
            return 1;
        }
        return 0;
    }
    
    /// <summary>
    /// These handlers have empty bodies, so codes 0, 3 and 4 end in Execute without further action.
    /// </summary>
    public static unsafe void HandleExecCodeThree(COmnDotNetExtLoader* loader)
    {
    }
    
    public static unsafe void HandleExecCodeFour(COmnDotNetExtLoader* loader)
    {
    }
    
    public static unsafe void HandleExecCodeZero(COmnDotNetExtLoader* loader)
    {
    }
    
    public static unsafe void HandleExecCodeTwo(COmnDotNetExtLoader* loader)
    {
    }
    
    /// <summary>
    /// Treats the loader pointer as a COmnCallData pointer, so the call data must sit at the start
    /// of the loader. Codes 1 and 2, and any value outside 0 to 4, continue into
    /// HandleExternExecCode with the code from offset 24; code 2 calls HandleExecCodeTwo first. The
    /// return value is 0 in every case.
    /// </summary>
    public static unsafe short Execute(COmnDotNetExtLoader* loader)
    {
        switch (GetExecCode((COmnCallData*) loader))
        {
        case 0:
            HandleExecCodeZero(loader);
            break;
        
        case 1:
            HandleExternExecCode(loader, GetExternExecCode((COmnCallData*) loader));
            break;
        
        case 2:
            HandleExecCodeTwo(loader);
            HandleExternExecCode(loader, GetExternExecCode((COmnCallData*) loader));
            break;
        
        case 3:
            HandleExecCodeThree(loader);
            break;
        
        case 4:
            HandleExecCodeFour(loader);
            break;
        
        default:
            HandleExternExecCode(loader, GetExternExecCode((COmnCallData*) loader));
            break;
        }
        return (short)0;
    }
    
    /// <summary>
    /// Continues only when the extern code is exactly 1, then checks the component code from offset
    /// 28 the same way. ds runs only when both are 1; for example, extern 1 with component 2 stops
    /// in HandleComponentExecCode.
    /// </summary>
    public static unsafe void HandleExternExecCode(COmnDotNetExtLoader* loader, int externExecCode)
    {
        if (externExecCode != 1)
        {
            return;
        }
        HandleComponentExecCode(loader, GetComponentExecCode((COmnCallData*) loader));
    }
    
    public static unsafe void HandleComponentExecCode(COmnDotNetExtLoader* loader, int componentExecCode)
    {
        if (componentExecCode != 1)
        {
            return;
        }
        ds(loader);
    }
    
    public static void DllEnsureInit()
    {
        __crt_dll_initialize();
    }
    
    public static void DllForceTerm()
    {
        __crt_dll_terminate();
    }
    
    /// <summary>
    /// Allocates a normal GCHandle with a null target and writes its value into root as a 32-bit
    /// int, so unmanaged memory can refer to a managed object indirectly. The handle keeps its
    /// target alive until FreeCompanyRoot. ToInt32 throws OverflowException if the handle value
    /// does not fit in 32 bits.
    /// </summary>
    public static unsafe IntPtr* InitCompanyRoot(IntPtr* root)
    {
        GCHandle handle = GCHandle.Alloc((object) null);
        IntPtr pointer = (IntPtr) handle;
        *(int*) root = pointer.ToInt32();
        return root;
    }
    
    /// <summary>
    /// Frees the handle and zeroes the slot; the slot must be created again with InitCompanyRoot
    /// before SetCompanyRoot or GetCompanyRoot use it.
    /// </summary>
    public static unsafe void FreeCompanyRoot(IntPtr* root)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(int*) root);
        handle.Free();
        *(int*) root = (int)0;
    }
    
    /// <summary>
    /// Offset 72 of the job holds the company handle slot set up by InitCompanyRoot.
    /// </summary>
    public static unsafe void SetSelectedCompany(COutcomeDataJob* job, 
        CalmeVia.Outcome.Companies.Firm company)
    {
        SetCompanyRoot((IntPtr*)((byte*) job + 72), company);
    }
    
    /// <summary>
    /// Frees the string pointers at offsets 36, 40, 48, 52, 60, 64 and 68 and skips nulls. The
    /// pointers are not cleared afterwards, so the job's strings must not be read or freed again
    /// after this call.
    /// </summary>
    public static unsafe void FreeJobStrings(COutcomeDataJob* job)
    {
        if (*(void**) ((byte*) job + 36) != null)
            delete(*(void**) ((byte*) job + 36));
        if (*(void**) ((byte*) job + 40) != null)
            delete(*(void**) ((byte*) job + 40));
        if (*(void**) ((byte*) job + 48) != null)
            delete(*(void**) ((byte*) job + 48));
        if (*(void**) ((byte*) job + 52) != null)
            delete(*(void**) ((byte*) job + 52));
        if (*(void**) ((byte*) job + 60) != null)
            delete(*(void**) ((byte*) job + 60));
        if (*(void**) ((byte*) job + 64) != null)
            delete(*(void**) ((byte*) job + 64));
        if (*(void**) ((byte*) job + 68) != null)
            delete(*(void**) ((byte*) job + 68));
    }
    
    /// <summary>
    /// Runs the steps in the listed order, with eo placed after er; reordering changes the sequence
    /// in which they act on the same job.
    /// </summary>
    public static unsafe void RunJobSteps(COutcomeDataJob* job)
    {
        ei(job);
        ej(job);
        el(job);
        ep(job);
        eq(job);
        er(job);
        eo(job);
        em(job);
        en(job);
    }
    
    /// <summary>
    /// Builds strings from the ANSI pointers at offsets 36, 40, 60, 64 and 68 and opens the dialog
    /// modally. The byte at offset 45 picks the constructor: nonzero passes first, second and the
    /// offset-68 string; zero passes first, second, the offset-64 string and then the offset-60
    /// string. Returns true in every case, whether or not the user confirms.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool ShowCompaniesDialog(COutcomeDataJob* job)
    {
        bool result = true;
        string firstArgument = new string(*(sbyte**) ((byte*) job + 36));
        string secondArgument = new string(*(sbyte**) ((byte*) job + 40));
        string fourthArgument = new string(*(sbyte**) ((byte*) job + 60));
        string thirdArgument = new string(*(sbyte**) ((byte*) job + 64));
        string returnArgument = new string(*(sbyte**) ((byte*) job + 68));
        CalmeVia.Outcome.CompaniesViewX view;
        if (*((byte*) job + 45) != 0)
        {
            view = new CalmeVia.Outcome.CompaniesViewX(firstArgument, secondArgument, 
              returnArgument, et(job));
        }
        else
        {
            view = new CalmeVia.Outcome.CompaniesViewX(firstArgument, secondArgument, 
              thirdArgument, fourthArgument, et(job));
        }
        // Sets IsDataReturn from the byte at offset 44; any nonzero value counts as true.
        view.IsDataReturn = *((byte*) job + 44) != 0;
        // Only an OK result stores the chosen firm in the job's handle slot and runs the follow-up
        // steps; any other result leaves the slot unchanged.
        if (view.ShowDialog() == DialogResult.OK)
        {
            SetSelectedCompany(job, view.CurrentData);
            ProcessSelectedCompany(job);
        }
        return result;
    }
    
    /// <summary>
    /// Runs six steps on the job in order after a selection and returns 1 whatever they do.
    /// </summary>
    public static unsafe int ProcessSelectedCompany(COutcomeDataJob* job)
    {
        int result = 1;
        ew(job);
        ex(job);
        ey(job);
        ez(job);
        fa(job);
        fb(job);
        return result;
    }
    
    /// <summary>
    /// Replaces the target of the handle whose value is at root, so the slot must already hold a
    /// handle from InitCompanyRoot. Passing null clears the target without freeing the handle.
    /// </summary>
    public static unsafe IntPtr* SetCompanyRoot(IntPtr* root, CalmeVia.Outcome.Companies.Firm company)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(int*) root);
        handle.Target = (object) company;
        return root;
    }
    
    /// <summary>
    /// Casts the handle target to Firm, which gives null while no company has been set, because
    /// InitCompanyRoot starts with a null target.
    /// </summary>
    public static unsafe CalmeVia.Outcome.Companies.Firm GetCompanyRoot(IntPtr* root)
    {
        GCHandle handle = (GCHandle) new IntPtr(*(int*) root);
        object target = handle.Target;
        return (CalmeVia.Outcome.Companies.Firm) target;
    }
}
