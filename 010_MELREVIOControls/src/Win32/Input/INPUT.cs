// 补写：首次提交缺少 SendInput 所用的 Win32 INPUT 结构（MELREVIO.Controls.Win32.Input.INPUT），按调用方（InputMethods）写出。
// 布局按 Windows SDK winuser.h，字段名取自 InputMethods 的调用。
using System;
using System.Runtime.InteropServices;

namespace MELREVIO.Controls.Win32.Input
{
    /// <summary>
    /// Uses the uint base to match the C DWORD field. The value tells SendInput which member of the
    /// union to read.
    /// </summary>
    public enum INPUT_TYPE : uint
    {
        INPUT_MOUSE = 0,
        INPUT_KEYBOARD = 1,
        INPUT_HARDWARE = 2
    }

    /// <summary>
    /// Sequential layout lets the marshaler insert the same alignment padding before the union that
    /// C does. This matters on 64-bit, where the union holds an IntPtr.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct INPUT
    {
        public INPUT_TYPE type;
        public MOUSEKEYBDHARDWAREINPUT mkhi;
    }

    /// <summary>
    /// 三种输入共用同一块内存（C 的 union）
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MOUSEKEYBDHARDWAREINPUT
    {
        /// <summary>
        /// All three members start at offset 0, so the union is as large as its biggest member. The
        /// whole struct then has the size SendInput expects in its size argument.
        /// </summary>
        [FieldOffset(0)]
        public MOUSEINPUT mi;

        [FieldOffset(0)]
        public KEYBDINPUT ki;

        [FieldOffset(0)]
        public HARDWAREINPUT hi;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MOUSEINPUT
    {
        public int dx;
        public int dy;
        public uint mouseData;
        public uint dwFlags;
        public uint time;
        /// <summary>
        /// IntPtr keeps this field pointer-sized on both 32-bit and 64-bit processes.
        /// </summary>
        public IntPtr dwExtraInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct KEYBDINPUT
    {
        /// <summary>
        /// wVk is a virtual-key code and wScan a hardware scan code; dwFlags decides which one is
        /// used.
        /// </summary>
        public ushort wVk;
        public ushort wScan;
        public uint dwFlags;
        public uint time;
        public IntPtr dwExtraInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct HARDWAREINPUT
    {
        /// <summary>
        /// The message and its two 16-bit parameter halves describe input from a device other than
        /// a keyboard or mouse.
        /// </summary>
        public uint uMsg;
        public ushort wParamL;
        public ushort wParamH;
    }
}
