// Stand-in for the Hanvon pen-signature pad's ActiveX wrapper (AxInterop.HWPenSignLib), written from
// this project's caller PrintPreviewWindowNewForSign: the control sits in a WindowsFormsHost and is
// called through HWInitC, HWSetPenMode, HWRegisterAppButtonC, HWClearPenSign, HWIsNeedSave,
// HWGetBase64ForActualSizeImg and HWCloseC. The pad is a device that is not part of this build: this
// control keeps the calls and answers as the pad's control does when no pad is attached, so HWInitC
// returns HW_eDeviceNotFound (-1) and the caller shows its "未找到对应的汉王手写设备" message.
using System;
using System.Windows.Forms;

namespace AxHWPenSignLib
{
    public class AxHWPenSign : Control
    {
        private const int HW_eDeviceNotFound = -1;

        /// <summary>Opens the pad. Returns 0 when opened, else an HW_e error code; no pad here.</summary>
        public int HWInitC()
        {
            return HW_eDeviceNotFound;
        }

        /// <summary>Sets how strokes are drawn (2 = pressure, smoothed).</summary>
        public int HWSetPenMode(int mode)
        {
            return HW_eDeviceNotFound;
        }

        /// <summary>
        /// Registers the application's buttons with the pad; the pad then posts buttonMessage with the
        /// button's index as wParam when one of its keys is pressed.
        /// </summary>
        public int HWRegisterAppButtonC(int count, IntPtr buttonHandles, IntPtr windowHandle, out int buttonMessage)
        {
            buttonMessage = 0;
            return HW_eDeviceNotFound;
        }

        public int HWClearPenSign()
        {
            return HW_eDeviceNotFound;
        }

        /// <summary>1 when there are strokes to save, else 0.</summary>
        public int HWIsNeedSave()
        {
            return 0;
        }

        /// <summary>The signature as a base64 image; empty when there is none.</summary>
        public string HWGetBase64ForActualSizeImg(int format)
        {
            return string.Empty;
        }

        public int HWCloseC()
        {
            return HW_eDeviceNotFound;
        }
    }
}
