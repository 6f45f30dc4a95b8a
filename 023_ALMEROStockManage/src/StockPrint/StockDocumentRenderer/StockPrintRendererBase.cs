/*
 * Bridges the untyped IStockDocumentRenderer call to a typed Render override; the default Render
 * adds nothing to the document.
 */
using System.Windows.Documents;
using StockModels.PrintModel;

namespace ALMERO.StockManage.StockPrint.StockDocumentRenderer
{
    public abstract class StockPrintRendererBase<T> : IStockDocumentRenderer where T:StockPrintModelBase
    {
        public virtual void Render(FlowDocument doc,T model)
        {
        }

        void IStockDocumentRenderer.Render(FlowDocument doc, object data)
        {
            // A data object that is not of type T throws InvalidCastException here.
            Render(doc, (T)data);
        }
    }
}
