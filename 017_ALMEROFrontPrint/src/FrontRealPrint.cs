/*
 * Prints documents from data models. FrontPrint maps a renderer name to an IDocumentRenderer and
 * leaves it null for unlisted names, so those pages are filled by template bindings only.
 * RealPrint chooses a XAML template from the model's DocName and paper format. It then either
 * opens FrontPrintPreviewWindow, where the serial number is assigned when the user prints, or
 * assigns the serial number itself and writes the document straight to the configured printer
 * queue. In either case a background thread then records the print history through FrontConnect.
 * SaveSerialNo fills InvoiceNo only when it is empty, so repeated prints of one model keep one
 * serial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Print.PrintSetting;
using ALMERO.SvcModel.Print.RealPrint;
using log4net;
using System.Printing;
using System.Windows.Xps;
using System.Windows;
using System.Windows.Threading;
using ALMERO.FrontPrint.FrontDocumentRenderer;

namespace ALMERO.FrontPrint
{
    public class FrontRealPrint
    {
        /// <summary>
        /// Shared logger used by the history thread to record save failures.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(FrontRealPrint));

        /// <summary>
        /// 前厅打印
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel">对应的打印的数据模型</param>
        /// <param name="rendererName">对应的打印的渲染事件</param>
        public static void FrontPrint<T>(T printModel, string rendererName)
        {
            // Unlisted names, including BreakfastRenderer, leave renderer null; RealPrint still
            // prints, with content from template bindings only.
            IDocumentRenderer renderer = null;
            switch (rendererName)
            {
                case "PressTableRenderer":
                    renderer = new PressTableRenderer();
                    break;
                case "BillAccountsCustomerRenderer":
                    renderer = new BillAccountsCustomerRenderer();
                    break;
                case "BillAccountsRenderer":
                    renderer = new BillAccountsRenderer();
                    break;
                case "UnitAdvanceReceived":
                    renderer = new UnitAdvanceReceivedRenderer();
                    break;
                case "UnitAccountClearing":
                    renderer = new UnitAccountClearRenderer();
                    break;
                case "ShiftRenderer":
                    renderer = new ShiftRenderer();
                    break;
                case "MemberRechargeRenderer":
                    renderer = new MemberRechargeRenderer();
                    break;
                case "MemberPointExchangeRenderer":
                    renderer = new MemberPointExchangeRenderer();
                    break;
                case "DepositRenderer":
                    renderer = new DepositRenderer();
                    break;
                case "ReserveRenderer":
                    renderer = new ReserveRenderer();
                    break;
            }
            RealPrint(printModel, renderer, rendererName);
        }

        /// <summary>
        /// 实现打印
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel">对应的打印的数据模型</param>
        /// <param name="renderer">对应的打印的渲染事件</param>
        private static void RealPrint<T>(T printModel, IDocumentRenderer renderer, string rendererName)
        {
            try
            {
                // 早餐券（016 BreakfastManagementVM 的 BreakFastPrintMode）只是 BasePrintModel，不是 PrintMainModel：
                // 共有的成员按 BasePrintModel 取，点菜、结账单才有的按 PrintMainModel 取。
                BasePrintModel printModel1 = printModel as BasePrintModel;
                PrintMainModel printMain = printModel as PrintMainModel;
                // The opening image is set by default and cleared when system parameter C_SYY has
                // FirstValue "1"; Single() requires exactly one matching parameter row and throws
                // otherwise.
                printModel1.SoftOpeningSource76 = "/ALMERO.Resources;component/Images/softOpening.png";
                //判断是否存在开业语
                if (FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = Constants.C_SYY, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).Single().FirstValue == "1")
                {
                    printModel1.SoftOpeningSource76 = null;
                }

                // PrintFormat null or 1 selects 76, 2 selects A4 and 0 selects 58; any other value
                // leaves printType empty, and GetPrintFormatAndTemplate then returns null.
                var printType = "";
                if (printModel1.PrintFormat == null || printModel1.PrintFormat == 1)
                {
                    printType = "76";
                }
                else if (printModel1.PrintFormat == 2)
                {
                    printType = "A4";
                }
                else if (printModel1.PrintFormat == 0)
                {
                    printType = "58";
                }
                //获取打印模板路径
                var PrintFormat = GetPrintFormatAndTemplate(printModel1.DocName, printType);
                //判断是view模式打印还是默认设置打印机
                var useway = "1";
                if (printMain == null || printMain.PrintType == null)
                {
                    useway = printMain != null && printMain.IsMoveChooseDishPrint ? "0" : FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = Constants.PRINTYL, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault().FirstValue;
                }
                else
                {
                    useway = printMain.PrintType.ToString();
                }
                if (useway == "1")
                {
                    // The document is rendered here and passed in, so the window skips its own
                    // load. SaveSerialNo is passed as the callback, so no serial is assigned
                    // unless the user confirms printing.
                    FlowDocument fd = FlowDocumentRender.FolwDocumentAndRender(PrintFormat, printModel, renderer);
                    FrontPrintPreviewWindow frp = new FrontPrintPreviewWindow();
                    frp.Innit(PrintFormat, printModel, renderer, fd, SaveSerialNo);
                    // 弹出一个显示打印的Preview 的Dialog Window
                    frp.ShowDialog();
                }
                else if (useway == "0")
                {
                    PrintQueueCollection queues = new PrintQueueCollection();
                    string selectedPrinterName = "";
                    var orderprintcopies = "0";
                    // Each renderer name picks a configured printer and copy count: order settings
                    // for PressTable, MemberRecharge, Deposit, Reserve and Breakfast, and bill
                    // settings for the two bill and two unit cases. ShiftRenderer uses shift
                    // settings, and MemberPointExchangeRenderer uses the shift printer with order
                    // copies. Unlisted names keep an empty printer name and copies 0.
                    switch (rendererName)
                    {
                        case "PressTableRenderer":
                            selectedPrinterName = PrintSetConfig.GetOrderPrint();
                            orderprintcopies = PrintSetConfig.GetOrderCopies();
                            break;
                        case "BillAccountsCustomerRenderer":
                            selectedPrinterName = PrintSetConfig.GetBillPrint();
                            orderprintcopies = PrintSetConfig.GetBillCopies();
                            break;
                        case "BillAccountsRenderer":
                            selectedPrinterName = PrintSetConfig.GetBillPrint();
                            orderprintcopies = PrintSetConfig.GetBillCopies();
                            break;
                        case "UnitAdvanceReceived":
                            selectedPrinterName = PrintSetConfig.GetBillPrint();
                            orderprintcopies = PrintSetConfig.GetBillCopies();
                            break;
                        case "UnitAccountClearing":
                            selectedPrinterName = PrintSetConfig.GetBillPrint();
                            orderprintcopies = PrintSetConfig.GetBillCopies();
                            break;
                        case "ShiftRenderer":
                            selectedPrinterName = PrintSetConfig.GetShiftPrint();
                            orderprintcopies = PrintSetConfig.GetShiftCopies();
                            break;
                        case "MemberRechargeRenderer":
                            selectedPrinterName = PrintSetConfig.GetOrderPrint();
                            orderprintcopies = PrintSetConfig.GetOrderCopies();
                            break;
                        case "MemberPointExchangeRenderer":
                            selectedPrinterName = PrintSetConfig.GetShiftPrint();
                            orderprintcopies = PrintSetConfig.GetOrderCopies();
                            break;
                        case "DepositRenderer":
                            selectedPrinterName = PrintSetConfig.GetOrderPrint();
                            orderprintcopies = PrintSetConfig.GetOrderCopies();
                            break;
                        case "ReserveRenderer":
                            selectedPrinterName = PrintSetConfig.GetOrderPrint();
                            orderprintcopies = PrintSetConfig.GetOrderCopies();
                            break;
                        // 早餐券：016 BreakfastManagementVM.Print 先查点菜单打印机已设，直接打印时用点菜单打印机与份数
                        case "BreakfastRenderer":
                            selectedPrinterName = PrintSetConfig.GetOrderPrint();
                            orderprintcopies = PrintSetConfig.GetOrderCopies();
                            break;
                    }

                    // A name containing \\ is treated as a network printer and split at the last
                    // backslash: \\srv\q1 gives server \\srv and queue q1. A failure to connect to
                    // the server is rethrown with a message about the print spooler service.
                    if (selectedPrinterName.Contains(@"\\"))
                    {
                        var last = selectedPrinterName.LastIndexOf("\\");
                        var printername = selectedPrinterName.Substring(0, last);
                        selectedPrinterName = selectedPrinterName.Substring(last + 1, selectedPrinterName.Length - last - 1);
                        try
                        {
                            queues = new PrintServer(printername).GetPrintQueues();
                        }
                        catch (Exception)
                        {
                            throw new Exception("找不到Print Spooler服务,请手动启动打印服务！");
                        }
                    }
                    else
                    {
                        PrintServer sv = new LocalPrintServer();
                        queues = sv.GetPrintQueues();
                    }
                    // Queue names are matched exactly first, then against the configured name in
                    // upper case; no match throws an exception naming the printer.
                    PrintQueue selectiprinter = queues.FirstOrDefault(p => p.Name == selectedPrinterName);
                    if (selectiprinter == null)
                    {
                        selectiprinter = queues.FirstOrDefault(p => p.Name == selectedPrinterName.ToUpper());
                    }
                    if (selectiprinter != null)
                    {
                        var pt = new PrintTicket();
                        // Convert.ToInt32 throws FormatException if the configured copy count is
                        // not a number.
                        pt.CopyCount = Convert.ToInt32(orderprintcopies);
                        XpsDocumentWriter xpswriter = PrintQueue.CreateXpsDocumentWriter(selectiprinter);
                        // The serial number is assigned before rendering so the document's
                        // bindings show the new InvoiceNo.
                        SaveSerialNo(printModel);
                        FlowDocument doc1 = FlowDocumentRender.FolwDocumentAndRender(PrintFormat, printModel, renderer);
                        // Invoke on the current thread's dispatcher blocks until the write has run
                        // at ApplicationIdle priority, with the PrintTicket carrying the copy
                        // count.
                        Dispatcher.CurrentDispatcher.Invoke(new Action<XpsDocumentWriter, DocumentPaginator>((_writer, _paginator) =>
                        {
                            _writer.Write(_paginator, pt);
                        }), DispatcherPriority.ApplicationIdle, xpswriter, (doc1 as IDocumentPaginatorSource).DocumentPaginator);
                    }
                    else
                    {
                        throw new Exception("没有找到" + selectedPrinterName + "打印机!请重新设置打印机！");
                    }
                }
                // History is saved on a background thread at highest priority, so the caller is
                // not blocked and the thread does not keep the process alive.
                var t = new Thread(new ParameterizedThreadStart(SavePrintThreadMethod));
                t.IsBackground = true;
                t.Priority = ThreadPriority.Highest;
                t.Start(printModel1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 根据打印机类型与String匹配,获取打印xml路径
        /// </summary>
        /// <param name="printFormat"></param>
        /// <returns></returns>
        private static string GetPrintFormatAndTemplate(string docName, string printFormat)
        {
            // Example: docName Bill with format 76 gives
            // /ALMERO.FrontPrint;component/FrontPrintDocument/76/Bill.xaml; any format other than
            // 58, 76 or A4 returns null.
            String templeteString = null;
            switch (printFormat)
            {
                case "58":
                    templeteString = "/ALMERO.FrontPrint;component/FrontPrintDocument/58/" + docName + ".xaml";
                    break;
                case "76":
                    templeteString = "/ALMERO.FrontPrint;component/FrontPrintDocument/76/" + docName + ".xaml";
                    break;
                case "A4":
                    templeteString = "/ALMERO.FrontPrint;component/FrontPrintDocument/A4/" + docName + ".xaml";
                    break;
            }
            return templeteString;
        }

        /// <summary>
        /// 保存打印流水信息(一个线程)
        /// </summary>
        /// <param name="objParam"></param>
        private static void SavePrintThreadMethod(object objParam)
        {
            try
            {
                // This cast needs a PrintMainModel; any other model throws InvalidCastException
                // here, which the catch logs, so no history is saved for it.
                PrintMainModel printModel1 = (PrintMainModel)objParam;

                //关系信息（锁定单）
                List<YPFrontPrintRelatedModel> printrelatedlist = new List<YPFrontPrintRelatedModel>();
                // One related record per DataID code links the order number to that code.
                foreach (var code in printModel1.DataID.ToList())
                {
                    printrelatedlist.Add(new YPFrontPrintRelatedModel
                    {
                        BillNo = printModel1.OrderNo,
                        RelatedCode = code,
                        HotelCode = User.GetUser().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode
                    });
                }
                // The history header and its related records are sent together in one
                // SavePrintInfo call.
                FrontConnect.SavePrintInfo(new YPFrontPrintHistoryModel()
                {
                    BillType = printModel1.PrintBillType,
                    BillNo = printModel1.OrderNo,
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                }, printrelatedlist);
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, because an unhandled exception on a worker
                // thread ends the process.
                log.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// 写入打印流水号
        /// </summary>
        /// <param name="objParam"></param>
        private static void SaveSerialNo(object objParam)
        {
            BasePrintModel printModel1 = (BasePrintModel)objParam;
            // A new serial is fetched from SysConnect by DocType only when InvoiceNo is empty, so
            // printing the same model again keeps its first number.
            if (string.IsNullOrEmpty(printModel1.InvoiceNo))
            {
                printModel1.InvoiceNo = SysConnect.GetSerialCode(printModel1.DocType);
            }
        }
    }
}
