/*
 * Wraps a raw pointer to a native outgoing interface in a managed object that implements the
 * wrapper interface. The static factory builds instances, and a helper copies managed strings into
 * native ANSI buffers.
 */
using System;
using System.Runtime.InteropServices;
using CalmeVia.CoreSystem.OmnisExternalComponents;

public unsafe class COmnisOutgoingWrapper : IOmnisOutgoingWrapper
{
    private IOmnisOutgoing* m_iOmnisOutgoing;

    /// <summary>
    /// Returns a pointer to a newly allocated unmanaged block that holds a null-terminated ANSI
    /// copy of the string, or null if the conversion throws.
    /// </summary>
    private sbyte* ConvertStringToLPTSTR(string stringStrng)
    {
        sbyte* LPTStringStrng = null;
        try
        {
            LPTStringStrng = (sbyte*)(Marshal.StringToHGlobalAnsi(stringStrng).ToPointer());
        }
        catch (Exception)
        {
            Marshal.FreeCoTaskMem((IntPtr)LPTStringStrng);
            LPTStringStrng = null;
        }
        return LPTStringStrng;
    }

    public COmnisOutgoingWrapper(IOmnisOutgoing* i_omnisOutgoing)
    {
        // A null argument leaves m_iOmnisOutgoing at its default of null.
        if (i_omnisOutgoing != null)
        {
            m_iOmnisOutgoing = i_omnisOutgoing;
        }
    }

    public static IOmnisOutgoingWrapper CreateOmnisOutgoingWrapper(IOmnisOutgoing* i_omnisOutgoing)
    {
        COmnisOutgoingWrapper copy = new COmnisOutgoingWrapper(i_omnisOutgoing);
        return copy;
    }

    public void __dtor()
    {
        GC.SuppressFinalize(this);
    }
}
