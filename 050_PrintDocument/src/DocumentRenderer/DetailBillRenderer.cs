/*
 * Fills the "billList" row group of a detail-bill FlowDocument with one table row per bill entry,
 * after normalising the model's balance fields. Render picks a row layout for each entry. When the
 * locally configured customized list type names a template folder that holds a detail or team
 * detail bill XAML resource, that type chooses the layout; otherwise the entry's own PrintFormat
 * does. IsContainsCustomBill and IsContainsResource do the resource probe. Each private Render*
 * helper appends one row, and the order it adds cells in is the column order. Entries that match
 * no layout add no row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using MELREVIO.Server.NewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using PrintDocument.PrintModel;
using System.Drawing.Printing;
using Common;

namespace PrintDocument.DocumentRenderer
{
    public class DetailBillRenderer:IDocumentRenderer
    {
        /// <summary>
        /// Returns true only for a non-blank format outside the built-in set (76, 76_L, 76_R,
        /// HalfA4, One_ThirdA4) that has DetailBillDoc.xaml or TeamDetailBillDoc.xaml packed under
        /// Document/&lt;format&gt;/ in the PrintDocument assembly. The argument must be non-null
        /// because Trim is called on it; Render checks IsNullOrWhiteSpace before calling.
        /// </summary>
        private bool IsContainsCustomBill(string customedPrintFormat)
        {
            #region mines
            // Built-in names are compared after trimming, so " 76 " counts as built-in and returns
            // false without any resource probe.
            if (customedPrintFormat.Trim() == "" || customedPrintFormat.Trim() == "76" ||
                customedPrintFormat.Trim() == "76_L" || customedPrintFormat.Trim() == "76_R"||customedPrintFormat.Trim()=="HalfA4"||customedPrintFormat.Trim()=="One_ThirdA4")
            {
                return false;
            }
            string DetailBillRegisterDocName = "DetailBillDoc";//自定义单个账单
            string TeamDetailBillRegisterDocName = "TeamDetailBillDoc";//自定义团队账单
            // The path uses the untrimmed value; for "PrintFQ" it becomes
            // /PrintDocument;component/Document/PrintFQ/DetailBillDoc.xaml.
            string DetailBillDocPath = "/PrintDocument;component/Document/" + customedPrintFormat + "/" + DetailBillRegisterDocName + ".xaml";
            string TeamDetailBillDocPath = "/PrintDocument;component/Document/" + customedPrintFormat + "/" + TeamDetailBillRegisterDocName + ".xaml";
            // Either the single or the team template is enough to mark the format as custom.
            if (IsContainsResource(DetailBillDocPath) || IsContainsResource(TeamDetailBillDocPath))
            {
                return true;
            }
            #endregion
            return false;
        }

        /// <summary>
        /// Probes for a relative pack resource: a GetResourceStream call that completes counts as
        /// found, and any exception, whatever its cause, counts as not found.
        /// </summary>
        private bool IsContainsResource(string path)
        {
            bool hasResource = false;
            try
            {
                Application.GetResourceStream(new Uri(path, UriKind.Relative));
                hasResource = true;
            }
            catch (Exception)
            {
                hasResource = false;
            }
            return hasResource;
        }
        /// <summary>
        /// data must be a DetailBillPrintModel; for any other type the as-cast yields null and the
        /// first property access throws NullReferenceException.
        /// </summary>
        public void Render(FlowDocument doc, Object data)
        {
            //根据定制单据名称,取出定制单据属性列表
            string customedBillListType = LocalConfigProperties.GetLocalSettingCustomizedListType();
            DetailBillPrintModel fillModel = data as DetailBillPrintModel;
            decimal value = 0;

            //格式化余额
            if (string.IsNullOrEmpty(fillModel.Balanced)) fillModel.Balanced = fillModel.Balance;
            // Balanced holds the text to format and is seeded from Balance when empty.
            // GetBalanceStr returns the mark text and passes the parsed amount out through value.
            // Balance is then overwritten with that amount's decimal text, so afterwards Balance
            // holds a plain number while Balanced keeps the source text.
            fillModel.BalanceMark = BillRendererHelp.GetBalanceStr(fillModel.Balanced, out value);
            fillModel.Balance = value.ToString();
            // The template must name its TableRowGroup billList; otherwise rowGrop is null and the
            // first appended row throws.
            TableRowGroup rowGrop = doc.FindName("billList") as TableRowGroup;
            List<string> rooms = new List<string>();
            foreach (BillInfo item in fillModel.BillInfoList)
            {
                #region
                // The custom-template check runs again for every entry, with the same setting each
                // time. When it passes, every branch of the switch ends in continue, so the
                // PrintFormat switch below is skipped for that entry. A custom type with no case
                // of its own falls to default and adds no row.
                if (!string.IsNullOrWhiteSpace(customedBillListType)&&IsContainsCustomBill(customedBillListType))
                {
                    switch (customedBillListType)
                    {
                        //消费卡单据
                        case "PrintFQ":
                            {
                                RenderPrintFQ(rowGrop, item);
                                continue;
                            }
                        case "PrintQY":
                            {
                                RenderPrintQY(rowGrop, item);
                                continue;
                            }
                        case "PrintTY":
                            {
                                RenderPrintTY(rowGrop, item);
                                continue;
                            }
                        case "PrintJL":
                            {
                                RenderPrintJL(rowGrop, item);
                                continue;
                            }
                        case "PrintFY":
                            {
                                RenderPrintFY(rowGrop, item);
                                continue;
                            }
                        //多帐户汇总单据
                        case "PrintBDHZ":
                            {
                                rooms.Add(item.RoomNo);
                                RenderPrintBDHZ(rowGrop, item);
                                continue;
                            }
                        default:
                            continue;
                        // PrintDZ reuses the seven-column One_ThirdA4 layout.
                        case "PrintDZ":
                            {
                                RenderOne_ThirdA4(rowGrop, item);
                                continue;
                            }
                    }
                }
                // Reached only when no custom template applies. The entry's own PrintFormat
                // decides the layout, so entries in one bill can use different layouts, and an
                // unknown, blank or null format adds no row.
                switch (item.PrintFormat)
                {
                    case "76":
                        {
                            Render76(rowGrop, item);
                            break;
                        }
                    case "76_L":
                        {
                            Render76_L(rowGrop, item);
                            break;
                        }
                    case "76_R":
                        {
                            Render76_R(rowGrop, item);
                            break;
                        }
                    case "HalfA4":
                        {
                            RenderHalfA4(rowGrop, item);
                            break;
                        }
                    case "One_ThirdA4":
                        {
                            RenderOne_ThirdA4(rowGrop, item);
                            break;
                        }
                    default:
                        break;
                }
                #endregion
            }
        }
        /// <summary>
        /// Six columns: time, room, business item, details, count, money. A Time longer than 10
        /// characters is cut to the 11 characters starting at index 5, so such a Time needs at
        /// least 16 characters; with a yyyy-MM-dd HH:mm:ss layout that leaves MM-dd HH:mm. A Time
        /// of 10 characters or fewer is shown unchanged, and a null Time throws.
        /// </summary>
        private void RenderPrintJL(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            string time = item.Time;
            if (item.Time.Length > 10)
            {
                time = item.Time.Substring(5,11);
            }
            tableCell = new TableCell(new Paragraph(new Run(time)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Count)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Four columns: time, details, room, money. A Time longer than 10 characters is cut to its
        /// first 10, which for a yyyy-MM-dd HH:mm:ss value keeps only the date part.
        /// </summary>
        private static void RenderPrintFY(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            string time = item.Time;
            if (item.Time.Length > 10)
            {
                time = item.Time.Substring(0, 10);
            }
            tableCell = new TableCell(new Paragraph(new Run(time)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Four columns: full time, business item, details, and money with a ￥ prefix joined to the
        /// Money text as given.
        /// </summary>
        private static void RenderPrintBDHZ(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();

            tableCell = new TableCell(new Paragraph(new Run(item.Time)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run("￥" + item.Money)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Four columns with no time: room, business item, details, and ￥-prefixed money.
        /// </summary>
        private static void RenderPrintTY(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run("￥" + item.Money)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Seven columns: time, room, business item, details, count, money, operator, all shown as
        /// given; the same cell order as RenderOne_ThirdA4 and RenderHalfA4.
        /// </summary>
        private static void RenderPrintQY(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            tableCell = new TableCell(new Paragraph(new Run(item.Time)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Count)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Operator)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Four columns in the order time, details, money, business item. Only the money cell sets
        /// its own alignment, centred; the others keep what they inherit.
        /// </summary>
        private static void RenderPrintFQ(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            tableCell = new TableCell(new Paragraph(new Run(item.Time)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableCell.TextAlignment = TextAlignment.Center;
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Used both for the One_ThirdA4 format and the PrintDZ custom type; its layout matches
        /// RenderPrintQY and RenderHalfA4.
        /// </summary>
        private static void RenderOne_ThirdA4(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            tableCell = new TableCell(new Paragraph(new Run(item.Time)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Count)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Operator)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Seven columns identical to RenderPrintQY and RenderOne_ThirdA4, with times shown in
        /// full.
        /// </summary>
        private static void RenderHalfA4(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();

            tableCell = new TableCell(new Paragraph(new Run(item.Time)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Count)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Operator)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Same five-column row as Render76 and Render76_L: short time, description, room, count,
        /// money.
        /// </summary>
        private static void Render76_R(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();

            // Substring(5, 5) needs a Time of at least 10 characters and throws otherwise; for a
            // yyyy-MM-dd value it prints MM-dd.
            tableCell = new TableCell(new Paragraph(new Run(item.Time.Substring(5, 5))));
            tableRow.Cells.Add(tableCell);
            // For the seven listed BusinessItem values, the entry's details are shown instead of
            // the category name. Matching is exact and ordinal, so a value with extra spaces goes
            // to the else branch, and a null BusinessItem throws.
            if (item.BusinessItem.Equals("客房吧") || item.BusinessItem.Equals("赔偿") || item.BusinessItem.Equals("会议") || item.BusinessItem.Equals("电话")
                                || item.BusinessItem.Equals("餐饮") || item.BusinessItem.Equals("康乐") || item.BusinessItem.Equals("其他商品消费"))
            {
                tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            }
            else
            {
                tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            }
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Count)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Builds the same row as Render76_R and Render76.
        /// </summary>
        private static void Render76_L(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();

            tableCell = new TableCell(new Paragraph(new Run(item.Time.Substring(5, 5))));
            tableRow.Cells.Add(tableCell);
            if (item.BusinessItem.Equals("客房吧") || item.BusinessItem.Equals("赔偿") || item.BusinessItem.Equals("会议") || item.BusinessItem.Equals("电话")
                                || item.BusinessItem.Equals("餐饮") || item.BusinessItem.Equals("康乐") || item.BusinessItem.Equals("其他商品消费"))
            {
                tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            }
            else
            {
                tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            }
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Count)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
        /// <summary>
        /// Layout for the 76 format; as in Render76_R, Time must have at least 10 characters.
        /// </summary>
        private static void Render76(TableRowGroup rowGrop, BillInfo item)
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();

            tableCell = new TableCell(new Paragraph(new Run(item.Time.Substring(5, 5))));
            tableRow.Cells.Add(tableCell);
            if (item.BusinessItem.Equals("客房吧") || item.BusinessItem.Equals("赔偿") || item.BusinessItem.Equals("会议") || item.BusinessItem.Equals("电话")
                                || item.BusinessItem.Equals("餐饮") || item.BusinessItem.Equals("康乐") || item.BusinessItem.Equals("其他商品消费"))
            {
                tableCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
            }
            else
            {
                tableCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
            }
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Count)));
            tableRow.Cells.Add(tableCell);
            tableCell = new TableCell(new Paragraph(new Run(item.Money)));
            tableRow.Cells.Add(tableCell);
            rowGrop.Rows.Add(tableRow);
        }
    }
}
