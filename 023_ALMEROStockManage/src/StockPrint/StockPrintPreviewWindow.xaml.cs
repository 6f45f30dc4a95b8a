/*
 * Shows a print preview of a FlowDocument that is already built. Innit stores the document and
 * queues LoadXps at application-idle priority. LoadXps then turns the document into an in-memory
 * XPS package and hands its fixed pages to the window's document viewer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using System.IO;
using System.IO.Packaging;
using System.Windows.Threading;
using ALMERO.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;

namespace ALMERO.StockManage.StockPrint
{
    /// <summary>
    /// StockPrintPreviewWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StockPrintPreviewWindow : Window
    {
        object m_data = null;
        FlowDocument m_doc = null;

        public StockPrintPreviewWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strTmplName"></param>
        /// <param name="data"></param>
        /// <param name="renderer"></param>
        /// <param name="fd"></param>
        public void Innit<T>(string strTmplName, T data, IStockDocumentRenderer renderer = null, FlowDocument fd = null)
        {
            m_data = data;
            m_doc = fd;
            // LoadXps is queued rather than called, so it runs once the dispatcher is idle, for
            // example after ShowDialog has started the window's message loop.
            this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new LoadXpsMethod(LoadXps));
        }

        /// <summary>
        /// 加载Xps文档
        /// </summary>
        public void LoadXps()
        {
            // The package lives in a MemoryStream and is registered under a fixed pack URI. The
            // old registration is removed first, so a second preview does not fail because the URI
            // is already in the PackageStore.
            Package package = Package.Open(new MemoryStream(), FileMode.Create, FileAccess.ReadWrite);
            Uri docURI = new Uri("pack://InMemoryDocument.xps");
            PackageStore.RemovePackage(docURI);
            PackageStore.AddPackage(docURI, package);
            XpsDocument doc = new XpsDocument(package, CompressionOption.Fast, docURI.AbsoluteUri);

            // m_doc must have been set through Innit; its paginator lays the flow document out
            // into pages, which are written into the XPS package.
            XpsDocument.CreateXpsDocumentWriter(doc).Write(((IDocumentPaginatorSource)m_doc).DocumentPaginator);
            this.docViewer.Document = doc.GetFixedDocumentSequence();
            doc.Close();
        }

        private delegate void LoadXpsMethod();
    }
}
