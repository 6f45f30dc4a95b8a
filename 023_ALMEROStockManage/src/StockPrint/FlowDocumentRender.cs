/*
 * Loads a FlowDocument template from a resource URI and binds the given data as its DataContext.
 * An optional renderer can then add content that bindings cannot supply, such as table rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;

namespace ALMERO.StockManage.StockPrint
{
    public class FlowDocumentRender
    {
        public static FlowDocument FolwDocumentAndRender<T>(string strTmplName, T data,IStockDocumentRenderer renderer = null)
        {
            // The cast throws if the root element of the loaded resource is not a FlowDocument.
            FlowDocument doc = (FlowDocument)Application.LoadComponent(new Uri(strTmplName, UriKind.RelativeOrAbsolute));
            doc.DataContext = data;

            if (renderer != null)
            {
                renderer.Render(doc, data);
            }

            return doc;
        }

    }
}
