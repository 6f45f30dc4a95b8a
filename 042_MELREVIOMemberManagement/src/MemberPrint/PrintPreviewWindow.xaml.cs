// 补写：首次提交缺少会员模块的打印预览窗口，按调用方（MemberRealPrint.MemberPrint 预览时 new PrintPreviewWindow().Innit(模板名, 数据, 渲染器, 文档, 回调)）写出。
// 照 044 MELREVIO.UnitManagement.UnitPrint.PrintPreviewWindow 写成本模块的一份（用本模块的 IDocumentRenderer 与 FlowDocumentRender）。
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using ALMERO.Common.Control;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using System.IO.Packaging;
using System.Windows.Xps.Packaging;
using System.IO;
using System.Printing;
namespace MELREVIO.MemberManagement.MemberPrint
{
    /// <summary>
    /// 打印预览窗口
    /// </summary>
    public partial class PrintPreviewWindow : Window
    {
        /// <summary>
        /// Kept so the document can be rendered again after the SaveSerialNo callback, and cast to
        /// BasePrintModelS when printing.
        /// </summary>
        object m_data;
        System.Windows.Documents.FlowDocument m_doc;

        IDocumentRenderer render;
        string m_name;
        Action<object> SaveSerialNo;
        public PrintPreviewWindow()
        {
            InitializeComponent();
        }
        public void Innit<T>(string strTmplName, T data, IDocumentRenderer renderer = null, System.Windows.Documents.FlowDocument fd = null, Action<object> fc = null)
        {
            m_data = data;
            // A document passed by the caller is used as is. Otherwise the document is rendered
            // from the template name, the data and the optional renderer.
            m_doc = fd ?? FlowDocumentRender.FolwDocumentAndRender(strTmplName, data, renderer);
            m_name = strTmplName;
            render = renderer;
            SaveSerialNo = fc;
            // LoadXps is queued at ApplicationIdle, so the viewer is filled after the window
            // finishes its pending work rather than inside Innit.
            this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new LoadXpsMethod(LoadXps));
        }

        //这段代码是必须的或者说是所有打印的基础
        public void LoadXps()
        {
            //创建Package和xpsDoc，把xpsDoc的内容写入Package 
            Package pageage = System.IO.Packaging.Package.Open(new MemoryStream(), FileMode.Create, FileAccess.ReadWrite);
            Uri packageuri = new Uri("pack://InMemoryDocument.xps");
            // The package is registered under one fixed URI. Removing any earlier registration
            // first lets AddPackage succeed on a second preview or on the reload before printing.
            PackageStore.RemovePackage(packageuri);
            PackageStore.AddPackage(packageuri, pageage);
            XpsDocument xpsdoc = new XpsDocument(pageage, CompressionOption.Fast, packageuri.AbsoluteUri);
            // Writes the flow document's paginated pages into the XPS package, turning the flowing
            // layout into fixed pages the viewer can show.
            XpsDocument.CreateXpsDocumentWriter(xpsdoc).Write(((IDocumentPaginatorSource)m_doc).DocumentPaginator);
            //显示文档 
            docViewer.Document = xpsdoc.GetFixedDocumentSequence();
            xpsdoc.Close();
        }

        private delegate void LoadXpsMethod();


        private void DocViewer_Loaded(object sender, RoutedEventArgs e)
        {
            // PrintButton comes from the viewer's template, so the template must be applied before
            // the click handler can be attached.
            docViewer.ApplyTemplate();
            docViewer.PrintButton.Click += new RoutedEventHandler((s1, e1) =>
            {
                PrintDialog pd = new PrintDialog();
                if (pd.ShowDialog() == true)
                {
                    BasePrintModelS myPrintDocCfg = m_data as BasePrintModelS;
                    if (SaveSerialNo != null)
                    {
                        // The callback may change the data. The document is then rendered again
                        // and the viewer reloaded synchronously, so the printed pages include the
                        // change.
                        SaveSerialNo(myPrintDocCfg);
                        m_doc = FlowDocumentRender.FolwDocumentAndRender(m_name, m_data, render);
                        this.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new LoadXpsMethod(LoadXps));
                    }
                    // Prints the viewer's fixed document rather than m_doc, and uses the current
                    // time as the print job description.
                    pd.PrintDocument(docViewer.Document.DocumentPaginator, DateTime.Now.ToString());
                    if (myPrintDocCfg != null)
                    {
                        // The completion flag is set only when the data is a BasePrintModelS.
                        myPrintDocCfg.IsPrintComplete = true;
                    }
                    // The window closes only after a confirmed print. Cancelling the print dialog
                    // leaves the preview open.
                    this.Close();
                }
            });
        }
    }
}
