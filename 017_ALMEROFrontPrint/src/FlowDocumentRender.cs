/*
 * Builds a printable document from a XAML template: the template URI is loaded as a FlowDocument,
 * the data object becomes its DataContext so template bindings resolve against it, and an optional
 * renderer then adds content that bindings cannot express, such as table rows.
 */
using System;
using System.Windows;
using System.Windows.Documents;

namespace ALMERO.FrontPrint
{
    /// <summary>
    /// FlowDocument单据生成并渲染
    /// </summary>
    public class FlowDocumentRender
    {
        /// <summary>
        /// FlowDocument单据生成并渲染
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strTmplName"></param>
        /// <param name="data"></param>
        /// <param name="renderer"></param>
        /// <returns></returns>
        public static FlowDocument FolwDocumentAndRender<T>(string strTmplName, T data, IDocumentRenderer renderer = null)
        {
            //动态生成FlowDocument单据
            FlowDocument doc = (FlowDocument)Application.LoadComponent(new Uri(strTmplName, UriKind.RelativeOrAbsolute));
            //注入上下文
            doc.DataContext = data;
            if (renderer != null)
            {
                renderer.Render(doc, data);
            }
            return doc;
        }
    }
}
