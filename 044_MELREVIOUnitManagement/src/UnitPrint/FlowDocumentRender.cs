/*
 * Loads a XAML FlowDocument template from a URI with Application.LoadComponent and sets the
 * supplied data as its DataContext. If an IDocumentRenderer is given, it can then adjust the
 * document before it is returned.
 */
using System;
using System.Windows;
using System.Windows.Documents;

namespace MELREVIO.UnitManagement.UnitPrint
{

    public class FlowDocumentRender
    {
        /// <summary>
        /// 加载模板生成FlowDocument
        /// </summary>
        public static FlowDocument FolwDocumentAndRender<T>(string strTmplName, T data, IDocumentRenderer renderer = null)
        {
            FlowDocument document = (FlowDocument)Application.LoadComponent(new Uri(strTmplName, UriKind.RelativeOrAbsolute));
            document.DataContext = data;
            if (renderer != null)
            {
                renderer.Render(document, data);
            }
            return document;
        }

    }
}
