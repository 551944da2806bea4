/*
 * Allocates 84 bytes through NativeModule, builds the module wrapper in that memory and keeps the
 * pointer, while Dispose picks DestroyModule for explicit disposal or FinalizeModule otherwise.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace SolreVel
{
    [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
    unsafe public partial class CisWrapper: IDisposable
    {
        private CIS_ModuleWrapper* m_pCISModule;

        unsafe public CisWrapper()
        {
            CIS_ModuleWrapper* ptr = (CIS_ModuleWrapper*)NativeModule.@new(84u);
            // Stays false if ConstructModuleWrapper throws, so finally frees the raw allocation
            // and the exception still propagates.
            bool constructed = false;
            CIS_ModuleWrapper* module;
            try
            {
                // A null allocation gives a null module instead of an exception.
                module = ptr != null ? NativeModule.ConstructModuleWrapper(ptr) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeModule.delete(ptr);
            }
            m_pCISModule = module;
        }

        // Free any unmanaged objects here.
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyModule();
            }
            else
            {
                FinalizeModule();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The module is already destroyed, so finalization is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
