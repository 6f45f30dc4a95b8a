/*
 * Declares the native entry points used by the keyboard-input and Text Services Framework helpers,
 * plus the keyboard category GUID passed to profile lookups.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using MELREVIO.Controls.Win32.Input;
using MELREVIO.Controls.Win32.TextServiceFramework;

namespace MELREVIO.Controls.Win32
{
    public static class PInvokeHelper
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern uint SendInput(uint nInputs, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] INPUT[] pInputs, int cbSize);

        /// <summary>
        /// Single-event overload; cbSize must be the size of one INPUT, which InputMethods supplies
        /// with Marshal.SizeOf.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern uint SendInput(uint nInputs, ref INPUT pInputs, int cbSize);

        /// <summary>
        /// Returns 0 on success; TSF's InvokeInternal releases the returned COM object after each
        /// use.
        /// </summary>
        [DllImport("msctf.dll")]
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int TF_CreateInputProcessorProfiles(out ITfInputProcessorProfiles profiles);

        public static readonly Guid GUID_TFCAT_TIP_KEYBOARD = new Guid("34745C63-B2F0-4784-8B67-5E12C8701A31");
    }
}
