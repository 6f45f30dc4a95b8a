/*
 * Declares the one call by which a renderer fills a flow document from untyped data.
 */
using System.Windows;
using System.Windows.Documents;

namespace ALMERO.FrontPrint
{
    public interface IDocumentRenderer
    {
        void Render(FlowDocument doc, object data);
    }
}
