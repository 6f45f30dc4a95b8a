/*
 * Builds the goods table of the print document by adding a row of name, count and total price for
 * each goods line, plus a remark on A4 paper.
 */
using StockModels.PrintModel;
using System.Windows.Documents;

namespace ALMERO.StockManage.StockPrint.StockDocumentRenderer
{
    public class GoodsAllocateRenderer : StockPrintRendererBase<GoodsAllocatePrintModel>
    {

        public override void Render(FlowDocument doc, GoodsAllocatePrintModel model)
        {
              // Requires a TableRowGroup named goodslist in the template; a missing group gives
              // null and the first row added throws.
              TableRowGroup group = doc.FindName("goodslist") as TableRowGroup;
              // One config read per render keeps the column count the same for every row; anything
              // other than "A4" means three cells.
              bool isA4 =StockPrintConfig.GetPrintDocType()=="A4"?true:false;
              // With a null goods list no rows are added.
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
