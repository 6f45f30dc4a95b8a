/*
 * Prints a stock bill. FrontPrint chooses a table renderer by name; RealPrint fills the model's
 * header data, loads the XAML template for the configured paper size, and either opens a modal
 * preview or sends the document to a local or network printer. Settings come from StockPrintConfig
 * on every call, and the user, hotel and printer source come from StockUsers. Unless printing
 * stops early because no printer is found, a background thread then saves the print history
 * through StockConnect.
 */
using ALMERO.Common;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.StockPrint.StockDocumentRenderer;
using StockModels.ModelSet;
using StockModels.PrintModel;
using System;
using System.Collections.Generic;
using System.Printing;
using System.Threading;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Windows.Xps;
using MELREVIO.Server.Models.Hotel;
using ALMERO.SvcModel.Print.PrintSetting;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.NotificationShowMessage;
using System.Linq;

namespace ALMERO.StockManage.StockPrint
{
    public class StockRealPrint
    {
        /// <summary>
        /// 前台打印票据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel">打印model实例</param>
        public static void FrontPrint<T>(T printModel, string rendererName) where T : StockPrintModelBase
        {
            // An unknown name leaves the renderer null, so the template prints from its bindings
            // alone and no goods rows are added.
            IStockDocumentRenderer renderer = null;
            switch (rendererName)
            {
                case "GoodsInRenderer":
                    renderer = new GoodsInRenderer();
                    break;
                case "GoodsReturnRenderer":
                    renderer = new GoodsReturnRenderer();
                    break;
                case "GoodsOutRenderer":
                    renderer = new GoodsOutRenderer();
                    break;
                case "GoodsAllocateRenderer":
                    renderer = new GoodsAllocateRenderer();
                    break;
                case "GoodsAdjustRenderer":
                    renderer = new GoodsAdjustRenderer();
                    break;
                case "DrawingOutRenderer":
                    renderer = new DrawingOutRenderer();
                    break;
                default:
                    break;
            }
            RealPrint(printModel, renderer, rendererName);
        }

        /// <summary>
        /// 格式化打印
        /// </summary>
        /// <typeparam name="T">model类型</typeparam>
        /// <param name="printModel">数据源</param>
        /// <param name="renderer">最后渲染模块</param>
        /// <param name="rendererName">呈现内容名称</param>
        private static void RealPrint<T>(T printModel, IStockDocumentRenderer renderer, string rendererName) where T : StockPrintModelBase
        {
            try
            {
                (printModel as BasePrintModel).LogoSourceA4 = null;
                (printModel as BasePrintModel).LogoSource76 = null;
                (printModel as BasePrintModel).QRSource76 = null;
                (printModel as BasePrintModel).SoftOpeningSourceA4 = null;
                // Logo and QR images are cleared just above. The W-BILL system parameter for the
                // current hotel and site is stored in ExtendInfo; Single throws unless exactly one
                // row matches, which stops the whole print.
                printModel.ExtendInfo = StockConnect.SearchSysParameterForList(new StockSysParaModel { Code = "W-BILL", HotelCode = StockUsers.GetStockUser().HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode }).Single().FirstValue;

                //格式化输出酒店名
                (printModel as BasePrintModel).HotelName = StockUsers.GetStockUser().SiteName;
                // The header name defaults to the site name; printer source PMS replaces it with
                // the hotel name, and CY keeps the site name. A null Source makes Equals throw.
                if (StockUsers.GetStockPrinter().Source.Equals("CY"))
                {
                    //格式化输出酒点名
                    (printModel as BasePrintModel).HotelName = StockUsers.GetStockUser().SiteName;
                }
                else if (StockUsers.GetStockPrinter().Source.Equals("PMS"))
                {
                    //格式化输出酒店名
                    (printModel as BasePrintModel).HotelName = StockUsers.GetStockUser().HotelName;
                }

                // Paper type 58, 76 or A4 picks the template folder. Any other value gives a null
                // template name, and building the Uri in the loader then throws.
                string printFormat = StockPrintConfig.GetPrintDocType();
                string strTmplName = GetPrintFormatAndTemplate((printModel as BasePrintModel).DocName, printFormat);

                // 选择模板，将数据填充到模板中，生成document
                FlowDocument doc = FlowDocumentRender.FolwDocumentAndRender<T>(strTmplName, printModel, renderer);

                // 选择打印方式：打印预览或者直接打印
                string printPreview = StockPrintConfig.GetPrintPreview();
                // Preview setting "1" shows a modal preview and "0" prints directly. Any other
                // value prints nothing but still saves history below.
                if (printPreview == "1")
                {
                    // 弹出打印预览
                    StockPrintPreviewWindow spp = new StockPrintPreviewWindow();
                    spp.Innit(strTmplName, printModel, renderer, doc);
                    spp.ShowDialog();

                }
                else if (printPreview == "0")
                {
                    // 直接打印
                    string selectedPrinterName = StockPrintConfig.GetPrinterName();
                    // An empty printer setting returns before the history save.
                    if (string.IsNullOrWhiteSpace(selectedPrinterName))
                    {
                        NotificationShow.ShowWarningBox($"没有找到{selectedPrinterName}打印机!请重新设置打印机！");
                        return;
                    }
                    string copies = StockPrintConfig.GetPrintCopies();
                    IEnumerable<PrintQueue> printList;
                    // A name that contains two backslashes is treated as a network printer: the
                    // text before the last backslash is the server and the rest is the queue. For
                    // example, \\srv\Counter gives server \\srv and queue Counter.
                    if (selectedPrinterName.Contains("\\\\"))
                    {
                        int index = selectedPrinterName.LastIndexOf(@"\");
                        string netname = selectedPrinterName.Substring(0, index);
                        selectedPrinterName = selectedPrinterName.Substring(index + 1, selectedPrinterName.Length - index - 1);
                        try
                        {
                            // Any failure to reach the print server is reported to the user as a
                            // missing printer.
                            PrintServer printServer = new PrintServer(netname);
                            printList = printServer.GetPrintQueues();
                        }
                        catch (Exception)
                        {
                            NotificationShow.ShowErrorBox($"没有找到{selectedPrinterName}打印机!请重新设置打印机！");
                            return;
                        }
                    }
                    else
                    {
                        LocalPrintServer localPrintServer = new LocalPrintServer();
                        printList = localPrintServer.GetPrintQueues();
                    }
                    // Looks for the exact queue name first, then for the name in upper case, so a
                    // setting stored in lower case can still match an upper-case queue.
                    PrintQueue pq = printList.FirstOrDefault(p => p.Name == selectedPrinterName) ?? printList.FirstOrDefault(p => p.Name == selectedPrinterName.ToUpper());
                    if (pq != null)
                    {
                        PrintTicket pt = new PrintTicket();
                        // The copy count is config text; a missing setting is an empty string, and
                        // Convert.ToInt32 throws for it and for any non-numeric value.
                        pt.CopyCount = Convert.ToInt32(copies);
                        XpsDocumentWriter bg = PrintQueue.CreateXpsDocumentWriter(pq);
                        // The write goes through the current thread's dispatcher at
                        // ApplicationIdle. Invoke is synchronous, so execution continues only
                        // after the document has been handed to the queue.
                        Dispatcher.CurrentDispatcher.Invoke(new Action<XpsDocumentWriter, DocumentPaginator>((_writer, _paginator) =>
                        {
                            _writer.Write(_paginator, pt);
                        }), DispatcherPriority.ApplicationIdle, bg, ((IDocumentPaginatorSource)doc).DocumentPaginator);
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox($"没有找到{selectedPrinterName}打印机!请重新设置打印机！");
                        return;
                    }
                }

                // 保存打印信息（生成新线程保存）
                Thread saveThread = new Thread(new ParameterizedThreadStart(SavePrintThreadMethod));
                // A background thread cannot keep the process alive if the application exits
                // before the save finishes.
                saveThread.IsBackground = true;
                saveThread.Priority = ThreadPriority.Highest;
                // The model is passed as the thread argument; SavePrintThreadMethod casts it to
                // BasePrintModel.
                saveThread.Start(printModel);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the component URI of the template from the paper type and the document name. For
        /// example, docName GoodsIn on A4 gives
        /// /CY.StockManage;component/StockPrint/StockPrintDocument/A4/GoodsIn.xaml. Paper types
        /// other than 58, 76 and A4 return null.
        /// </summary>
        private static string GetPrintFormatAndTemplate(string docName, string printFormat)
        {
            string strTmplName = null;
            switch (printFormat)
            {
                case "58":
                    {
                        strTmplName = "/CY.StockManage;component/StockPrint/StockPrintDocument/58/" + docName + ".xaml";
                        break;
                    }
                case "76":
                    {
                        strTmplName = "/CY.StockManage;component/StockPrint/StockPrintDocument/76/" + docName + ".xaml";
                        break;
                    }
                case "A4":
                    {
                        strTmplName = "/CY.StockManage;component/StockPrint/StockPrintDocument/A4/" + docName + ".xaml";
                        break;
                    }
            }
            return strTmplName;
        }

        /// <summary>
        /// 保存打印历史表 和 关联表
        /// </summary>
        /// <param name="objParam">打印Model -- printModel</param>
        private static void SavePrintThreadMethod(object objParam)
        {
            // Runs on the background save thread. Every exception is caught here, so a failed save
            // never reaches the printing code.
            try
            {
                BasePrintModel bpm = (BasePrintModel)objParam;
                // Source CY saves one related row per DataID, together with a history record that
                // carries hotel and site, through the CY service call. Source PMS does the same
                // with records that carry only the hotel. Any other source saves nothing.
                if (StockUsers.GetStockPrinter().Source.Equals("CY"))
                {
                    List<YPFrontPrintRelatedModel> list = new List<YPFrontPrintRelatedModel>();
                    // A null DataID makes ToList throw; the catch handles it and nothing is saved.
                    foreach (string RelatedCode in bpm.DataID.ToList())
                    {
                        list.Add(new YPFrontPrintRelatedModel() { BillNo = bpm.InvoiceNo, RelatedCode = RelatedCode, HotelCode = StockUsers.GetStockUser().HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode});
                    }
                    StockConnect.SaveCYPrintHistoryInfo(new YPFrontPrintHistoryModel()
                    {
                        BillType = bpm.DocType,
                        BillNo = bpm.InvoiceNo,
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode
                    }, list);
                }
                else if (StockUsers.GetStockPrinter().Source.Equals("PMS"))
                {
                    List<THBillRelated> list = new List<THBillRelated>();
                    foreach (string RelatedCode in bpm.DataID.ToList())
                    {
                        list.Add(new THBillRelated() { BillNo = bpm.InvoiceNo, RelatedCode = RelatedCode, HotelCode = StockUsers.GetStockUser().HotelCode });
                    }
                    StockConnect.SavePrintHistoryInfo(new THPrintHistory()
                    {
                        BillType = bpm.DocType,
                        BillNo = bpm.InvoiceNo,
                        HotelCode = StockUsers.GetStockUser().HotelCode
                    }, list);
                }
            }
            catch (Exception ex)
            {
                // 后台线程保存失败仅记录，不中断进程
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }
    }
}
