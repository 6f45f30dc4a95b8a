/*
 * Writes each bill of a NoShowPrintModelS as a four-column row of time, business item, count and
 * payment into the billList row group. The time column is shortened when the local list type is
 * one of the three 76 variants.
 */
using System;
using System.Windows.Documents;
using Common;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.DocumentRenderer
{
    public class NoShowBillRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            NoShowPrintModelS printModel = data as NoShowPrintModelS;

            TableRowGroup billList = doc.FindName("billList") as TableRowGroup;
            string listType = LocalConfigProperties.GetLocalSettingListType();
            foreach (BillInfoS bill in printModel.BillInfoList)
            {
                TableRow row = new TableRow();
                TableCell cell = new TableCell();
                // Keeps the five characters starting at index 5, which is MM-dd for a value laid
                // out as yyyy-MM-dd HH:mm. A Time shorter than ten characters throws.
                if (listType.Equals("76") || listType.Equals("76_L") || listType.Equals("76_R"))
                {
                    cell = new TableCell(new Paragraph(new Run(bill.Time.Substring(5, 5))));
                    row.Cells.Add(cell);
                }
                else
                {
                    cell = new TableCell(new Paragraph(new Run(bill.Time)));
                    row.Cells.Add(cell);
                }
                cell = new TableCell(new Paragraph(new Run(bill.BusinessItem)));
                row.Cells.Add(cell);
                cell = new TableCell(new Paragraph(new Run(bill.Count)));
                row.Cells.Add(cell);
                // A missing payment prints as an empty cell; 12.5 prints as 12.50 and 0 as 0.00.
                cell = new TableCell(new Paragraph(new Run(bill.Payment.HasValue ? bill.Payment.Value.ToString("#0.00") : string.Empty)));
                row.Cells.Add(cell);
                billList.Rows.Add(row);
            }
        }
    }
}
