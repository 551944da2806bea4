// Stand-in for the bank's native CIS module (CIS_Module.dll, C++): the module object and the
// functions SolreVel.CisWrapper calls on it. Each session function returns 0 or the module's
// error code (-1002 no request, -1005 already called, -1006 not yet called, -1008 no attachment
// at that index, -1011 unknown request, -1018 smart card removed, -2999 module not loaded); the
// message of the last error is kept per session. The bank side is in Bank.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>The native module object; here it holds the number of its managed module.</summary>
public struct CIS_ModuleWrapper
{
    public int Handle;
}

public static unsafe class NativeModule
{
    private static readonly Dictionary<int, CisModule.Bank> modules = new Dictionary<int, CisModule.Bank>();
    private static int lastHandle;

    public static void* @new(uint size) => (void*)Marshal.AllocHGlobal((int)size);

    public static void delete(void* pointer) => Marshal.FreeHGlobal((IntPtr)pointer);

    /// <summary>Loads the module on its bank folder: CIS_MODULE_BANK, else "Bank" beside this library; null when there is none.</summary>
    public static CIS_ModuleWrapper* ConstructModuleWrapper(CIS_ModuleWrapper* module)
    {
        string folder = Environment.GetEnvironmentVariable("CIS_MODULE_BANK");
        if (string.IsNullOrEmpty(folder))
            folder = Path.Combine(Path.GetDirectoryName(typeof(NativeModule).Assembly.Location), "Bank");
        if (!File.Exists(Path.Combine(folder, "bank.xml")))
            return null;
        lock (modules)
        {
            module->Handle = ++lastHandle;
            modules[module->Handle] = new CisModule.Bank(folder);
        }
        return module;
    }

    public static void DestructModuleWrapper(CIS_ModuleWrapper* module)
    {
        lock (modules)
            modules.Remove(module->Handle);
    }

    private static int Run(CIS_ModuleWrapper* module, Func<CisModule.Bank, int> call)
    {
        CisModule.Bank bank;
        lock (modules)
            if (module == null || !modules.TryGetValue(module->Handle, out bank))
                return -2999;
        return call(bank);
    }

    public static int BeginSession(CIS_ModuleWrapper* module, out IntPtr session)
    {
        IntPtr opened = IntPtr.Zero;
        int code = Run(module, bank => bank.BeginSession(out opened));
        session = opened;
        return code;
    }

    public static int EndSession(CIS_ModuleWrapper* module, IntPtr session) => Run(module, bank => bank.EndSession(session));

    public static int SetWorkingDirectory(CIS_ModuleWrapper* module, IntPtr session, string folder) => Run(module, bank => bank.Session(session, s => s.SetWorkingDirectory(folder)));

    public static int SetRequestDocument(CIS_ModuleWrapper* module, IntPtr session, string file) => Run(module, bank => bank.Session(session, s => s.SetRequest(file)));

    public static int AddAttachment(CIS_ModuleWrapper* module, IntPtr session, string file) => Run(module, bank => bank.Session(session, s => s.AddAttachment(file)));

    public static int Call(CIS_ModuleWrapper* module, IntPtr session) => Run(module, bank => bank.Session(session, s => bank.Call(s)));

    public static int GetResponseDocument(CIS_ModuleWrapper* module, IntPtr session, out string file)
    {
        string response = null;
        int code = Run(module, bank => bank.Session(session, s => s.Response(out response)));
        file = response;
        return code;
    }

    public static int GetNumberOfAttachments(CIS_ModuleWrapper* module, IntPtr session, out int count)
    {
        int number = 0;
        int code = Run(module, bank => bank.Session(session, s => s.AttachmentCount(out number)));
        count = number;
        return code;
    }

    public static int GetAttachment(CIS_ModuleWrapper* module, IntPtr session, int index, out string file)
    {
        string attachment = null;
        int code = Run(module, bank => bank.Session(session, s => s.Attachment(index, out attachment)));
        file = attachment;
        return code;
    }

    public static int GetConnectedPkiUser(CIS_ModuleWrapper* module, IntPtr session, out string user)
    {
        string pkiUser = null;
        int code = Run(module, bank => bank.Session(session, s => bank.PkiUser(out pkiUser)));
        user = pkiUser;
        return code;
    }

    /// <summary>The last error of the session (or of the module when no session): its code and message.</summary>
    public static int GetLastError(CIS_ModuleWrapper* module, IntPtr session, out string message)
    {
        string text = "CIS module could not be loaded";
        int code = Run(module, bank => bank.LastError(session, out text));
        message = text;
        return code;
    }
}
