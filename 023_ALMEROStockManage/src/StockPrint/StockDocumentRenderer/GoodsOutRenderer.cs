/*
 * Fills the goods-out print document by adding one row per goods line to the goodslist row group.
 * Unlike goods-in, each row carries the warehouse after the name, so the base layout has four
 * cells and A4 adds a fifth for the remark.
 */
using System.Windows.Documents;
using StockModels.PrintModel;

namespace ALMERO.StockManage.StockPrint.StockDocumentRenderer
{
    public class GoodsOutRenderer : StockPrintRendererBase<GoodsOutPrintModel>
    {
        public override void Render(FlowDocument doc, GoodsOutPrintModel model)
        {
            // The document template must define a TableRowGroup named goodslist; if the lookup
            // fails, `as` yields null and adding the first row throws.
            var goodsListGroup = doc.FindName("goodslist") as TableRowGroup;
            bool isA4 = StockPrintConfig.GetPrintDocType() == "A4";
            if (model.GoodsList != null)
                foreach (GoodInfoPrintModel good in model.GoodsList)
                {
                    TableRow row = new TableRow();
                    TableCell cell = new TableCell(new Paragraph(new Run(good.GoodsName)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(good.WareHouse)));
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

                    goodsListGroup.Rows.Add(row);
                }
        }
    }
}
