/*
 * Reads a ShiftPrintModel and appends one three-column row per ReceivablesInfoList entry to the
 * TableRowGroup named receivablesInfoList: business type name, count and total money.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.SvcModel.Print.RealPrint;

namespace ALMERO.FrontPrint.FrontDocumentRenderer
{
    public class ShiftRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            ShiftPrintModel printModel1 = data as ShiftPrintModel;
            TableRowGroup detailList = doc.FindName("receivablesInfoList") as TableRowGroup;
            //交班收款明细
            foreach (var line in printModel1.ReceivablesInfoList)
            {
                TableRow row = new TableRow();
                TableCell cell = new TableCell();
                //第一列
                cell = new TableCell(new Paragraph(new Run(line.BusinessTypeName)));
                row.Cells.Add(cell);
                //第二列
                cell = new TableCell(new Paragraph(new Run(line.CountNumber.ToString())));
                row.Cells.Add(cell);
                //第三列
                cell = new TableCell(new Paragraph(new Run(line.TotalMoney.ToString())));
                row.Cells.Add(cell);
                detailList.Rows.Add(row);
            }
        }
    }
}
