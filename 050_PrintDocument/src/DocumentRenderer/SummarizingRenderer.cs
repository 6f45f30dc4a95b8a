/*
 * Prepares the balance fields of a TeamSummarizingPrintModel and then appends one row per
 * consumption entry to the "billList" row group. The model is changed in place. Balanced falls
 * back to Balance, BalanceMark gets the receivable or refund label, and Balance is replaced by the
 * unsigned amount.
 */
namespace PrintDocument.DocumentRenderer
{
    using System.Windows.Documents;

    using PrintDocument.PrintModel;

    using Common;

    public class SummarizingRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            TeamSummarizingPrintModel model = data as TeamSummarizingPrintModel;

            decimal balance;
            // Copying Balance into Balanced first keeps the signed value, because Balance is
            // overwritten below. For example, Balance "-30" ends as Balanced "-30", BalanceMark
            // "应退" and Balance "30".
            if (string.IsNullOrEmpty(model.Balanced))
            {
                model.Balanced = model.Balance;
            }
            model.BalanceMark = BillRendererHelp.GetBalanceStr(model.Balanced, out balance);

            model.Balance = balance.ToString();

            TableRowGroup rowGrop = doc.FindName("billList") as TableRowGroup;
            foreach (var bill in model.ConsumeList)
            {
                TableRow item = new TableRow();
                TableCell cell = new TableCell();
                // A blank Time adds no time cell, so that row has three cells instead of four.
                // Each bill's own PrintFormat chooses between the short and the full time.
                if (!string.IsNullOrWhiteSpace(bill.Time))
                {
                    if (bill.PrintFormat.Equals("76") || bill.PrintFormat.Equals("76_L")|| bill.PrintFormat.Equals("76_R"))
                    {
                        cell = new TableCell(new Paragraph(new Run(bill.Time.Substring(5, 5))));
                        item.Cells.Add(cell); 
                    }
                    else
                    {
                        cell = new TableCell(new Paragraph(new Run(bill.Time)));
                        item.Cells.Add(cell);
                    }
                }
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
