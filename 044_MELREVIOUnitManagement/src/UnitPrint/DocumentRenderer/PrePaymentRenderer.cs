/*
 * Holds the renderer chosen for prepayment slips; its Render call leaves the given document
 * unchanged.
 */
using System.Windows.Documents;

namespace MELREVIO.UnitManagement.UnitPrint.DocumentRenderer
{
    /// <summary>
    /// 预付单渲染器
    /// </summary>
    public class PrePaymentRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
        }
    }
}
