/*
 * Adds one goods-table row per goods line in the model: name, count and total price, plus a remark
 * column on A4 paper.
 */
using StockModels.PrintModel;
using System.Windows.Documents;

namespace ALMERO.StockManage.StockPrint.StockDocumentRenderer
{
    /// <summary>
    /// 调账Model打印实体类
    /// </summary>
    public class GoodsAdjustRenderer : StockPrintRendererBase<GoodsAdjustPrintModel>
    {
        public override void Render(FlowDocument doc, GoodsAdjustPrintModel model)
        {
            // The template must name a TableRowGroup goodslist; without it the group is null and
            // the first row added throws.
            TableRowGroup group = doc.FindName("goodslist") as TableRowGroup;
            // Read once per call, so all rows match; only the exact text "A4" adds the remark
            // column.
            bool isA4 = StockPrintConfig.GetPrintDocType() == "A4" ? true : false;
            // A null goods list produces an empty table.
            if (model.GoodsList != null)
            {
                foreach (var item in model.GoodsList)
                {
                    TableRow row = new TableRow();

                    TableCell cell = new TableCell(new Paragraph(new Run(item.GoodsName)));
                    row.Cells.Add(cell);

                    cell = new TableCell(new Paragraph(new Run(item.GoodsCount)));
                    row.Cells.Add(cell);

                    cell = new TableCell(new Paragraph(new Run(item.TotalPrice)));
                    row.Cells.Add(cell);

                    // The A4 template has a fourth column, so only then is the remark cell added;
                    // otherwise rows would not match the header.
                    if (isA4)
                    {
                        cell = new TableCell(new Paragraph(new Run(item.Remark)));
                        row.Cells.Add(cell);
                    }

                    group.Rows.Add(row);
                }
            }
        }
    }
}
