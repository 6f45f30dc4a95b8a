/*
 * Appends detail rows to the template's TableRowGroup named PrintHistoryDetailsList from a
 * PrintMainModel, one three-cell row of dish name, quantity and amount per detail line; everything
 * else on the page comes from template bindings.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.SvcModel.Print.RealPrint;

namespace ALMERO.FrontPrint.FrontDocumentRenderer
{
    public class BillAccountsCustomerRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            // Expects data to be a PrintMainModel and the template to name the row group, since
            // both results are used directly below.
            PrintMainModel printModel1 = data as PrintMainModel;
            TableRowGroup detailList = doc.FindName("PrintHistoryDetailsList") as TableRowGroup;
            foreach (var line in printModel1.PrintDetailsList)
            {
                // Lines with a blank dish name get no row at all; a null Number or TotalMoney
                // prints as an empty cell.
                if (!string.IsNullOrWhiteSpace(line.DishName))
                {
                    TableRow row = new TableRow();
                    TableCell cell = new TableCell();
                    cell = new TableCell(new Paragraph(new Run(line.DishName)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(line.Number == null ? "" : line.Number.ToString())));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(line.TotalMoney == null ? "" : line.TotalMoney)));
                    row.Cells.Add(cell);
                    detailList.Rows.Add(row);
                }
            }
        }
    }
}
