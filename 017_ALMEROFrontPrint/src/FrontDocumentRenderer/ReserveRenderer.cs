/*
 * Appends a four-column row to PrintHistoryDetailsList for each detail line of a PrintMainModel:
 * dish name, quantity, unit name and remark, with null values shown as empty text.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.SvcModel.Print.RealPrint;

namespace ALMERO.FrontPrint.FrontDocumentRenderer
{
    public class ReserveRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            PrintMainModel printModel1 = data as PrintMainModel;
            TableRowGroup detailList = doc.FindName("PrintHistoryDetailsList") as TableRowGroup;


            // Lines are not filtered on dish name here, so every detail line, even a blank one,
            // produces a row.
            foreach (var line in printModel1.PrintDetailsList)
            {
                //加粗显示
                TableRow row = new TableRow();
                TableCell cell = new TableCell();
                //第一列
                cell = new TableCell(new Paragraph(new Run(line.DishName == null ? "" : line.DishName)));
                row.Cells.Add(cell);
                //第二列
                cell = new TableCell(new Paragraph(new Run(line.Number == null ? "" : line.Number.ToString())));
                row.Cells.Add(cell);
                //第三列
                cell = new TableCell(new Paragraph(new Run(line.UnitName == null ? "" : line.UnitName)));
                row.Cells.Add(cell);
                //第四列
                cell = new TableCell(new Paragraph(new Run(line.Remark == null ? "" : line.Remark.ToString())));
                row.Cells.Add(cell);
                detailList.Rows.Add(row);
            }
        }
    }
}
