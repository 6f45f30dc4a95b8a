/*
 * Fills a bill document from a PrintMainModel in three passes. Detail lines with a dish name
 * become three-column rows in PrintHistoryDetailsList. Each checkout entry becomes a row in
 * printCollectionDetailsList. Each non-empty XAML string in PrintBillSettingsList is parsed into a
 * Section and appended to the FlowDocument named printArea. The two row groups and printArea must
 * exist in the template for these passes to run.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using ALMERO.SvcModel.Print.RealPrint;

namespace ALMERO.FrontPrint.FrontDocumentRenderer
{
    public class BillAccountsRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            PrintMainModel printModel1 = data as PrintMainModel;
            TableRowGroup detailList = doc.FindName("PrintHistoryDetailsList") as TableRowGroup;
            //账单明细信息
            foreach (var line in printModel1.PrintDetailsList)
            {
                if (!string.IsNullOrWhiteSpace(line.DishName))
                {
                    TableRow row = new TableRow();
                    TableCell cell = new TableCell();
                    cell = new TableCell(new Paragraph(new Run(line.DishName == null ? "" : line.DishName)));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(line.Number == null ? "" : line.Number.ToString())));
                    row.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(line.TotalMoney == null ? "" : line.TotalMoney.ToString())));
                    row.Cells.Add(cell);
                    detailList.Rows.Add(row);
                }
            }
            //收款明细
            TableRowGroup collectionDetailList = doc.FindName("printCollectionDetailsList") as TableRowGroup;
            // Each checkout entry gets a payment-name cell and, where one applies, a detail cell,
            // so a row holds one or two cells.
            foreach (var item in printModel1.CheckOutDetail)
            {
                TableRow row = new TableRow();
                TableCell cell = new TableCell();
                // When the detail mentions 挂团队账, that text replaces 挂房账 in the item name shown in
                // the first cell.
                if (item.BusinessDetail.Contains("挂团队账"))
                {
                    cell = new TableCell(new Paragraph(new Run(item.BusinessItem.Replace("挂房账", "挂团队账"))));
                    row.Cells.Add(cell);
                }
                else
                {
                    cell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                    row.Cells.Add(cell);
                }
                // An item that is exactly 现金 gets no second cell.
                if (item.BusinessItem != "现金")
                {
                    if (item.BusinessItem.Contains("其他"))
                    {
                        cell = new TableCell(new Paragraph(new Run(item.BusinessDetail.ToString())));
                        row.Cells.Add(cell);
                    }
                    else
                    {
                        // Splitting on both brackets puts the text inside the first pair in
                        // element 1: abc(123) gives [abc, 123, ""] and prints 123. With no bracket
                        // only one element comes back and no second cell is added.
                        var split = item.BusinessDetail.Split('(', ')');
                        if (split.Count() > 1)
                        {
                            cell = new TableCell(new Paragraph(new Run(split[1].ToString())));
                            row.Cells.Add(cell);
                        }
                    }
                }
                collectionDetailList.Rows.Add(row);
            }

            foreach (var item in printModel1.PrintBillSettingsList)
            {
                // Double quotes become single quotes before parsing, which XAML accepts for
                // attribute values; empty strings are skipped.
                string settingXaml = item.Replace("\"", "'");
                if (!string.IsNullOrEmpty(settingXaml))
                {
                    byte[] byteArray = Encoding.UTF8.GetBytes(settingXaml);
                    using (MemoryStream mem = new MemoryStream(byteArray))
                    {
                        // Mapping the default prefix to the WPF presentation namespace and x to
                        // the XAML namespace lets stored snippets omit xmlns declarations.
                        ParserContext context = new ParserContext();
                        context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                        context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                        Section sec = XamlReader.Load(mem, context) as Section;
                        (doc.FindName("printArea") as FlowDocument).Blocks.Add(sec);
                    }
                }
            }
        }
    }
}
