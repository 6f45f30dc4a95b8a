/*
 * Fills the detail bill table of a WPF FlowDocument from a DetailBillPrintModelS, choosing one of
 * many column layouts from two local print format settings. Render is the entry point. It
 * normalizes the balance fields, sorts the bill items by their Time text, finds the TableRowGroup
 * named billList and passes it to one row builder, which appends one TableRow per bill item.
 * Customized layouts apply to MXZD documents, two of them also apply to TEAMMXZD documents, and
 * every other case falls back to the standard format through PrintDefault. Some paths also write
 * back into the model: a room count, invoice data, a print count, and reformatted arrival,
 * departure and detail text.
 */
using System.Windows;
using System.Windows.Documents;
using System;
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using System.Linq;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using ServiceConnect = MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Utils;
namespace PrintDocument.DocumentRenderer
{
    /// <summary>
    /// Implements IDocumentRenderer and has no fields, so each Render call works only on the
    /// document and model passed to it. Cells use default TableCell settings, except for the money
    /// cell in RenderPrintFQ.
    /// </summary>
    public class DetailBillRendererNew : IDocumentRenderer
    {

        /// <summary>
        /// Decides whether a customized format has its own XAML bill templates. Blank text and the
        /// five standard names return false at once, without probing resources. Any other name
        /// becomes two component resource paths, and true means at least one of them exists. The
        /// argument must not be null, because Trim is called on it.
        /// </summary>
        private bool IsContainsCustomBill(string customedPrintFormat)
        {
            if (customedPrintFormat.Trim() == ""
                || customedPrintFormat.Trim() == "76"
                || customedPrintFormat.Trim() == "76_L"
                || customedPrintFormat.Trim() == "76_R"
                || customedPrintFormat.Trim() == "HalfA4"
                || customedPrintFormat.Trim() == "One_ThirdA4"
                )
            {
                return false;
            }
            string doc1 = "DetailBillDoc";
            string doc2 = "TeamDetailBillDoc";
            // Relative pack-style URIs into the PrintDocument assembly. For the name X, the first
            // is /PrintDocument;component/Document/X/DetailBillDoc.xaml and the second ends in
            // TeamDetailBillDoc.xaml.
            string doc1Path = "/PrintDocument;component/Document/" + customedPrintFormat + "/" + doc1 + ".xaml";
            string doc2Path = "/PrintDocument;component/Document/" + customedPrintFormat + "/" + doc2 + ".xaml";

            // One template is enough. The detail template is probed first, so the team template is
            // checked only when the detail one is missing.
            if (IsContainsResource(doc1Path) || IsContainsResource(doc2Path))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests for a resource by trying to open it. Application.GetResourceStream throws when the
        /// resource is missing, and any exception, whatever its cause, is reported as false. The
        /// returned stream is never read.
        /// </summary>
        private bool IsContainsResource(string path)
        {
            bool IsContainsResource = false;
            try
            {
                var sm = Application.GetResourceStream(new Uri(path, UriKind.Relative));
                IsContainsResource = true;
            }
            catch (Exception ex)
            {
                IsContainsResource = false;
            }
            return IsContainsResource;
        }

        /// <summary>
        /// data must be a DetailBillPrintModelS: the as cast gives null for any other type, and the
        /// first model access then throws. Rows appear only if the document holds a TableRowGroup
        /// named billList. Several model fields are rewritten, so rendering the same model a second
        /// time would reformat text that is already formatted.
        /// </summary>
        public void Render(FlowDocument doc, object data)
        {
            // There are two separate settings. The customized name (PrintFQ, PrintHKS and so on)
            // picks a special layout. The standard name (76, A4 1/2 and so on) is used whenever no
            // special layout applies.
            string printFormat = LocalConfigProperties.GetLocalSettingCustomizedListType();
            string standardPrintFormat = LocalConfigProperties.GetLocalSettingListType();

            DetailBillPrintModelS model = data as DetailBillPrintModelS;
            decimal balance = 0.0M;//若前面有负号就把负号去掉
            // Balanced is copied from Balance only when it is empty. This must happen before
            // Balance is overwritten two lines below, or the original balance text would be lost.
            if (string.IsNullOrEmpty(model.Balanced))//余额优化
            {
                model.Balanced = model.Balance;
            }
            // GetBalanceStr takes Balanced, returns the text stored in BalanceMark and hands back
            // a decimal through balance. Balance is then replaced by that decimal's default
            // ToString, while Balanced keeps the text it had.
            model.BalanceMark = BillRendererHelp.GetBalanceStr(model.Balanced, out balance);
            model.Balance = balance.ToString();

            // Null if the document has no element by that name, or if that element is not a
            // TableRowGroup. The builders would then throw as soon as they add their first row. An
            // empty item list adds no rows, so nothing throws in that case.
            TableRowGroup rowGrop = doc.FindName("billList") as TableRowGroup;
            // Sorting compares the Time strings, not parsed dates, so rows come out in time order
            // only if every Time value uses the same layout. The sorted list replaces
            // BillInfoList, so the later room count and the HKS totals see the same order.
            model.BillInfoList = model.BillInfoList.OrderBy(cc => cc.Time).ToList();
            // RenderPrintBDHZ fills this list in the first branch. The else branch builds it from
            // the bill items. Both branches then count the distinct rooms.
            List<string> roomNumList = new List<string>();

            // Customized layouts run here only for MXZD documents with a non-blank format. For
            // example, PrintHKS with DocType MXZD is handled in this switch, while PrintHKS with
            // DocType TEAMMXZD skips it and reaches the else branch.
            if (!string.IsNullOrWhiteSpace(printFormat) && model.DocType == "MXZD") //非套打自定义打印时
            {
                // Several names share a builder. PrintDZ uses the one-third A4 rows, and PrintDL
                // and PrintJH use the half A4 rows. An unknown name falls through to the standard
                // format via the default case.
                switch (printFormat)
                {
                    case "PrintFQ":
                        RenderPrintFQ(rowGrop, model.BillInfoList);
                        break;
                    case "PrintQY":
                        RenderPrintQY(rowGrop, model.BillInfoList);
                        break;
                    case "PrintTY":
                        RenderPrintTY(rowGrop, model.BillInfoList);
                        break;
                    case "PrintJL":
                        RenderPrintJL(rowGrop, model.BillInfoList);
                        break;
                    case "PrintFY":
                        RenderPrintFY(rowGrop, model.BillInfoList);
                        break;
                    case "PrintXY":
                        RenderPrintXY(rowGrop, model.BillInfoList);
                        break;
                    case "PrintBDHZ":
                        // roomNumList is filled by the builder as a side effect, one entry per
                        // bill item, so it must be passed in before the count below is taken.
                        RenderPrintBDHZ(rowGrop, model.BillInfoList, roomNumList);
                        // BookTel gets the number of distinct room numbers as text. Items in rooms
                        // 101, 101 and 102 give "2".
                        model.BookTel = roomNumList.Distinct().Count().ToString();
                        break;
                    case "PrintGS":
                        RenderPrintGS(rowGrop, model.BillInfoList);
                        break;
                    case "PrintDZ":
                        RenderOne_ThirdA4(rowGrop, model.BillInfoList);
                        break;
                    case "PrintMDL":
                        RenderPrintMDL(rowGrop, model.BillInfoList);
                        break;
                    case "PrintAP":
                        RenderPrintAP(rowGrop, model.BillInfoList);
                        break;
                    case "PrintDH":
                        RenderPrintDH(rowGrop, model.BillInfoList);
                        break;
                    case "PrintHKS":
                        // The HKS and JB builders take the whole model, not just the item list,
                        // because they also read totals or write invoice and print-count fields.
                        RenderPrintHKS(rowGrop, model);
                        break;
                    case "PrintDL":
                    case "PrintJH":
                        RenderHalfA4(rowGrop, model.BillInfoList);
                        break;
                    case "PrintJB":
                        RenderPrintJB(rowGrop, model);
                        break;
                    default:
                        PrintDefault(standardPrintFormat, rowGrop, model.BillInfoList);
                        break;
                }

            }
            else
            {
                // Outside the MXZD switch, PrintBDHZ and PrintTY only adjust model fields and add
                // no rows to billList. The room count here matches the one the switch computes
                // through RenderPrintBDHZ.
                if (printFormat == "PrintBDHZ")
                {
                    roomNumList = model.BillInfoList.Select(p => p.RoomNo).Distinct().ToList();
                    model.BookTel = roomNumList.Count.ToString();
                }
                else if (printFormat == "PrintTY")
                {
                    // Keeps the eleven characters that follow the first five. For text in the
                    // pattern yyyy-MM-dd HH:mm:ss this leaves MM-dd HH:mm. Both Arrival and
                    // Departure need at least sixteen characters.
                    model.Arrival = model.Arrival.Substring(5, 11);
                    model.Departure = model.Departure.Substring(5, 11);
                    string tS = model.TotalReceiptsDetails;
                    string oTS = model.OtherTotalDetails;
                    if (!string.IsNullOrWhiteSpace(tS))
                    {
                        // Drops the last character and wraps the rest in parentheses, so A,B,
                        // becomes (A,B). Null, empty or whitespace-only text is left unchanged.
                        model.TotalReceiptsDetails = '(' + tS.Remove(tS.Length - 1) + ')';
                    }
                    if (!string.IsNullOrWhiteSpace(oTS))
                    {
                        model.OtherTotalDetails = '(' + oTS.Remove(oTS.Length - 1) + ')';
                    }
                }
                else if (printFormat == "PrintHKS" && model.DocType == "TEAMMXZD")//团队明细单打印合开发来单打印格式
                {
                    RenderPrintHKS(rowGrop, model);
                }
                else if (printFormat == "PrintJB" && model.DocType == "TEAMMXZD")//团队明细单打印合开发来单打印格式
                {
                    RenderPrintJB(rowGrop, model);
                }
                else
                {
                    // Covers a blank customized format, any DocType other than MXZD that matched
                    // none of the cases above, and every unlisted format.
                    PrintDefault(standardPrintFormat, rowGrop, model.BillInfoList);
                }

            }

        }

        /// <summary>
        /// Seven cells per item: shortened time, room, bilingual business item, details, count,
        /// money and operator. The rows are identical to those of RenderPrintDH.
        /// </summary>
        void RenderPrintDL(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();
                // GetShortTimeString needs Time to have at least eight characters.
                tCell = new TableCell(new Paragraph(new Run(GetShortTimeString(item.Time))));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                // Eight known business item labels gain an English part; any other label prints
                // unchanged.
                tCell = new TableCell(new Paragraph(new Run(GetBusinessTypeEnglish(item.BusinessItem))));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Operator)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Builds the PrintDH rows with the same seven columns and the same formatting as
        /// RenderPrintDL. Each method has its own copy of the code, so editing one layout leaves
        /// the other unchanged.
        /// </summary>
        void RenderPrintDH(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();
                tCell = new TableCell(new Paragraph(new Run(GetShortTimeString(item.Time))));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(GetBusinessTypeEnglish(item.BusinessItem))));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Operator)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);

            }
        }


        /// <summary>
        /// Maps the standard format name to a builder. These names differ from those
        /// IsContainsCustomBill tests: A4 1/2 and A4 1/3 here, HalfA4 and One_ThirdA4 there. Any
        /// other value, including null or blank, adds no rows and leaves billList empty.
        /// </summary>
        private void PrintDefault(string printFormat, TableRowGroup rowGrop, List<BillInfoS> list)
        {
            switch (printFormat)
            {
                case "76":
                    Render76(rowGrop, list);
                    break;
                case "76_L":
                    Render76_L(rowGrop, list);
                    break;
                case "76_R":
                    Render76_R(rowGrop, list);
                    break;
                case "A4 1/2":
                    RenderHalfA4(rowGrop, list);
                    break;
                case "A4 1/3":
                    RenderOne_ThirdA4(rowGrop, list);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Six columns: time, room, item, details, count and money, with no operator column.
        /// </summary>
        void RenderPrintJL(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                string dateTime = item.Time;
                // Time text of ten characters or fewer, such as a bare date, prints whole. Longer
                // text keeps the eleven characters after the fifth, which needs at least sixteen
                // characters.
                if (item.Time.Length > 10)
                {
                    dateTime = item.Time.Substring(5, 11);
                }
                tCell = new TableCell(new Paragraph(new Run(dateTime)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Five columns in a different order: time, item, room, count and money; the details are
        /// not printed. Time is shortened the same way as in RenderPrintJL.
        /// </summary>
        void RenderPrintMDL(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                string dateTime = item.Time;
                if (item.Time.Length > 10)
                {
                    dateTime = item.Time.Substring(5, 11);
                }
                tCell = new TableCell(new Paragraph(new Run(dateTime)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Four columns: full time, item, details and money. The room is not a column. It is
        /// appended to the caller's roomNumList once per item, duplicates included, so the caller
        /// applies Distinct before counting.
        /// </summary>
        void RenderPrintBDHZ(TableRowGroup rowGrop, List<BillInfoS> list, List<string> roomNumList)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                tCell = new TableCell(new Paragraph(new Run(item.Time)));
                tRow.Cells.Add(tCell);


                tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                // The yen sign is placed in front of whatever text Money holds; the value is
                // neither formatted nor checked.
                tCell = new TableCell(new Paragraph(new Run("￥" + item.Money)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
                roomNumList.Add(item.RoomNo);
            }
        }

        /// <summary>
        /// Four columns: room, item, details and money with a yen sign, and no time column. The
        /// arrival, departure and detail reformatting for PrintTY happens only in Render's else
        /// branch, never alongside these rows.
        /// </summary>
        void RenderPrintTY(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run("￥" + item.Money)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Seven columns starting with the full, unshortened Time text, followed by room, item,
        /// details, count, money and operator.
        /// </summary>
        void RenderPrintQY(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();
                tCell = new TableCell(new Paragraph(new Run(item.Time)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Operator)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Four columns: date, details, room and money. Time text longer than ten characters keeps
        /// only its first ten, so for yyyy-MM-dd HH:mm:ss only yyyy-MM-dd is shown.
        /// </summary>
        void RenderPrintFY(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                string dateTime = item.Time;
                if (item.Time.Length > 10)
                {
                    dateTime = item.Time.Substring(0, 10);
                }
                tCell = new TableCell(new Paragraph(new Run(dateTime)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Four columns: short date, room and details joined in one cell, then the nullable
        /// SRPayment and JSPayment.
        /// </summary>
        void RenderPrintXY(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                // Puts the room number in brackets before the details, so room 101 with details X
                // gives [101]X.
                string R_N_BD = string.Format("[{0}]{1}", item.RoomNo, item.BusinessDetails);
                // A missing payment prints as 0.00. A present one uses decimal's default ToString,
                // which keeps the value's own scale, so 5 prints as 5 and 5.50 as 5.50.
                string srP = !item.SRPayment.HasValue ? "0.00" : item.SRPayment.Value.ToString();
                string jsP = !item.JSPayment.HasValue ? "0.00" : item.JSPayment.Value.ToString();
                string dateTime = item.Time;
                if (item.Time.Length > 10)
                {
                    // Keeps five characters starting at index 5, which is MM-dd for the pattern
                    // yyyy-MM-dd HH:mm:ss. Only text longer than ten characters is cut.
                    dateTime = item.Time.Substring(5, 5);
                }
                tCell = new TableCell(new Paragraph(new Run(dateTime)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(R_N_BD)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(srP)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(jsP)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Four columns: full time, details, money and then item. The money cell is the only cell
        /// in this class that gets its own alignment.
        /// </summary>
        void RenderPrintFQ(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                tCell = new TableCell(new Paragraph(new Run(item.Time)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tCell.TextAlignment = TextAlignment.Center;
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Seven columns: full Time, room, item, details, count, money and operator. Both the
        /// standard A4 1/3 format and the customized PrintDZ format use these rows.
        /// </summary>
        void RenderOne_ThirdA4(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                tCell = new TableCell(new Paragraph(new Run(item.Time)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Operator)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Drops the first five and the last three characters. A 19-character value in the pattern
        /// yyyy-MM-dd HH:mm:ss gives 19 - 8 = 11 characters, MM-dd HH:mm. Text under eight
        /// characters makes the length negative, and Substring then throws.
        /// </summary>
        private static string GetShortTimeString(string dateTimeString)
        {
            int len = dateTimeString.Length - 8;
            return dateTimeString.Substring(5, len);
        }

        /// <summary>
        /// Produces the same seven columns as RenderOne_ThirdA4. It serves the standard A4 1/2
        /// format, the PrintDL and PrintJH formats, and the row part of RenderPrintJB.
        /// </summary>
        void RenderHalfA4(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                tCell = new TableCell(new Paragraph(new Run(item.Time)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Operator)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Exact, case-sensitive matching against eight Chinese labels, each returned with an
        /// English part appended. Any other value, including null, comes back unchanged.
        /// </summary>
        private static string GetBusinessTypeEnglish(string businessType)
        {
            string businessTypeNew = null;
            if (businessType == "客房吧")
            {
                businessTypeNew = "客房吧 MINIBAR";
            }
            else if (businessType == "现金收款")
            {
                businessTypeNew = "现金收款 CASH";
            } 
            else if (businessType == "现金押金")
            {
                businessTypeNew = "现金押金 DEPOSIT";
            }
            else if (businessType == "微信收款")
            {
                // For the WeChat and Alipay entries the Chinese part also differs from the input,
                // so these results are not simply the input plus a suffix.
                businessTypeNew = "微信支付 WECHAT PAY";
            }
            else if (businessType == "支付宝收款")
            {
                businessTypeNew = "支付宝支付 ALIPAY PAY";
            }
            else if (businessType == "半日租")
            {
                businessTypeNew = "半日租 HALF DAY CHR";
            }
            else if (businessType == "全日租")
            {
                businessTypeNew = "全日租 DAY CHR";
            }
            else if (businessType == "加床费")
            {
                businessTypeNew = "加床费 BED CHR";
            }
            else
            {
                businessTypeNew = businessType;
            }
            return businessTypeNew;
        }

        /// <summary>
        /// Five columns for the standard 76_R format: MM-dd, item or details, room, count and
        /// money. Time is cut without a length check, so it must have at least ten characters.
        /// Render76, Render76_L and this method produce identical rows.
        /// </summary>
        private static void Render76_R(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                tCell = new TableCell(new Paragraph(new Run(item.Time.Substring(5, 5))));

                tRow.Cells.Add(tCell);

                // Only an exact match on this code prints the details in place of the item name.
                // RenderPrintHKS instead tests a shorter code with Contains.
                if (item.BusinessType == "YW-SR-XF-KFB")
                {
                    tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                }
                else
                {
                    tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                }
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);
                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);
                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);
                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Standard 76_L layout. Its rows, time cut and exact business type test are the same as in
        /// Render76_R.
        /// </summary>
        private static void Render76_L(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                tCell = new TableCell(new Paragraph(new Run(item.Time.Substring(5, 5))));
                tRow.Cells.Add(tCell);

                if (item.BusinessType == "YW-SR-XF-KFB")
                {
                    tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                }
                else
                {
                    tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                }
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);
                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);
                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);
                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Standard 76 layout. Its five columns match Render76_L and Render76_R, and Time again
        /// needs at least ten characters.
        /// </summary>
        private static void Render76(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();


                tCell = new TableCell(new Paragraph(new Run(item.Time.Substring(5, 5))));

                tRow.Cells.Add(tCell);

                if (item.BusinessType == "YW-SR-XF-KFB")
                {
                    tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                }
                else
                {
                    tCell = new TableCell(new Paragraph(new Run(item.BusinessItem)));
                }
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);
                tCell = new TableCell(new Paragraph(new Run(item.Count)));
                tRow.Cells.Add(tCell);
                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);
                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Only three columns: full time, details and money.
        /// </summary>
        void RenderPrintGS(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                tCell = new TableCell(new Paragraph(new Run(item.Time)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }

        /// <summary>
        /// Uses the same four columns and the same ten-character date cut as RenderPrintFY.
        /// </summary>
        void RenderPrintAP(TableRowGroup rowGrop, List<BillInfoS> list)
        {
            foreach (BillInfoS item in list)
            {
                TableRow tRow = new TableRow();
                TableCell tCell = new TableCell();

                string dateTime = item.Time;
                if (item.Time.Length > 10)
                {
                    dateTime = item.Time.Substring(0, 10);
                }
                tCell = new TableCell(new Paragraph(new Run(dateTime)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.BusinessDetails)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                tRow.Cells.Add(tCell);

                tCell = new TableCell(new Paragraph(new Run(item.Money)));
                tRow.Cells.Add(tCell);

                rowGrop.Rows.Add(tRow);
            }
        }


        /// <summary>
        /// Seven-column rows followed by three summary rows. An empty BillInfoList adds nothing,
        /// not even the summary rows. Each item gives time, text, count, unit price, room and the
        /// two payments.
        /// </summary>
        void RenderPrintHKS(TableRowGroup rowGrop, DetailBillPrintModelS model)
        {
            if (model.BillInfoList.Count > 0)
            {
                decimal TotalJSPayment = 0.00M;
                decimal TotalSRPayment = 0.00M;
                foreach (BillInfoS item in model.BillInfoList)
                {
                    TableRow tRow = new TableRow();
                    TableCell tCell = new TableCell();
                    tCell = new TableCell(new Paragraph(new Run(item.Time)));

                    tRow.Cells.Add(tCell);

                    // Items whose BusinessType contains YW-SR-XF show their details; all others
                    // show the item name. The same Contains test decides the count and price cells
                    // below and the goods subtotal.
                    tCell = new TableCell(new Paragraph(new Run(item.BusinessType.Contains("YW-SR-XF") ? item.BusinessDetails : item.BusinessItem)));

                    tRow.Cells.Add(tCell);

                    //数量和单价

                    if (item.BusinessType.Contains("YW-SR-XF"))
                    {
                        // Count and unit price are filled only for those items. Every other row
                        // gets two empty cells instead, so each row still has seven cells.
                        tCell = new TableCell(new Paragraph(new Run(item.Count)));
                        tRow.Cells.Add(tCell);


                        // Unit price = Money / Count. For example, 30 / 3 gives 10.00 and 15 / 1.5
                        // gives 10.00. A Count of "0" prints a unit price of 0.00.
                        decimal count = System.Convert.ToDecimal(item.Count);
                        // Convert.ToDecimal reads Count and Money as text in the current culture
                        // and throws FormatException if either is not a number.
                        decimal price = count == 0 ? 0 : System.Convert.ToDecimal(item.Money) / count;//消费单价

                        // The format string rounds to two places, so a Money of 10 with a Count of
                        // 3 prints 3.33.
                        tCell = new TableCell(new Paragraph(new Run(price.ToString("0.00"))));
                        tRow.Cells.Add(tCell);
                    }
                    else
                    {
                        tCell = new TableCell(new Paragraph(new Run("")));
                        tRow.Cells.Add(tCell);

                        tCell = new TableCell(new Paragraph(new Run("")));
                        tRow.Cells.Add(tCell);
                    }

                    tCell = new TableCell(new Paragraph(new Run(item.RoomNo)));
                    tRow.Cells.Add(tCell);

                    // Both payment cells use two decimals and show 0.00 when null, unlike
                    // RenderPrintXY, which keeps each decimal's own scale.
                    tCell = new TableCell(new Paragraph(new Run(!item.SRPayment.HasValue ? "0.00" : item.SRPayment.Value.ToString("0.00"))));
                    tRow.Cells.Add(tCell);

                    tCell = new TableCell(new Paragraph(new Run(!item.JSPayment.HasValue ? "0.00" : item.JSPayment.Value.ToString("0.00"))));
                    tRow.Cells.Add(tCell);

                    rowGrop.Rows.Add(tRow);

                    TotalSRPayment += !item.SRPayment.HasValue ? 0.00M : item.SRPayment.Value;
                    TotalJSPayment += !item.JSPayment.HasValue ? 0.00M : item.JSPayment.Value;

                }

                // First footer row: four blank cells, the total label in the fifth, and then
                // TotalConsumption and TotalReceipts copied from the model rather than recomputed
                // from the rows.
                TableRow foolRow = new TableRow();
                TableCell foolCell = new TableCell();

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("合计")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run(model.TotalConsumption)));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run(model.TotalReceipts)));
                foolRow.Cells.Add(foolCell);

                rowGrop.Rows.Add(foolRow);

                foolRow = new TableRow();
                foolCell = new TableCell();

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                string saleTotalName = "商品小计：";
                // Goods subtotal: the sum of Money over items whose BusinessType contains
                // YW-SR-XF. Money values 30 and 12.5 give 42.50. The label and amount share the
                // second cell, and five blank cells complete the seven.
                decimal saleTotalMon = model.BillInfoList.Where(p => p.BusinessType.Contains("YW-SR-XF"))
                                                     .Sum(p => Convert.ToDecimal(p.Money));
                foolCell = new TableCell(new Paragraph(new Run(saleTotalName + saleTotalMon.ToString("0.00"))));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                rowGrop.Rows.Add(foolRow);


                foolRow = new TableRow();
                foolCell = new TableCell();

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                string roomTotalName = "房费小计：";
                // The room charge subtotal works the same way for types containing YW-SR-FF. With
                // no such items the sum is zero and prints as 0.00.
                decimal roomTotalMon = model.BillInfoList.Where(p => p.BusinessType.Contains("YW-SR-FF"))
                       .Sum(p => Convert.ToDecimal(p.Money));

                foolCell = new TableCell(new Paragraph(new Run(roomTotalName + roomTotalMon.ToString("0.00"))));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                foolCell = new TableCell(new Paragraph(new Run("")));
                foolRow.Cells.Add(foolCell);

                rowGrop.Rows.Add(foolRow);
            }
        }

        /// <summary>
        /// Adds half A4 rows, then makes two service lookups by BillNo and writes invoice and
        /// print-count fields into the model. It adds no rows of its own beyond those. Every call
        /// goes to the hotel service twice, so rendering in this layout depends on that connection.
        /// </summary>
        void RenderPrintJB(TableRowGroup rowGrop, DetailBillPrintModelS model)
        {
            RenderHalfA4(rowGrop, model.BillInfoList); //详单样式

            THInvoiceRecords searchModel = new THInvoiceRecords();
            searchModel.OrderNo = model.BillNo;
            // The invoice search is keyed only by OrderNo, which is set to the model's bill
            // number.
            var list = ServiceConnect.HotelConnect.SearchHInvoiceRecords(searchModel, null).List;//搜索接当前订单号的最后一条发票信息

            // The record with the latest InvoiceDateTime wins. With no records, the three invoice
            // fields keep whatever the model already held.
            THInvoiceRecords info = list.OrderByDescending(p => p.InvoiceDateTime).FirstOrDefault();
            if (info != null)
            {
                model.InvoicesNo = info.InvoiceNo;
                model.InvoicesAmount = info.InvoiceAmount.ToString();
                model.InvoicesRemark = info.InvoiceRemark.ToString(); 
            }

            //接打印记录显示当前次数
            int pCount = 0;
            // Only reads the stored count and works out the number for the current print: a stored
            // 2 gives 3, and no record gives 1.
            THPrintCount pTHModel = ServiceConnect.HotelConnect.SearchTHPrintCount(new THPrintCount() { OrderNo = model.BillNo }).FirstOrDefault();
            if (pTHModel != null)//订单有打印
            {
                pCount = (int)pTHModel.PrintCount + 1;
            }
            else//第一次打印
            {
                pCount = 1;
            }
            model.PrintCount = pCount;
            // PrintJB is set on every call, whether or not an invoice record was found.
            model.PrintJB = true;
        }
    }
}
