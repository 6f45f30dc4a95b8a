/*
 * Meets the renderer contract for unit advance-received printing; its Render returns without
 * touching the document or the data.
 */
using ALMERO.FrontPrint;
using ALMERO.SvcModel.Print.RealPrint;
using System.Windows;
using System.Windows.Documents;

namespace ALMERO.FrontPrint.FrontDocumentRenderer
{
    public class UnitAdvanceReceivedRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
        }
    }
}
