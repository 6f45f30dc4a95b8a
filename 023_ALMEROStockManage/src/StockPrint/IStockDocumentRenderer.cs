using System.Windows.Documents;

namespace ALMERO.StockManage.StockPrint
{
    // 包含了渲染单据所需的方法

    // 1. 接收flow document和渲染数据，渲染数据
    public interface IStockDocumentRenderer
    {
        /// <summary>
        /// 渲染单据（FlowDocument）
        /// </summary>
        /// <param name="doc">要渲染的单据</param>
        /// <param name="data">渲染所需的数据</param>
        void Render(FlowDocument doc, object data);
    }
}
