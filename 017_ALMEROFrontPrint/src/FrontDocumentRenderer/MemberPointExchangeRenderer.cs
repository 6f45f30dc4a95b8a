/*
 * Render makes no changes; the document shows only what its template binds from the data.
 */
using System.Windows.Documents;
using ALMERO.SvcModel.Print.RealPrint;

namespace ALMERO.FrontPrint.FrontDocumentRenderer
{
    public class MemberPointExchangeRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
        }
    }
}
