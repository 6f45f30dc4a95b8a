/*
 * Fills the goods-in print document: each goods line from the model becomes one table row added to
 * the row group named goodslist in the FlowDocument. Rows have three cells (name, count and total
 * price), plus expiration in the A4 layout.
 */
using System.Windows.Documents;
using StockModels.PrintModel;

namespace ALMERO.StockManage.StockPrint.StockDocumentRenderer
{
    public class GoodsInRenderer : StockPrintRendererBase<GoodsInPrintModel>
    {
        public override void Render(FlowDocument doc, GoodsInPrintModel model)
        {
            var goodsListGroup = doc.FindName("goodslist") as TableRowGroup;
            // Exact, case-sensitive comparison; any other print type, including "a4", gives the
            // narrower three-column layout.
            bool isA4 = StockPrintConfig.GetPrintDocType() == "A4";
            // A null goods list leaves the table untouched.
            if (model.GoodsList != null)
                foreach (GoodInfoPrintModel good in model.GoodsList)
                {
                    TableRow row = new TableRow();
                    TableCell cell = new TableCell(new Paragraph(new Run(good.GoodsName)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(good.GoodsCount)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(good.TotalPrice)));
                    row.Cells.Add(cell);
                    if (isA4)
                    {
                        cell = new TableCell(new Paragraph(new Run(good.ExpirationData)));
                        row.Cells.Add(cell);
                    }

                    goodsListGroup.Rows.Add(row);
                }
        }
    }
}
