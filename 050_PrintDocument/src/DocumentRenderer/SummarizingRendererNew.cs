/*
 * Fills a team summary FlowDocument from a TeamSummarizingPrintModelS by appending rows to the
 * template's "billList" row group. It first normalises the balance fields on the model. The
 * customized list type setting, together with the invoice name or DocType, then picks one of four
 * row layouts. "PrintBTD" groups consumption by room through PrintBTD and GenRow, giving one
 * seven-cell summary row per room. The other layouts write one row per consumption entry, and the
 * print format setting only decides how the time column is shortened.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument.DocumentRenderer
{
    using System.Windows.Documents;

    public class SummarizingRendererNew : IDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            TeamSummarizingPrintModelS model = data as TeamSummarizingPrintModelS;

            decimal balance;
            // Balanced takes the signed Balance when empty. After labelling, Balance holds only
            // the absolute amount, so the sign survives only in Balanced and BalanceMark.
            if (string.IsNullOrEmpty(model.Balanced))
            {
                model.Balanced = model.Balance;
            }
            model.BalanceMark = BillRendererHelp.GetBalanceStr(model.Balanced, out balance);

            model.Balance = balance.ToString();

            TableRowGroup rowGrop = doc.FindName("billList") as TableRowGroup;

            string prnFormat = LocalConfigProperties.GetLocalSettingListType();
            string layout = LocalConfigProperties.GetLocalSettingCustomizedListType();
            // This check comes first and returns, so a "PrintBTD" document with the invoice name
            // "旅客退房结账单" never reaches the per-entry layouts. With any other invoice name,
            // "PrintBTD" falls through to the default layout.
            if (layout.Equals("PrintBTD") && ((BasePrintModelS)data).InvoiceName == "旅客退房结账单")
            {
                PrintBTD(rowGrop, model.ConsumeList, model.RoomNoList, model.Roomprice);
                return;
            }
            // These three-cell rows hold item, count and payment, with no time column.
            if (layout.Equals("PrintGS") && ((BasePrintModelS)data).DocType == "ZHZD")
            {
                //账户结账单 个性化打印 只打印消费项目、数量、结算金额 
                foreach (var bill in model.ConsumeList)
                {
                    TableRow item = new TableRow();
                    TableCell cell = new TableCell();                  
                    cell = new TableCell(new Paragraph(new Run(bill.BusinessItem)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.Count)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.Payment.ToString())));
                    item.Cells.Add(cell);
                    rowGrop.Rows.Add(item);
                } 
            }
            else if (layout.Equals("PrintXFJ") && ((BasePrintModelS)data).DocType == "ZHZD")
            {
                //账户结账单 个性化打印 XFJ
                foreach (var bill in model.ConsumeList)
                {
                    TableRow item = new TableRow();
                    TableCell cell = new TableCell();                                    
                    cell = new TableCell(new Paragraph(new Run(bill.BusinessItem)));
                    item.Cells.Add(cell);
                    cell = new TableCell(new Paragraph(new Run(bill.Count)));
                    item.Cells.Add(cell);
                    // For "房费" the payment cell shows RoomPrice struck through, then " / " and
                    // Payment, so 300 and 240 print a struck "300" followed by " / 240". The
                    // TextBlock is a UIElement, and the inline collection wraps it in an
                    // InlineUIContainer.
                    if (bill.BusinessItem == "房费")
                    {
                        System.Windows.Controls.TextBlock tb = new System.Windows.Controls.TextBlock();
                        tb.TextDecorations = System.Windows.TextDecorations.Strikethrough;
                        tb.Text = bill.RoomPrice.ToString();
                        Run r = new Run(" / " + bill.Payment.ToString());
                        cell = new TableCell(new Paragraph() {Inlines = {tb, r}});
                    }
                    else
                    {
                        cell = new TableCell(new Paragraph(new Run(bill.Payment.ToString())));
                    }
                 
                    item.Cells.Add(cell);
                    rowGrop.Rows.Add(item);
                }
            }
            else
            {
                if (layout.Equals("PrintBDHZ"))
                {
                    // RoomCount is the number of space-separated parts of RoomNoList, so "101 102
                    // 103" gives "3".
                    model.RoomCount = model.RoomNoList.Split(' ').ToArray().Count().ToString();
                }
                foreach (var bill in model.ConsumeList)
                {
                    TableRow item = new TableRow();
                    TableCell cell = new TableCell();
                    if (!string.IsNullOrWhiteSpace(bill.Time))
                    {
                        // The "76" formats show only the five characters from index 5 of Time, and
                        // the other formats show the full Time.
                        if (prnFormat.Equals("76") || prnFormat.Equals("76_L") || prnFormat.Equals("76_R"))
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

        /// <summary>
        /// 增加汇总单的个性化打印 将多个房间的不同价格打印到一排根据空格分隔即可
        /// </summary>
        /// <param name="rowGrop"></param>
        /// <param name="item"></param>
        /// <param name="roomList"></param>
        /// <param name="priceList"></param>
        private void PrintBTD(TableRowGroup rowGrop, List<BillInfoS> item, string roomList, string priceList)
        {
            // Room numbers and prices are paired by position. roomList "101 102" with priceList
            // "200 180" prints 101 at 200 and 102 at 180.
            List<string> roomNos = roomList.Split(' ').ToList();
            List<string> prices = priceList.Split(' ').ToList();
            List<string> changedNos;
            // Bills are removed from this copy as they are printed, which leaves the model's
            // ConsumeList untouched.
            List<BillInfoS> tempList = new List<BillInfoS>(item);
            for (int i = 0; i < roomNos.Count; i++)
            {
                // The first blank entry ends this pass. Bills for rooms listed after it are
                // printed in the next pass with the price "*".
                if (string.IsNullOrWhiteSpace(roomNos[i]))
                {
                    break;
                }

                List<BillInfoS> oriItem =
                        tempList.Where(x => { return x.RoomNo == roomNos[i]; }).
                        ToList();
                if (oriItem.Count != 0)
                {
                    tempList.RemoveAll(x => { return x.RoomNo == roomNos[i]; });
                    GenRow(oriItem, rowGrop, roomNos[i], prices[i]);
                } 
            }
            changedNos=new List<string>();

            // Collects each remaining non-empty RoomNo once, in order of first appearance. These
            // are rooms that have bills but no position in roomList.
            foreach (var x in tempList)
            {
                if (!string.IsNullOrEmpty(x.RoomNo) && !changedNos.Contains(x.RoomNo))
                {
                    changedNos.Add(x.RoomNo); 
                }          
            }

            for (int i = 0; i < changedNos.Count; i++)
            {
                List<BillInfoS> changedNoItem = tempList.Where(x => { return x.RoomNo == changedNos[i]; }).
                                ToList();

                if (changedNoItem.Count != 0)
                {
                    tempList.RemoveAll(x => { return x.RoomNo == changedNos[i]; });
                    GenRow(changedNoItem, rowGrop, changedNos[i], "*");
                } 
            }

            // After both passes, only bills with a null or empty RoomNo are left. They are summed
            // into one "团队总账" row, and only when roomList split into more than one part.
            if (tempList.Count > 0 && roomNos.Count > 1)
            {
                GenRow(tempList, rowGrop, "团队总账", "",true);
            }
        }

        /// <summary>
        /// Writes one seven-cell row: the room label, then price and days ("-" twice for the team
        /// row), then room charge, goods and compensation payments and their sum, each prefixed
        /// with "¥".
        /// </summary>
        private void GenRow(List<BillInfoS> tempList, TableRowGroup rowGrop, string room, string price, bool IsTeam = false)
        {
            TableRow item = new TableRow();
            TableCell cell = new TableCell();

            cell = new TableCell(new Paragraph(new Run(room)));
            item.Cells.Add(cell);

            // Days comes from the first "房费" bill alone, and is 0 when there is none.
            float roomdays = tempList.Where(x => { return x.BusinessItem == "房费"; }).FirstOrDefault() == null ? 0 : tempList.Where(x=> { return x.BusinessItem=="房费";}).FirstOrDefault().Days;
            if (!IsTeam)
            {
                cell = new TableCell(new Paragraph(new Run(price)));
                item.Cells.Add(cell);

                cell = new TableCell(new Paragraph(new Run(roomdays.ToString())));
                item.Cells.Add(cell);
            }
            else
            {
                cell = new TableCell(new Paragraph(new Run("-")));
                item.Cells.Add(cell);

                cell = new TableCell(new Paragraph(new Run("-")));
                item.Cells.Add(cell);
            }

            // Each amount is the Payment of the first bill with that item, and a missing bill or
            // null Payment counts as 0. Later bills with the same item are not added. For example,
            // 房费 200, 商品 15.5 and no 赔偿 print ¥200, ¥15.5, ¥0 and ¥215.5.
            decimal roomP = tempList.Where(x=> x.BusinessItem=="房费").FirstOrDefault() == null ? 0 : tempList.Where(x => x.BusinessItem == "房费").FirstOrDefault().Payment ?? 0;

            cell = new TableCell(new Paragraph(new Run("¥" + roomP)));
            item.Cells.Add(cell);

            decimal goodsP = tempList.Where(x=> x.BusinessItem=="商品").FirstOrDefault() == null ? 0 : tempList.Where(x => x.BusinessItem == "商品").FirstOrDefault().Payment ?? 0;
            cell = new TableCell(new Paragraph(new Run("¥" + goodsP)));
            item.Cells.Add(cell);

            decimal compP = tempList.Where(x=> x.BusinessItem=="赔偿").FirstOrDefault() == null ? 0 : tempList.Where(x => x.BusinessItem == "赔偿").FirstOrDefault().Payment ?? 0;
            cell = new TableCell(new Paragraph(new Run("¥" + compP)));
            item.Cells.Add(cell);

            decimal total = roomP + goodsP + compP;  
            cell = new TableCell(new Paragraph(new Run("¥" + total))); 
            item.Cells.Add(cell);

            rowGrop.Rows.Add(item);
        }
    }		
}
