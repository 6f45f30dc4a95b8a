/*
 * Contract for renderers that write one print item's data into a FlowDocument.
 */
using System.Windows.Documents;

namespace MELREVIO.CommonBusiness.PrintDocument
{
    /// <summary>
    /// 进阶打印的针对不同打印项目的渲染器
    /// </summary>
    public interface IDocumentRenderer
    {
        void Render(FlowDocument doc, object data);
    }
}
