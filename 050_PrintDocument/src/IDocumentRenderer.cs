using System;
using System.Windows.Documents;

namespace PrintDocument
{
    /// <summary>
    /// 接口，文书打印要求共有方法和属性
    /// </summary>
    public interface IDocumentRenderer
    {
        /// <summary>
        /// Render
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="data">数据</param>
        void Render(FlowDocument doc, Object data);
    }
}
