/*
 * Appends one table row per detail entry of a unit account clear model to a flow document, with
 * cells for date, project name, number and money in that column order.
 */
using ALMERO.FrontPrint;
using ALMERO.SvcModel.Print.RealPrint;
using System.Windows;
using System.Windows.Documents;

namespace ALMERO.FrontPrint.FrontDocumentRenderer
{
    public class UnitAccountClearRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            // Data must be a UnitAccountClearModel; the as cast yields null for any other object.
            UnitAccountClearModel model = data as UnitAccountClearModel;
            // Rows go into the template's row group named PrintDetailsList, after any rows it
            // already holds.
            TableRowGroup traPrintDetails = doc.FindName("PrintDetailsList") as TableRowGroup;
            foreach (UnitAccountClearDetailModel detail in model.PrintDetailsList)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc = new TableCell(new Paragraph(new Run(detail.Date)));
                tr.Cells.Add(tc);
                tc = new TableCell(new Paragraph(new Run(detail.ProjectName)));
                tr.Cells.Add(tc);
                tc = new TableCell(new Paragraph(new Run(detail.Number.ToString())));
                tr.Cells.Add(tc);
                tc = new TableCell(new Paragraph(new Run(detail.Money.ToString())));
                tr.Cells.Add(tc);
                traPrintDetails.Rows.Add(tr);
            }
        }
    }
}
