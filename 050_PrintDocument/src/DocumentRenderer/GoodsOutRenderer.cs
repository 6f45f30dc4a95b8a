/*
 * Turns each goods entry of a GoodsOutModel into a four-column row of name, count, in price and
 * total price. The rows are appended in list order to the document's goodslist row group.
 */
using System.Windows.Documents;
using StockModels.PrintModel;

namespace PrintDocument.DocumentRenderer
{
    public class GoodsOutRenderer:IDocumentRenderer
    { 
        public void Render(FlowDocument doc, object data)
        {
            GoodsOutModel printModel = data as GoodsOutModel;

            TableRowGroup goodslist = doc.FindName("goodslist") as TableRowGroup;
            // A null goods list leaves the table empty. Values are placed as given, with no
            // formatting applied here.
            if (printModel.GoodsList!= null)
            {
                foreach (BillInfos bill in printModel.GoodsList)
                {
                    TableRow row = new TableRow();
                    TableCell cell=new TableCell();
                    cell = new TableCell(new Paragraph(new Run(bill.GoodsName)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.GoodsCount)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.InPrice)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.TotalPrice)));
                    row.Cells.Add(cell);
                    goodslist.Rows.Add(row);
                }
            }
        }
    }
}
