/*
 * For every goods line in the print model, appends one row to the document's goods table. Each row
 * holds name, count and total price cells, plus a remark cell when the configured paper type is
 * A4.
 */
using StockModels.PrintModel;
using System.Windows.Documents;

namespace ALMERO.StockManage.StockPrint.StockDocumentRenderer
{
    /// <summary>
    /// 领料单打印类
    /// </summary>
    public class DrawingOutRenderer : StockPrintRendererBase<DrawingOutPrintModel>
    {
        public override void Render(FlowDocument doc, DrawingOutPrintModel model)
        {
            // The template must contain a TableRowGroup named goodslist; if it does not, the as
            // cast gives null and the first row added throws.
            TableRowGroup group = doc.FindName("goodslist") as TableRowGroup;
            // The paper type is read once per render, so every row gets the same number of
            // columns; any value other than exactly "A4" gives three columns.
            bool isA4 = StockPrintConfig.GetPrintDocType() == "A4" ? true : false;
            // A null goods list leaves the table with no rows.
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

                    if (isA4)//A4纸打印多打印一个备注列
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
