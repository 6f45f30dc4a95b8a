/*
 * Fills the settlement slip's bill table. Render casts the data to the settlement print model and
 * finds the row group named billList in the document. It then appends one three-cell row for each
 * bill entry, holding the time, the business item and the payment, in list order.
 */
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using System.ComponentModel.Design;
using System.Windows.Documents;

namespace MELREVIO.UnitManagement.UnitPrint.DocumentRenderer
{
    public class SettlementRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            var orderModel = data as SettlementPrintModelS;

            var billList = doc.FindName("billList") as TableRowGroup;
            foreach (var item in orderModel.BillInfoList)
            {
                var printDataRow = new TableRow();

                // A time longer than 9 characters is cut to its characters 6 to 10 (Substring(5,
                // 5)), so a value laid out as "YYYY-MM-DD hh:mm" prints as "MM-DD". Shorter values
                // print whole, and the length check guarantees the 10 characters Substring needs.
                var tbClm0 = new TableCell(new Paragraph(new Run(item.Time.Length > 9 ? item.Time.Substring(5, 5) : item.Time)));
                printDataRow.Cells.Add(tbClm0);

                var tbClm1 = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                printDataRow.Cells.Add(tbClm1);

                var tbClm2 = new TableCell(new Paragraph(new Run(item.Payment.ToString())));
                printDataRow.Cells.Add(tbClm2);

                billList.Rows.Add(printDataRow);
            }
        }
    }
}
