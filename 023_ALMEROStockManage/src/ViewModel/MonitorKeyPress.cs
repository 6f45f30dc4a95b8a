// 补写：首次提交缺少类 MonitorKeyPress，按调用方（AddAdjust、AddAllot、AddAllReturnGoods、AddCheckManage、AddDrawingOutView、
// AddEnterWarehouse、AddSaleOut 与 018 AddOrEditStandardCostCardView 的数量框 PreviewKeyDown：按下小数点时
// MonitorKeyPress.Press(Key.Right); MonitorKeyPress.Release(Key.Right); 让光标右移一格）写出：向系统发出该键的按下与抬起。
// 原来是否另有成员无从得知。
using System;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 模拟按键
    /// </summary>
    public static class MonitorKeyPress
    {
        /// <summary>
        /// The flag that makes keybd_event report a key release; passing 0 reports a press.
        /// </summary>
        private const uint KEYEVENTF_KEYUP = 0x0002;

        /// <summary>
        /// keybd_event from user32 places a synthetic keystroke in the system input stream, so it
        /// reaches whichever control has keyboard focus.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        /// <summary>
        /// 按下键
        /// </summary>
        public static void Press(Key key)
        {
            // Maps the WPF Key to its Win32 virtual-key code, which fits in a byte, and passes
            // scan code 0. A Press without a matching Release leaves the key logically down.
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(key), 0, 0, UIntPtr.Zero);
        }

        /// <summary>
        /// 抬起键
        /// </summary>
        public static void Release(Key key)
        {
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(key), 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }
    }
}
