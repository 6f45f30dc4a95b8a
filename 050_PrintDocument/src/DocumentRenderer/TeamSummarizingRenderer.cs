/*
 * Appends one four-column row per consumption entry of a TeamSummarizingPrintModel to the
 * document's "billList" row group: time, business item, count and payment.
 */
using System;
using System.Linq;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using PrintDocument.PrintModel;
using log4net;

namespace PrintDocument.DocumentRenderer
{
    public class TeamSummarizingRenderer : IDocumentRenderer
    {

        public void Render(FlowDocument doc, Object data)
        {
            // data must be a TeamSummarizingPrintModel; for any other type fillModel is null and
            // the loop throws.
            TeamSummarizingPrintModel fillModel = data as TeamSummarizingPrintModel;

            TableRowGroup rowGrop = doc.FindName("billList") as TableRowGroup;

            foreach (BillInfo item in fillModel.ConsumeList)
            {
                TableRow tableRow = new TableRow();
                TableCell tableCell = new TableCell();
                // Each entry's own PrintFormat picks the time form. The 76 formats print
                // Substring(5, 5), which needs at least 10 characters and gives MM-dd for a
                // yyyy-MM-dd value; other formats print Time in full. A null PrintFormat throws
                // here.
                if (item.PrintFormat.Equals("76") || item.PrintFormat.Equals("76_L") || item.PrintFormat.Equals("76_R"))
                {
                    tableCell = new TableCell(new Paragraph(new Run(item.Time.Substring(5, 5))));
                    tableRow.Cells.Add(tableCell);
                }
                else
                {
                    tableCell = new TableCell(new Paragraph(new Run(item.Time)));
                    tableRow.Cells.Add(tableCell);
                }
                tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tableRow.Cells.Add(tableCell);
                tableCell = new TableCell(new Paragraph(new Run(item.Count)));
                tableRow.Cells.Add(tableCell);
                tableCell = new TableCell(new Paragraph(new Run(item.Payment.ToString())));
                tableRow.Cells.Add(tableCell);
                rowGrop.Rows.Add(tableRow);
            }

        }

    }
}
