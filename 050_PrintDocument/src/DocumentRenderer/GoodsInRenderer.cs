/*
 * Fills a goods-in FlowDocument from a GoodsInPrintModelS. When the invoice name is not "入库单", it
 * first trims the template's "baseGroup" table. It then appends one four-cell row per goods line
 * to "goodslist": name, count, in-price and total. How it trims depends on the local list type
 * setting, so that setting and the loaded template have to match.
 */
namespace PrintDocument.DocumentRenderer
{
    using System.Windows.Documents;

    using StockModels.PrintModel;
    using MELREVIO.Server.NewModel.Hotel.PrintModel;

    using MELREVIO.Client.Services;
    using System.Windows;
    using Common;

    public class GoodsInRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            // 调用方（007 的入库、盘点出库，CommonPrint 的 RKD、CKD）交来的都是服务端的 GoodsInPrintModelS。
            GoodsInPrintModelS model = data as GoodsInPrintModelS;
            
            //如果是退货单那就删除入库人
            if (model.InvoiceName != "入库单")
            {
                string layout = LocalConfigProperties.GetLocalSettingListType();

                // In the "76", "76_L" and "76_R" layouts the whole second row of baseGroup goes.
                // Any other layout keeps the rows and drops the third and fourth cells of the
                // first row.
                if (layout.Equals("76") || layout.Equals("76_L") || layout.Equals("76_R"))
                {
                    (doc.FindName("baseGroup") as TableRowGroup).Rows.RemoveAt(1);
                }
                else
                {
                    TableRowGroup name = doc.FindName("baseGroup") as TableRowGroup;
                    // Index 3 is removed before index 2 so the first removal does not shift the
                    // second. In the opposite order the second call would remove what was
                    // originally the fifth cell.
                    name.Rows[0].Cells.RemoveAt(3);
                    name.Rows[0].Cells.RemoveAt(2);
                }
            }

            TableRowGroup rowGrop = doc.FindName("goodslist") as TableRowGroup;
            // A null GoodsList leaves the goods table with only its template rows.
            if (model.GoodsList != null)
            {
                foreach (var bill in model.GoodsList)
                {
                    TableRow item = new TableRow();
                    TableCell cell = new TableCell();
                    cell = new TableCell(new Paragraph(new Run(bill.GoodsName)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.GoodsCount.ToString())));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.InPrice.ToString())));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.TotalPrice.ToString())));
                    item.Cells.Add(cell);
                    rowGrop.Rows.Add(item);
                } 
            }
        }

    }
}
