/*
 * Shows the bill on a signature-pad screen and captures a handwritten signature through the
 * axHWPenSign1 control. On load, InitHW opens the device and, only if that succeeds,
 * RegisterButtons passes the handles of four on-screen buttons to the control, which returns a
 * window message id stored in m_btnMsg. WndProc, hooked in OnSourceInitialized, maps that
 * message's wParam to clear, save-and-close, or scrolling, the same actions the four click
 * handlers run. SaveSignImg leaves the result in signImgBase64 for the window that opened this
 * one. m_deviceOpened lets Window_Closed close the device only when CloseDevice has not already
 * done so.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO.Packaging;
using System.IO;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.Windows.Documents;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using Common.Event;
using System.Windows.Controls;
using log4net;

namespace PrintDocument
{
    /// <summary>
    /// PrintPreviewWindowNew.xaml 的交互逻辑
    /// </summary>
    public partial class PrintPreviewWindowNewForSign : Window
    {
        ILog log = LogManager.GetLogger(typeof(PrintPreviewWindowNewForSign));
        private object m_data;//数据
        private FlowDocument m_doc;
        /// <summary>
        /// Null until SaveSignImg gets an image from the control; the opening window reads it after
        /// ShowDialog returns.
        /// </summary>
        public string signImgBase64;

        #region 签名板使用的参数和方法

        /// <summary>
        /// Static arrays for the button and window handles. Only the pair matching the process
        /// pointer size is filled.
        /// </summary>
        static private long[] btnWndHandle64;
        static private int[] btnWndHandle32;
        static private int[] wndHandle32;
        static private long[] wndHandle64;
        /// <summary>
        /// Pin the handle arrays while their addresses are passed to HWRegisterAppButtonC. Both are
        /// freed at the end of RegisterButtons.
        /// </summary>
        static private GCHandle hObject;
        static private GCHandle hObjectwnd;

        /// <summary>
        /// Success code for the control's calls. Any other value returned by HWInitC is treated as
        /// a failure.
        /// </summary>
        int HW_eOk = 0;
        const int HW_eDeviceNotFound = -1;   //未找到对应的汉王手写设备
        const int HW_eFailedLoadModule = -2;   //手写模块加载失败
        const int HW_eFailedInitModule = -3;    //手写模块初始化失败
        const int HW_eWrongImageFormat = -4;     //不支持的图片格式
        const int HW_eNoSignData = -5;    	//没有签名数据
        const int HW_eInvalidInput = -6;    	//无效输入参数
        const int HW_eNotSurrpot = -8;     //接口在此版控件中不被支持
        const int HW_eOpened = -9;     //设备已经被打开

        private delegate void LoadXpsMethods();

        /// <summary>
        /// Message id filled in by HWRegisterAppButtonC. WndProc acts only on messages with this
        /// id.
        /// </summary>
        int m_btnMsg = 0;

        /// <summary>
        /// True from a successful HWInitC until the device is closed.
        /// </summary>
        private bool m_deviceOpened;

        /// <summary>
        /// True once InitHW has completed without closing the window.
        /// </summary>
        private bool m_hwReady;

        public PrintPreviewWindowNewForSign(string strTmplName, object data, IDocumentRenderer renderer = null)
        {
            InitializeComponent();
            m_data = data;
            m_doc = LoadDocumentAndRender<object>(strTmplName, data, renderer);
            // Rendering is queued at idle priority so the constructor returns before the document
            // is paginated.
            this.Dispatcher.BeginInvoke(new LoadXpsMethods(LoadXps), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        public void Init()
        {
            // InitHW closes the window on failure and leaves m_hwReady false, so button
            // registration is skipped.
            InitHW();
            if (!m_hwReady)
            {
                return;
            }
            RegisterButtons();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The window handle exists from this point, so the hook is attached before Loaded runs
            // the button registration.
            win_SourceInitialized(this, e);
        }

        private void win_SourceInitialized(object sender, EventArgs e)
        {
            HwndSource hWndSource = PresentationSource.FromVisual(this) as HwndSource;
            if (hWndSource != null)
            {
                hWndSource.AddHook(new HwndSourceHook(WndProc));
            }
        }

        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                // wParam carries the button's index in the registered array: 0 btn_reSign, 1
                // btn_confirm, 2 btn_pre, 3 btn_next. These match what the click handlers for
                // those buttons do.
                if (msg == m_btnMsg)
                {
                    int btnFlag = wParam.ToInt32();
                    if (btnFlag == 0)
                    {
                        ClearSign();
                    }
                    else if (btnFlag == 1)
                    {
                        SaveSignImg();
                        CloseDevice();
                    }
                    else if (btnFlag == 2)
                    {
                        ScrollToOffset(-1);
                    }
                    else if (btnFlag == 3)
                    {
                        ScrollToOffset(1);
                    }
                }
            }
            catch (Exception exx)
            {
                // Exceptions from the device calls are logged and swallowed, so none escapes the
                // message hook.
                log.Error(exx.Message, exx);
            }
            // handled is never set, so every message, this one included, still reaches the
            // window's normal processing.
            return IntPtr.Zero;
        }

        private string ErrorCodeToMSG(int code)
        {
            string errorMSG = "";
            // Maps the control's negative codes to user messages. A code with no constant here,
            // such as -7, falls to the default unknown-error text.
            switch (code)
            {
                case HW_eDeviceNotFound:
                    {
                        errorMSG = "未找到对应的汉王手写设备";
                    }
                    break;
                case HW_eFailedLoadModule:
                    {
                        errorMSG = "手写模块加载失败";
                    }
                    break;
                case HW_eFailedInitModule:
                    {
                        errorMSG = "手写模块初始化失败";
                    }
                    break;
                case HW_eWrongImageFormat:
                    {
                        errorMSG = "不支持的图片格式";
                    }
                    break;
                case HW_eNoSignData:
                    {
                        errorMSG = "没有签名数据";
                    }
                    break;
                case HW_eInvalidInput:
                    {
                        errorMSG = "无效输入参数";
                    }
                    break;
                case HW_eNotSurrpot:
                    {
                        errorMSG = "接口在此版控件中不被支持";
                    }
                    break;
                case HW_eOpened:
                    {
                        errorMSG = "设备已经被打开";
                    }
                    break;
                default:
                    {
                        errorMSG = "未知错误";
                    }
                    break;
            }
            return errorMSG;
        }

        private void ScrollToOffset(int flag)
        {
            List<ScrollViewer> scrollViewers = MELREVIO.Controls.WPFHelper.VisualHelper.GetChildObjects<ScrollViewer>(docViewerNewForESign);
            if (scrollViewers.Count > 0)
            {
                ScrollViewer sv = scrollViewers[0];
                // UpdateLayout brings the viewer's VerticalOffset up to date before it is used as
                // the base.
                this.UpdateLayout();
                // Moves 50 from the viewer's offset: from 120, next scrolls to 170 and previous to
                // 70. Flags other than 1 and -1 do nothing, and so does a viewer with no
                // ScrollViewer inside.
                if (flag == 1)//only ++
                {
                    sv.ScrollToVerticalOffset(docViewerNewForESign.VerticalOffset + 50);
                }
                else if (flag == -1)//only --
                {
                    sv.ScrollToVerticalOffset(docViewerNewForESign.VerticalOffset - 50);
                }
            }
        }

        private void InitHW()
        {
            //init  
            try
            {
                int returnInit = 0;
                // Opens the device. Any result but HW_eOk shows the mapped message, logs it and
                // closes the window with m_hwReady left false.
                returnInit = axHWPenSign1.HWInitC();
                if (returnInit != HW_eOk)
                {
                    string msg = ErrorCodeToMSG(returnInit);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = msg });
                    log.Info(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 签名板相关：" + msg);
                    this.Close();
                    return;
                }
                // Set before HWSetPenMode so that if that call throws, Window_Closed still closes
                // the opened device.
                m_deviceOpened = true;
                axHWPenSign1.HWSetPenMode(2);//设置为笔迹压感加速平滑
                m_hwReady = true;

            }
            catch (Exception ex)
            {
                log.Info(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "签名板初始化失败，请稍后再试" });
                this.Close();
            }
        }

        /// <summary>
        /// register Btns
        /// </summary>
        private void RegisterButtons()
        {
            try
            {
                IntPtr wndHandle = new WindowInteropHelper(this).Handle;
                IntPtr btnWndHandle = this.btn_reSign.Handle;
                IntPtr btn2WndHandle = this.btn_confirm.Handle;
                IntPtr btn3WndHandle = this.btn_pre.Handle;
                IntPtr btn4WndHandle = this.btn_next.Handle;

                // The control takes arrays of native-width handles, so 4-byte processes send int
                // values and 8-byte processes send long values.
                if (IntPtr.Size == 4)
                {
                    btnWndHandle32 = new int[4];
                    wndHandle32 = new int[1];
                    btnWndHandle32[0] = btnWndHandle.ToInt32();
                    btnWndHandle32[1] = btn2WndHandle.ToInt32();
                    btnWndHandle32[2] = btn3WndHandle.ToInt32();
                    btnWndHandle32[3] = btn4WndHandle.ToInt32();
                    wndHandle32[0] = wndHandle.ToInt32();
                    // Pinned so the garbage collector cannot move the arrays while their addresses
                    // are handed to the control.
                    hObject = GCHandle.Alloc(btnWndHandle32, GCHandleType.Pinned);
                    IntPtr intPtr = hObject.AddrOfPinnedObject();
                    hObjectwnd = GCHandle.Alloc(wndHandle32, GCHandleType.Pinned);
                    IntPtr intPtrWnd = hObjectwnd.AddrOfPinnedObject();
                    // 4 is the number of button handles in the array. The id of the message the
                    // control will post comes back in m_btnMsg.
                    axHWPenSign1.HWRegisterAppButtonC((int)4, intPtr, intPtrWnd, out m_btnMsg);
                }
                else if (IntPtr.Size == 8)
                {
                    btnWndHandle64 = new long[4];
                    wndHandle64 = new long[1];
                    btnWndHandle64[0] = btnWndHandle.ToInt64();
                    btnWndHandle64[1] = btn2WndHandle.ToInt64();
                    btnWndHandle64[2] = btn3WndHandle.ToInt64();
                    btnWndHandle64[3] = btn4WndHandle.ToInt64();
                    wndHandle64[0] = wndHandle.ToInt64();
                    hObject = GCHandle.Alloc(btnWndHandle64, GCHandleType.Pinned);
                    IntPtr intPtr = hObject.AddrOfPinnedObject();
                    hObjectwnd = GCHandle.Alloc(wndHandle64, GCHandleType.Pinned);
                    IntPtr intPtrWnd = hObjectwnd.AddrOfPinnedObject();
                    axHWPenSign1.HWRegisterAppButtonC((int)4, intPtr, intPtrWnd, out m_btnMsg);
                }

                // Both pins are released once registration returns. IsAllocated guards the case
                // where neither size branch ran.
                if (hObject.IsAllocated)
                {
                    hObject.Free();
                }

                if (hObjectwnd.IsAllocated)
                {
                    hObjectwnd.Free();
                }
            }
            catch (Exception ex)
            {
                log.Info(ex.Message, ex);
                // Any failure here closes the window. The device opened by InitHW is then closed
                // by Window_Closed because m_deviceOpened is still true.
                Close();
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "签名板初始化失败，请稍后再试" });
            }
        }

        private void CloseDevice()
        {
            try
            {
                // If HWCloseC throws, m_deviceOpened stays true and Window_Closed tries again. The
                // window closes either way.
                axHWPenSign1.HWCloseC();
                m_deviceOpened = false;
            }
            catch (Exception ex)
            {
                log.Info(ex.Message, ex);
            }
            this.Close();
        }

        private void ClearSign()
        {
            try
            {
                axHWPenSign1.HWClearPenSign();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }


        private void SaveSignImg()
        {
            try
            {
                // Reads the image only when HWIsNeedSave reports 1. Otherwise signImgBase64 keeps
                // its previous value, null on a first confirm, and the opening window leaves the
                // bill unchanged.
                if (axHWPenSign1.HWIsNeedSave() == 1)
                {
                    signImgBase64 = axHWPenSign1.HWGetBase64ForActualSizeImg(0);
                }
            }
            catch (Exception ex)
            {
                log.Info(ex.Message, ex);
            }
        }

        /// <summary>
        /// The four click handlers do the same work as WndProc's button flags 0 to 3.
        /// </summary>
        private void btn_reSign_Click(object sender, EventArgs e)
        {
            ClearSign();
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            SaveSignImg();
            CloseDevice();
        }

        private void btn_pre_Click(object sender, EventArgs e)
        {
            ScrollToOffset(-1);
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            ScrollToOffset(1);
        }

        #endregion

        #region 获取文档并编辑

        /// <summary>
        /// The template root must be a FlowDocument, and the renderer runs after DataContext is
        /// set.
        /// </summary>
        public static FlowDocument LoadDocumentAndRender<T>(string strTmplName, T data, IDocumentRenderer renderer = null)
        {
            FlowDocument doc = (FlowDocument)Application.LoadComponent(new Uri(strTmplName, UriKind.RelativeOrAbsolute));
            doc.DataContext = data;
            if (renderer != null)
            {
                renderer.Render(doc, data);
            }
            return doc;
        }

        public void LoadXps()
        {
            try
            {
                //将当前对象以XPS形式加载到预览控件
                MemoryStream xpsStream = new MemoryStream();
                Package package = Package.Open(xpsStream, FileMode.Create, FileAccess.ReadWrite);
                // This URI differs from the one the preview windows use, so removing it here does
                // not unregister the package of the window that opened this dialog and is waiting
                // on it.
                Uri docUri = new Uri("pack://InMemoryDocumentForSign.xps");
                PackageStore.RemovePackage(docUri);
                PackageStore.AddPackage(docUri, package);
                XpsDocument doc = new XpsDocument(package, CompressionOption.Fast, docUri.AbsoluteUri);

                XpsDocumentWriter dw = XpsDocument.CreateXpsDocumentWriter(doc);

                dw.Write(((IDocumentPaginatorSource)m_doc).DocumentPaginator);

                docViewerNewForESign.Document = doc.GetFixedDocumentSequence();
                doc.Close();
            }
            catch (Exception ex)
            {
                // A failed render shows a message and closes the window without a signature, so
                // signImgBase64 stays null.
                log.Info(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "账单加载失败，请稍后再试" });
                this.Close();
            }
        }

        #endregion

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Device setup waits for Loaded, after the window handle and the hook from
            // OnSourceInitialized exist.
            Init();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Closes the device only if it is still open. This covers windows closed by the user,
            // or by a setup failure after HWInitC succeeded.
            if (m_deviceOpened)
            {
                try
                {
                    axHWPenSign1.HWCloseC();
                    m_deviceOpened = false;
                }
                catch (Exception ex)
                {
                    log.Info(ex.Message, ex);
                }
            }
        }

    }
}
