/*
 * Contract for filling a WPF FlowDocument from an untyped data object.
 */
using System.Windows.Documents;

namespace MELREVIO.UnitManagement.UnitPrint
{
    /// <summary>
    /// 文档渲染器接口
    /// </summary>
    public interface IDocumentRenderer
    {
        void Render(FlowDocument doc,object data);
    }
}
