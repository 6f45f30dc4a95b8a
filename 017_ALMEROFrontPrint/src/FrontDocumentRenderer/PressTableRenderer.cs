/*
 * Appends one row per detail line of a PrintMainModel to the template's TableRowGroup named
 * PrintDetailsList, with the dish name at size 15 and quantity and amount at size 14. A line that
 * carries a remark but no dish name becomes a single remark row instead, so remarks appear as rows
 * of their own in list order.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.SvcModel.Print.RealPrint;

namespace ALMERO.FrontPrint.FrontDocumentRenderer
{
    public class PressTableRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            PrintMainModel printModel1 = data as PrintMainModel;
            TableRowGroup detailList = doc.FindName("PrintDetailsList") as TableRowGroup;


            foreach (var line in printModel1.PrintDetailsList)
            {
                //加粗显示
                TableRow row = new TableRow();
                TableCell cell = new TableCell();
                // Remark text is printed only through the blank-dish-name branch; a line with both
                // a dish name and a remark shows just its three columns.
                if (!string.IsNullOrWhiteSpace(line.Remark))
                {
                    if (!string.IsNullOrWhiteSpace(line.DishName))
                    {
                        //第一列
                        cell = new TableCell(new Paragraph(new Run(line.DishName)));
                        row.Cells.Add(cell);
                        // The size is set after the cell is added; it still applies because the
                        // row holds this same cell object.
                        cell.FontSize = 15;
                        //第二列
                        cell = new TableCell(new Paragraph(new Run(line.Number.ToString())));
                        row.Cells.Add(cell);
                        cell.FontSize = 14;
                        //第三列
                        cell = new TableCell(new Paragraph(new Run(line.TotalMoney)));
                        row.Cells.Add(cell);
                        cell.FontSize = 14;
                    }
                    else
                    {
                        //合并两列，括号内为左缩进两个字符
                        cell = new TableCell(new Paragraph(new Run("   备注:" + line.Remark)));
                        cell.FontSize = 13;
                        // The remark cell spans all three columns at size 13, with leading spaces
                        // and the 备注: prefix as indentation.
                        cell.ColumnSpan = 3;
                        row.Cells.Add(cell);
                    }
                }
                else
                {
                    //第一列
                    cell = new TableCell(new Paragraph(new Run(line.DishName)));
                    cell.FontSize = 15;
                    row.Cells.Add(cell);
                    //第二列
                    cell = new TableCell(new Paragraph(new Run(line.Number.ToString())));
                    cell.FontSize = 14;
                    row.Cells.Add(cell);
                    //第三列
                    cell = new TableCell(new Paragraph(new Run(line.TotalMoney)));
                    cell.FontSize = 14;
                    row.Cells.Add(cell);
                }
                detailList.Rows.Add(row);
            }
        }
    }
}
