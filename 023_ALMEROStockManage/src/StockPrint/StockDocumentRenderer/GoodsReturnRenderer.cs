/*
 * Fills the goods-return print document: each goods line becomes a row of name, count and total
 * price in the goodslist row group, with the remark as a fourth cell when the print type is A4.
 */
using System.Windows.Documents;
using StockModels.PrintModel;

namespace ALMERO.StockManage.StockPrint.StockDocumentRenderer
{
    public class GoodsReturnRenderer : StockPrintRendererBase<GoodsReturnPrintModel>
    {
        public override void Render(FlowDocument doc, GoodsReturnPrintModel model)
        {
            var goodsListGroup = doc.FindName("goodslist") as TableRowGroup;
            // Read once before the loop, so every row of one render gets the same number of cells.
            bool isA4 = StockPrintConfig.GetPrintDocType() == "A4";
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
                        cell = new TableCell(new Paragraph(new Run(good.Remark)));
                        row.Cells.Add(cell);
                    }

                    // Rows are appended in the order of GoodsList.
                    goodsListGroup.Rows.Add(row);
                }
        }
    }
}
