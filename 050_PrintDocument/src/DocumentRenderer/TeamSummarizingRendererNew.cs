/*
 * Fills the "billList" row group of a team summary from a TeamSummarizingPrintModelS, after
 * normalising its balance the same way the detail bill renderer does. There are two row layouts.
 * When the customized list type is PrintXFJ and the document type is TEAMZHZD, rows have three
 * columns, and room charges show the list price struck through beside the amount paid. Otherwise
 * rows start with a time column shaped by the local list type, followed by item, count and
 * payment.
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
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.DocumentRenderer
{
    public class TeamSummarizingRendererNew : IDocumentRenderer
    {

        public void Render(FlowDocument doc, Object data)
        {
            TeamSummarizingPrintModelS fillModel = data as TeamSummarizingPrintModelS;
            // baseModel is the same object typed as BasePrintModelS; Balanced and DocType are read
            // and written through that type.
            BasePrintModelS baseModel = fillModel;
            decimal value = 0;

            //格式化余额
            if (string.IsNullOrEmpty(baseModel.Balanced)) baseModel.Balanced = fillModel.Balance;
            // An empty Balanced is seeded from Balance. GetBalanceStr returns the mark and the
            // parsed amount, and Balance is replaced by that amount's text.
            fillModel.BalanceMark = BillRendererHelp.GetBalanceStr(baseModel.Balanced, out value);
            fillModel.Balance = value.ToString();
            TableRowGroup rowGrop = doc.FindName("billList") as TableRowGroup;

            //根据定制单据名称,取出定制单据属性列表
            string listType = LocalConfigProperties.GetLocalSettingListType();
            // The listType read above comes from GetLocalSettingListType, a different setting from
            // the customized type tested on this line.
            if (LocalConfigProperties.GetLocalSettingCustomizedListType().Equals("PrintXFJ") && baseModel.DocType == "TEAMZHZD")
                foreach (BillInfoS item in fillModel.ConsumeList)
                {
                    TableRow tableRow = new TableRow();
                    TableCell tableCell = new TableCell();

                    tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                    tableRow.Cells.Add(tableCell);
                    tableCell = new TableCell(new Paragraph(new Run(item.Count)));
                    tableRow.Cells.Add(tableCell);
                    // For the 房费 item with, say, RoomPrice 300 and Payment 240, the cell reads 300
                    // struck through followed by " / 240". The TextBlock is added as an inline UI
                    // element so the strikethrough covers only the price.
                    if (item.BusinessItem == "房费")
                    {
                        TextBlock TB = new TextBlock();
                        TB.TextDecorations = TextDecorations.Strikethrough;
                        TB.Text = item.RoomPrice.ToString();
                        Run RN = new Run(" / " + item.Payment.ToString());
                        tableCell = new TableCell(new Paragraph {Inlines = { TB, RN } });
                    }
                    else
                        tableCell = new TableCell(new Paragraph(new Run(item.Payment.ToString())));
                    tableRow.Cells.Add(tableCell);
                    rowGrop.Rows.Add(tableRow);
                }
            else
                foreach (BillInfoS item in fillModel.ConsumeList)
                {
                    TableRow tableRow = new TableRow();
                    TableCell tableCell = new TableCell();
                    if (listType.Equals("76") || listType.Equals("76_L") || listType.Equals("76_R"))
                    {
                        // A null Time adds no time cell, so that row has one cell fewer and its
                        // other values sit one column to the left. For the 76 list types, a
                        // non-null Time needs at least 10 characters.
                        if (item.Time != null)
                        {
                            tableCell = new TableCell(new Paragraph(new Run(item.Time.Substring(5, 5))));
                            tableRow.Cells.Add(tableCell);
                        }
                    }
                    else
                    {
                        if (item.Time != null)
                        {
                            tableCell = new TableCell(new Paragraph(new Run(item.Time)));
                            tableRow.Cells.Add(tableCell);
                        }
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
