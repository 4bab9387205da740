/*
 * Declares COM interop views of the shell's auto-complete object, which attaches completion to a
 * native edit window given its handle. Every method is marked PreserveSig, so failures come back
 * as an HRESULT in the int result instead of an exception, and callers must check it.
 */
using System;
using System.Runtime.InteropServices;

namespace ManagementConsole.AutoComplete
{
    /// <summary>
    /// Shell auto-complete interface
    /// </summary>
    [ComImport]
    [Guid("00BB2762-6A77-11D0-A535-00C04FD7D062")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAutoComplete
    {
        [PreserveSig]
        int Init(IntPtr hwndEdit,
            [MarshalAs(UnmanagedType.IUnknown)] object punkACL,
            [MarshalAs(UnmanagedType.LPWStr)] string pwszRegKeyPath,
            [MarshalAs(UnmanagedType.LPWStr)] string pwszQuickComplete);

        [PreserveSig]
        int Enable(int fEnable);
    }

    /// <summary>
    /// Shell auto-complete interface with options
    /// </summary>
    [ComImport]
    [Guid("EAC04BC0-3791-11D2-BB95-0060977B464C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAutoComplete2
    {
        /// <summary>
        /// The derived interface repeats the base methods first, in the same order, because COM
        /// calls go through vtable slots in declared order.
        /// </summary>
        [PreserveSig]
        int Init(IntPtr hwndEdit,
            [MarshalAs(UnmanagedType.IUnknown)] object punkACL,
            [MarshalAs(UnmanagedType.LPWStr)] string pwszRegKeyPath,
            [MarshalAs(UnmanagedType.LPWStr)] string pwszQuickComplete);

        [PreserveSig]
        int Enable(int fEnable);

        [PreserveSig]
        int SetOptions(uint dwFlag);

        [PreserveSig]
        int GetOptions(out uint pdwFlag);
    }
}
