/*
 * Loads a FlowDocument template, binds it to a data object and shows it in docPreViewer as an
 * in-memory XPS document. Innit stores the data, builds the document and queues LoadXps on the
 * dispatcher. LoadXps paginates m_doc into a fresh package. ModifyBill sets properties on the
 * bound object by reflection and then renders again, so Innit must run before either of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using Telerik.Windows.Controls;
using System.Windows.Xps.Serialization;

namespace PrintDocument
{
    /// <summary>
    /// PreviewWindowNew.xaml 的交互逻辑
    /// </summary>
    public partial class PreviewWindowNew : RadWindow
    {
        private object m_data;//数据
        private FlowDocument m_doc;

        private delegate void LoadXpsMethod();

        /// <summary>
        /// Casts the loaded component to FlowDocument, so the template's root must be one. The
        /// optional renderer runs after DataContext is set, so it can edit the document with the
        /// data already bound.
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

        public PreviewWindowNew()
        {
            InitializeComponent();
            // The window is owned by the application's main window.
            this.Owner = Application.Current.MainWindow;
        }


        public void Innit<T>(string strTmplName, T data, IDocumentRenderer renderer = null)
        {
            m_data = data;
            m_doc = LoadDocumentAndRender<T>(strTmplName, data, renderer);
            // ApplicationIdle defers the XPS conversion until the dispatcher has no
            // higher-priority work, so Innit returns before pagination runs.
            this.Dispatcher.BeginInvoke(new LoadXpsMethod(LoadXps), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        public void LoadXps()
        {
            //将当前对象以XPS形式加载到预览控件
            MemoryStream xpsStream = new MemoryStream();
            Package package = Package.Open(xpsStream, FileMode.Create, FileAccess.ReadWrite);
            Uri docUri = new Uri("pack://InMemoryDocument.xps");
            // PackageStore.AddPackage does not accept a URI that is already registered. The fixed
            // URI from the previous LoadXps call is therefore removed first, so each call replaces
            // the earlier package.
            PackageStore.RemovePackage(docUri);
            PackageStore.AddPackage(docUri, package);
            XpsDocument doc = new XpsDocument(package, CompressionOption.Fast, docUri.AbsoluteUri);

            XpsDocumentWriter dw = XpsDocument.CreateXpsDocumentWriter(doc);

            dw.Write(((IDocumentPaginatorSource)m_doc).DocumentPaginator);

            docPreViewer.Document = doc.GetFixedDocumentSequence();
            doc.Close();
        }

        public void ModifyBill(Dictionary<string, object> modifyDataDic)
        {
            // m_doc.DataContext is the object passed to Innit, so the property writes below change
            // that same object before LoadXps rebuilds the pages from it.
            object dataContext = m_doc.DataContext;
            foreach (var item in modifyDataDic)
            {
                dataContext.GetType().GetProperty(item.Key).SetValue(dataContext, item.Value, null);
            }
            LoadXps();
        }

		private void RadButton_Click(object sender, RoutedEventArgs e)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			// Reads the current HotelName and writes it back through ModifyBill, which re-renders
			// the preview from the bound data.
			d.Add("HotelName", m_doc.DataContext.GetType().GetProperty("HotelName").GetValue(m_doc.DataContext, null));
			ModifyBill(d);
		}
	}
}
