/*
 * Appends one four-cell row per bill of a SettlementPrintModelS to the template's "billList" row
 * group: a time excerpt, business item, count and payment.
 */
namespace PrintDocument.DocumentRenderer
{
    using System.Windows.Documents;

    using MELREVIO.Server.NewModel.Hotel.PrintModel;
    using Common;

    public class SettlementRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            string settinglist = LocalConfigProperties.GetLocalSettingCustomizedListType();

            SettlementPrintModelS model = data as SettlementPrintModelS;

            TableRowGroup rowGrop = doc.FindName("billList") as TableRowGroup;
            foreach (var bill in model.BillInfoList)
            {   
                TableRow item = new TableRow();
                TableCell cell = new TableCell();
                // Substring(5, 5) keeps the five characters starting at index 5. For a time
                // written as yyyy-MM-dd HH:mm, that is the MM-dd part.
                cell = new TableCell(new Paragraph(new Run(bill.Time.Substring(5, 5))));
                item.Cells.Add(cell);
                cell = new TableCell(new Paragraph(new Run(bill.BusinessItem)));
                item.Cells.Add(cell);
                cell = new TableCell(new Paragraph(new Run(bill.Count)));
                item.Cells.Add(cell);
                cell = new TableCell(new Paragraph(new Run(bill.Payment.ToString())));
                item.Cells.Add(cell);
                rowGrop.Rows.Add(item);
                
            }
        }

    }
}
