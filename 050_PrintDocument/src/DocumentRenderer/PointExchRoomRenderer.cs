/*
 * Satisfies IDocumentRenderer with a Render that leaves the document unchanged.
 */
using System.Windows.Documents;

namespace PrintDocument.DocumentRenderer
{
    public class PointExchRoomRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
        }
    }
}
