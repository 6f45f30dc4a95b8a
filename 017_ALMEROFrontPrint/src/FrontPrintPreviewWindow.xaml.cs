/*
 * Shows a print preview in a dialog. Innit stores the data, template name, renderer and
 * serial-number callback, then schedules LoadXps, which converts the FlowDocument into an
 * in-memory XPS fixed document for the viewer. When the viewer's print button is pressed and the
 * print dialog is confirmed, the callback may assign a serial number. The document is then rebuilt
 * and reloaded so the printed copy shows that number, printed, and the window closed.
 */
using System;
using ALMERO.SvcModel.Print.RealPrint;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.IO.Packaging;
using System.IO;
using System.Windows.Xps.Packaging;
using ALMERO.Common.Control;

namespace ALMERO.FrontPrint
{
    /// <summary>
    /// FrontPrintPreviewWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FrontPrintPreviewWindow : Window
    {
        private object m_data;
        private FlowDocument m_doc;
        private IDocumentRenderer render;
        private Action<object> SaveSerialNo;
        /// <summary>
        /// The template name, renderer and data are kept so the document can be rebuilt from the
        /// template after the serial callback changes the data.
        /// </summary>
        private string m_name;

        public FrontPrintPreviewWindow()
        {
            InitializeComponent();
        }

        private delegate void LoadXpsMethod();
        /// <summary>
        /// 打印预览窗口的数据初始化 
        /// </summary>
        /// <typeparam name="T">打印数据模型</typeparam>
        /// <param name="strTmplName">打印XAML名称</param>
        /// <param name="data">打印数据模型</param>
        /// <param name="renderer">数据打印委托</param>
        /// <param name="fd">可用的FlowDocoment</param>
        /// <param name="fc">打印机打印时需要写入打印流水号的委托</param> 
        public void Innit<T>(string strTmplName, T data, IDocumentRenderer renderer = null, FlowDocument fd = null, Action<object> fc = null)
        {
            m_data = data;
            m_doc = fd ?? FlowDocumentRender.FolwDocumentAndRender(strTmplName, m_data, renderer);
            m_name = strTmplName;
            render = renderer;
            SaveSerialNo = fc;
            // Queued at ApplicationIdle so the conversion runs once the dispatcher is idle,
            // normally after the window is shown, rather than inside this call.
            this.Dispatcher.BeginInvoke(new LoadXpsMethod(LoadXps), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// 把FlowDocument加载到DocumentViewer
        /// </summary>
        public void LoadXps()
        {
            //打开一个临时Package
            Package xpsPkg = Package.Open(new MemoryStream(), FileMode.Create, FileAccess.ReadWrite);
            Uri pkgUri = new Uri("pack://InMemoryDocument.xps");
            //添加到PackageStore
            PackageStore.RemovePackage(pkgUri);
            PackageStore.AddPackage(pkgUri, xpsPkg);
            //打开XpsDocument
            var xpsDoc = new XpsDocument(xpsPkg, System.IO.Packaging.CompressionOption.Fast, pkgUri.AbsoluteUri);
            XpsDocument.CreateXpsDocumentWriter(xpsDoc).Write(((IDocumentPaginatorSource)m_doc).DocumentPaginator);
            this.docViewer.Document = ((IDocumentPaginatorSource)xpsDoc.GetFixedDocumentSequence());
            //关闭TemporaryXpsDocument
            xpsDoc.Close();
        }

        /// <summary>
        /// 文档阅读器加载完毕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // Applying the template first makes PrintButton available before the click handler is
            // attached.
            docViewer.ApplyTemplate();
            docViewer.PrintButton.Click += (s1, e1) =>
            {
                PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
                var result = printDlg.ShowDialog();
                if (result == true)
                {
                    // 流水号回调按 BasePrintModel 取（早餐券不是 PrintMainModel）。
                    var PrintModel = m_data as BasePrintModel;
                    if (SaveSerialNo != null)
                    {
                        SaveSerialNo(PrintModel);
                        // The document is rebuilt from the template name, not from a FlowDocument
                        // passed to Innit, so bindings pick up the serial number just written into
                        // the data.
                        m_doc = FlowDocumentRender.FolwDocumentAndRender(m_name, m_data, render);

                        // Invoke rather than BeginInvoke, so the viewer holds the rebuilt document
                        // before it is printed below.
                        this.Dispatcher.Invoke(new LoadXpsMethod(LoadXps), DispatcherPriority.ApplicationIdle);
                    }
                    printDlg.PrintDocument(docViewer.Document.DocumentPaginator, DateTime.Now.ToString());
                    Close();
                }
                else
                {
                    return;
                }
            };
        }
    }
}
