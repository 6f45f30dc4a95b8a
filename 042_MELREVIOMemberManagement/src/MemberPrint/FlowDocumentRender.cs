/*
 * Loads a FlowDocument from a XAML resource path, sets the given data as its DataContext, lets an
 * optional renderer process it, and returns it.
 */
using System;
using System.Windows;
using System.Windows.Documents;

namespace MELREVIO.MemberManagement.MemberPrint
{
    public class FlowDocumentRender
    {
        public static FlowDocument FolwDocumentAndRender<T>(string strTmplName,T data, IDocumentRenderer renderer = null) 
        {
            // The cast throws if the loaded resource's root element is not a FlowDocument.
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
