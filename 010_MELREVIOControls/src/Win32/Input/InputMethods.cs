/*
 * Sends synthetic keyboard events through SendInput, one key-down or key-up per call. Callers pair
 * KeyPress with KeyRelease so the key does not stay logically held.
 */
using System;
using System.Runtime.InteropServices;

namespace MELREVIO.Controls.Win32.Input
{
    public static class InputMethods
    {
        public static void KeyPress(VK key)
        {
            INPUT inputs;
            inputs = new INPUT();
            inputs.type = INPUT_TYPE.INPUT_KEYBOARD;
            // A zero scan code and a zero time let the key be identified by wVk alone and stamped
            // with a time by the system.
            inputs.mkhi.ki.wScan = 0;
            inputs.mkhi.ki.time = 0;
            inputs.mkhi.ki.dwFlags = 0;
            inputs.mkhi.ki.dwExtraInfo = IntPtr.Zero;
            inputs.mkhi.ki.wVk = (ushort)key;
            PInvokeHelper.SendInput(1, ref inputs, Marshal.SizeOf(inputs));
        }

        public static void KeyRelease(VK key)
        {
            INPUT inputs;
            inputs = new INPUT();
            inputs.type = INPUT_TYPE.INPUT_KEYBOARD;
            inputs.mkhi.ki.wScan = 0;
            inputs.mkhi.ki.time = 0;
            inputs.mkhi.ki.dwFlags = 0;
            inputs.mkhi.ki.dwExtraInfo = IntPtr.Zero;
            // Overwrites the zero set above; this flag is the only field that differs from
            // KeyPress.
            inputs.mkhi.ki.dwFlags = 0x2;
            inputs.mkhi.ki.wVk = (ushort)key;
            PInvokeHelper.SendInput(1, ref inputs, Marshal.SizeOf(inputs));
        }
    }
}
