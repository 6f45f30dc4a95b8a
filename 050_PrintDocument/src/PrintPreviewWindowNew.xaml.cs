/*
 * Shows a bill preview built from a FlowDocument template, can collect an electronic signature on
 * a second screen, and prints the bill. The constructor that takes a template name builds m_doc
 * and queues LoadXps, which converts it to an in-memory XPS sequence for docViewerNew. The sign
 * button opens PrintPreviewWindowNewForSign. A returned signature is stored on the data object,
 * and the document is then rebuilt from m_strTmplName and render. The viewer's print button is
 * hooked once the viewer loads. When printing is confirmed, it can call the SaveSerialNo callback
 * and re-render synchronously, then prints and closes the window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using Telerik.Windows.Controls;
using System.Linq;

namespace PrintDocument
{
    /// <summary>
    /// PrintPreviewWindowNew.xaml 的交互逻辑
    /// </summary>
    public partial class PrintPreviewWindowNew : RadWindow
    {
        private object m_data;//数据
        private FlowDocument m_doc;

        private delegate void LoadXpsMethod();
        /// <summary>
        /// Kept together with render so the document can be rebuilt from the same template after
        /// the data changes.
        /// </summary>
        string m_strTmplName;
        IDocumentRenderer render;

        public MELREVIO.Server.Models.Hotel.THPrintCount PrintCountModel;
        /// <summary>
        /// Optional callback from the constructor, given the data object just before printing. When
        /// it is set, the document is rebuilt afterwards so its changes appear on the printed
        /// pages.
        /// </summary>
        private Action<object> SaveSerialNo;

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

        public PrintPreviewWindowNew()
        {
            InitializeComponent();
        }

        public void Innit<T>(string strTmplName, T data, IDocumentRenderer renderer = null, FlowDocument fd = null)
        {
            m_data = data;
            m_doc = fd;
            m_strTmplName = strTmplName;
            render = renderer;

            // Invoke, unlike BeginInvoke, blocks until LoadXps has run, so the viewer holds the
            // new pages when Innit returns.
            this.Dispatcher.Invoke(new LoadXpsMethod(LoadXps), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        public PrintPreviewWindowNew(string strTmplName, object data, IDocumentRenderer renderer = null, Action<object> fc = null)
        {
            InitializeComponent();
            m_data = data;
            m_doc = LoadDocumentAndRender<object>(strTmplName, data, renderer);
            m_strTmplName = strTmplName;
            render = renderer;
            SaveSerialNo = fc;
            this.Dispatcher.BeginInvoke(new LoadXpsMethod(LoadXps), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        public void LoadXps()
        {
            //将当前对象以XPS形式加载到预览控件
            MemoryStream xpsStream = new MemoryStream();
            Package package = Package.Open(xpsStream, FileMode.Create, FileAccess.ReadWrite);
            Uri docUri = new Uri("pack://InMemoryDocument.xps");
            // The same URI is used on every call. The previous registration is removed first
            // because PackageStore.AddPackage does not accept a URI that is already present.
            PackageStore.RemovePackage(docUri);
            PackageStore.AddPackage(docUri, package);
            XpsDocument doc = new XpsDocument(package, CompressionOption.Fast, docUri.AbsoluteUri);

            XpsDocumentWriter dw = XpsDocument.CreateXpsDocumentWriter(doc);

            dw.Write(((IDocumentPaginatorSource)m_doc).DocumentPaginator);

            docViewerNew.Document = doc.GetFixedDocumentSequence();
            doc.Close();
        }

        public void ModifyBill(Dictionary<string, object> modifyDataDic)
        {
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btn_startSign_Click(object sender, RoutedEventArgs e)
        {
            //获取第二屏
            var secondaryScreens = System.Windows.Forms.Screen.AllScreens.Where(o => !o.Primary).ToList();
            // Only non-primary screens count. When there are two or more, the first in AllScreens
            // order is used.
            if (secondaryScreens.Count > 0)
            {
                var secondaryScreen = secondaryScreens[0];
                PrintPreviewWindowNewForSign previewWindow = new PrintPreviewWindowNewForSign(m_strTmplName, m_data, render);
                var s = secondaryScreen.WorkingArea;
                previewWindow.Left = s.Left;
                previewWindow.Top = s.Top;
                previewWindow.Width = s.Width;
                // Positioning and sizing the window by the screen's WorkingArea puts it on that
                // monitor, covering everything but any taskbar.
                previewWindow.Height = s.Height;

                previewWindow.WindowState = WindowState.Normal;
                previewWindow.WindowStyle = WindowStyle.None;
                previewWindow.ResizeMode = ResizeMode.NoResize;
                previewWindow.Topmost = true;

                // ShowDialog blocks until the signing window closes. signImgBase64 stays null
                // unless SaveSignImg in that window read a signature.
                previewWindow.ShowDialog();
                if (!string.IsNullOrEmpty(previewWindow.signImgBase64))
                {
                    // The signature is kept twice on the data object: as the Base64 string and as
                    // a decoded BitmapImage in ESignSourceA4.
                    MELREVIO.Server.NewModel.Hotel.PrintModel.BasePrintModelS cs = m_data as MELREVIO.Server.NewModel.Hotel.PrintModel.BasePrintModelS;
                    cs.eSignBase64String = previewWindow.signImgBase64;
                    //将字符串转换为流 
                    System.Windows.Media.Imaging.BitmapImage imgs = new System.Windows.Media.Imaging.BitmapImage();
                    MemoryStream stream = new MemoryStream(Convert.FromBase64String(previewWindow.signImgBase64));
                    stream.Seek(0, SeekOrigin.Begin);
                    // 将流转换为图像 
                    imgs.BeginInit();
                    imgs.StreamSource = stream;
                    imgs.EndInit();
                    // 将图像显示到图片控件上 
                    cs.ESignSourceA4 = imgs;
                    //构建打印内容
                    m_doc = LoadDocumentAndRender<object>(m_strTmplName, m_data, render);
                    // m_doc was just rebuilt from the template so it binds the new signature
                    // image. The re-render is queued at idle priority.
                    this.Dispatcher.BeginInvoke(new LoadXpsMethod(LoadXps), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

                }
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "检测到未连接扩展屏，请确认" });
                return;
            }
        }

        private void DocViewerNew_Loaded(object sender, RoutedEventArgs e)
        {
            // ApplyTemplate builds the viewer's template now, so PrintButton is available to hook
            // while handling Loaded.
            docViewerNew.ApplyTemplate();
            (docViewerNew.PrintButton as Button).Click += (s1, e1) =>
            {
                PrintDialog pd = new PrintDialog();
                if (pd.ShowDialog() == true)
                {
                    // m_data is cast to the print model here so the callback and the completion
                    // flag below work on the bound object.
                    MELREVIO.Server.NewModel.Hotel.PrintModel.BasePrintModelS cs = m_data as MELREVIO.Server.NewModel.Hotel.PrintModel.BasePrintModelS;
                    if (SaveSerialNo != null)
                    {
                        SaveSerialNo(cs);
                        m_doc = LoadDocumentAndRender<object>(m_strTmplName, m_data, render);
                        // Invoke waits for LoadXps, so docViewerNew.Document already holds the
                        // re-rendered pages when PrintDocument reads its paginator below.
                        this.Dispatcher.Invoke(new LoadXpsMethod(LoadXps), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                    }
                    // The print job description is the current time as text.
                    pd.PrintDocument(docViewerNew.Document.DocumentPaginator, DateTime.Now.ToString());
                    // IsPrintComplete is set only on this path, after a confirmed print dialog.
                    // Cancelling leaves the window open and the flag untouched.
                    cs.IsPrintComplete = true;
                    this.Close();
                }

            };
        }
    }
}
