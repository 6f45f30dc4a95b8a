/*
 * Prints hotel documents from a print model and an optional renderer, then records the print on a
 * background thread. Print enters RendererPrint, which honours the model's CanPrint flag and may
 * ask the user first. SelectPrint then routes deposit slips, bills and all other documents to one
 * of three print methods, which differ mainly in the configured printer and copy count they use.
 * Each print method sets logo and QR sources on the model, resolves a XAML template path, and
 * renders a FlowDocument. Depending on a server constant, it then either shows a preview or sends
 * the document to a named print queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MELREVIO.Client.Services;
using ServiceConnect = MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using StockModels.PrintModel;
using Common;
using Common.Event;
using System.Windows.Documents;
using System.Printing;
using PrintDocument.DocumentRenderer;


namespace PrintDocument
{
    public class CommonPrintForCY
    {
        #region 统一调不同单据类型打印方法
        /// <summary>
        /// 调不同单据类型打印方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel"></param>
        public static void SelectPrint<T>(T printModel, IDocumentRenderer renderer)
        {
            // The string starts empty, so a null renderer matches neither name and falls through
            // to RealPrint.
            string rendererStr = "";
            if (renderer != null)
            {
                rendererStr = renderer.ToString();
            }
            BasePrintModel basePrintModelS = printModel as BasePrintModel;
            //押金限额签购单
            if (rendererStr.Equals("PrintDocument.DocumentRenderer.DepositRenderer"))
            {
                DespointPrint(printModel, basePrintModelS, renderer);
                return;
            }
            //账单
            if (rendererStr.Equals("PrintDocument.DocumentRenderer.DetailBillRendererNew") || rendererStr.Equals("PrintDocument.DocumentRenderer.SummarizingRendererNew"))
            {
                BillPrint(printModel, basePrintModelS, renderer);
                return;
            }
            //正常打印
            RealPrint(printModel, basePrintModelS, renderer);
        }
        #endregion

        #region 调打印方法
        /// <summary>
        /// 调打印方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel"></param>
        public static void RendererPrint<T>(T printModel, IDocumentRenderer renderer)
        {
            BasePrintModel basePrintModelS = printModel as BasePrintModel;
            //不打印
            if (basePrintModelS.CanPrint == 0)
            {
                return;
            }
            
            //反问是否需要打印
            if (basePrintModelS.CanPrint == 2)
            {
                //如果描述不为空
                if (!string.IsNullOrEmpty(basePrintModelS.IsPintDescribe))
                {
                    // The prompt names the document through IsPintDescribe. Answering no returns
                    // without printing and without saving print history.
                    if (Common.ShowWindow.UMessageBox.Show(Constants.TOOLTIPTITLE, "是否要打印" + basePrintModelS.IsPintDescribe + "？") == false)
                        return;
                    SelectPrint(printModel, renderer);
                    return;
                }
                //提示打印
                if (Common.ShowWindow.UMessageBox.Show(Constants.TOOLTIPTITLE, "是否要打印？") == false)
                    return;
                SelectPrint(printModel, renderer);
                return;
            }
            //正常打印
            SelectPrint(printModel, renderer);
        }
        #endregion

        #region 打印
        /// <summary>
        /// 打印
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel"></param>
        public static void Print<T>(T printModel, IDocumentRenderer renderer = null)
        {
            // A null renderer is passed through unchanged and makes SelectPrint choose RealPrint.
            RendererPrint(printModel, renderer);
        }
        #endregion

        #region 真正打印
        /// <summary>
        /// 真正打印
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel"></param>
        private static void RealPrint<T>(T printModel, BasePrintModel basePrintModelS, IDocumentRenderer renderer = null)
        {
            // The logo and soft-opening image are assigned on every call, so the soft-opening path
            // is restored before the constant check below may clear it.
            basePrintModelS.LogoSourceA4 = CommonFun.GetHotelLogo();
            basePrintModelS.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
            basePrintModelS.LogoSource76 = CommonFun.GetHotelLogo();
            basePrintModelS.QRSource76 = CommonFun.GetHotelQR();

            var syscons = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.SoftOpening });
            // A soft-opening constant of "1" removes the soft-opening image; a missing constant
            // keeps it.
            if (syscons.FirstOrDefault()?.FirstValue == "1")
            {
                basePrintModelS.SoftOpeningSourceA4 = null;
            }


            // The result may be null when neither the custom nor the standard list type yields a
            // path; see SetPrintFormatAndTemplateNew.
            string documentUri = SetPrintFormatAndTemplateNew(basePrintModelS.DocName);
            FlowDocument doc = PrintPreviewWindowNew.LoadDocumentAndRender(documentUri, printModel, renderer);
            var printCons = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTYL });
            // FirstValue is read without a null check, so the PRINTYL constant must exist. Its
            // value picks the output: "1" opens a modal preview and "0" prints directly. Any other
            // value does neither, though print history is still saved.
            string isPrintYL = printCons.FirstOrDefault().FirstValue;
            // Breakfast documents always print directly and skip the preview even when PRINTYL is
            // "1".
            if (basePrintModelS.DocName == "BreakFastDoc")
            {
                isPrintYL = "0";
            }
            //是否打印预览
            if (isPrintYL == "1")
            {
                PrintPreviewWindowNew printPreview = new PrintPreviewWindowNew();
                printPreview.Innit(documentUri, printModel, renderer, doc);
                // ShowDialog blocks until the preview closes, so the history thread below starts
                // only after that.
                printPreview.ShowDialog();
            }
            else if (isPrintYL == "0")
            {
                #region 打印
                var printDialog = new PrintDialog();
                var printer = LocalConfigProperties.GetLocalSettingListPrinter();
                string printerStr = printer;
                PrintQueueCollection printQueues = new PrintQueueCollection();
                //测试共享打印机

                if (printer.Contains("\\\\"))
                {
                    var index = printer.LastIndexOf("\\");
                    string printServerName = printer.Substring(0, index);
                     printerStr = printer.Substring(index + 1, printer.Length - index - 1);                   
                    try
                    {
                        printQueues = new PrintServer(printServerName).GetPrintQueues();
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept, and the exception leaves the method before the
                        // history thread is started.
                        throw new Exception(ex.Message);
                    }
                }
                else
                {
                    printQueues = new LocalPrintServer().GetPrintQueues();
                }
                // Queue names are matched exactly first, then against the configured name in upper
                // case. A name that differs from the queue in any other mix of case is not found.
                PrintQueue printQueue = printQueues .FirstOrDefault(p => p.Name == printerStr);
                if (printQueue == null)
                {
                    printQueue = printQueues.FirstOrDefault(p => p.Name == printerStr.ToUpper());
                }                
                if (printQueue != null)
                {
                    printDialog.PrintQueue = printQueue;
                    // The copy count comes from local configuration, and Convert.ToInt32 throws on
                    // non-numeric text.
                    printDialog.PrintTicket.CopyCount = Convert.ToInt32(LocalConfigProperties.GetLocalSettingListCopies());
                    // Printing is queued at ApplicationIdle priority on the current thread's
                    // dispatcher, so RealPrint returns before the job is sent. The job is named
                    // with the current date and time.
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action<PrintDialog, DocumentPaginator>(
                        delegate(PrintDialog _pdlg, DocumentPaginator _paginator)
                        {
                            _pdlg.PrintDocument(_paginator, DateTime.Now.ToString());
                        }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, printDialog, ((IDocumentPaginatorSource)doc).DocumentPaginator);
                }
                else
                {
                    // When no queue is found, the user only sees a message, and print history is
                    // still saved below.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有找到" + printer + "打印机!请重新设置打印机！" });
                }
                #endregion
            }
            // This runs after every path that does not throw, including the preview and the
            // not-found case, so history records a print request rather than a finished job.
            // IsBackground lets the application exit without waiting for this thread.
            Thread thd = new Thread(new ParameterizedThreadStart(SavePrintThreadMethod));
            thd.IsBackground = true;
            thd.Priority = ThreadPriority.Highest;
            thd.Start(basePrintModelS);
        }
        #endregion

        #region 真正打印
        /// <summary>
        /// 打印
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel"></param>
        private static void DespointPrint<T>(T printModel, BasePrintModel basePrintModelS, IDocumentRenderer renderer = null)
        {
            // Unlike RealPrint, this method reads no soft-opening constant, so deposit slips
            // always keep the soft-opening image. There is also no breakfast override here.
            basePrintModelS.LogoSourceA4 = CommonFun.GetHotelLogo();
            basePrintModelS.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
            basePrintModelS.LogoSource76 = CommonFun.GetHotelLogo();
            basePrintModelS.QRSource76 = CommonFun.GetHotelQR();
            string documentUri = SetPrintFormatAndTemplateNew(basePrintModelS.DocName);
            FlowDocument doc = PrintPreviewWindowNew.LoadDocumentAndRender(documentUri, printModel, renderer);
            var printCons = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTYL });
            string isPrintYL = printCons.FirstOrDefault().FirstValue;
            //是否打印预览
            if (isPrintYL == "1")
            {
                PrintPreviewWindowNew printPreview = new PrintPreviewWindowNew();
                printPreview.Innit(documentUri, printModel, renderer, doc);
                printPreview.ShowDialog();
            }
            else if (isPrintYL == "0")
            {
                #region 打印
                var printDialog = new PrintDialog();
                // Deposit slips use their own printer and copy settings; all other steps match
                // RealPrint.
                var printer = LocalConfigProperties.GetDesPointPrint();

                string printerStr = printer;
                PrintQueueCollection printQueues = new PrintQueueCollection();
                //测试共享打印机

                if (printer.Contains("\\\\"))
                {
                    var index = printer.LastIndexOf("\\");
                    string printServerName = printer.Substring(0, index);
                    printerStr = printer.Substring(index + 1, printer.Length - index - 1);
                    try
                    {
                        printQueues = new PrintServer(printServerName).GetPrintQueues();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
                else
                {
                    printQueues = new LocalPrintServer().GetPrintQueues();
                }
                PrintQueue printQueue = printQueues.FirstOrDefault(p => p.Name == printerStr);
                if (printQueue == null)
                {
                    printQueue = printQueues.FirstOrDefault(p => p.Name == printerStr.ToUpper());
                }
                if (printQueue != null)
                {
                    printDialog.PrintQueue = printQueue;
                    printDialog.PrintTicket.CopyCount = Convert.ToInt32(LocalConfigProperties.GetDesPointCopies());
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action<PrintDialog, DocumentPaginator>(
                        delegate(PrintDialog _pdlg, DocumentPaginator _paginator)
                        {
                            _pdlg.PrintDocument(_paginator, DateTime.Now.ToString());
                        }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, printDialog, ((IDocumentPaginatorSource)doc).DocumentPaginator);
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有找到" + printer + "打印机!请重新设置打印机！" });
                }
                #endregion
            }
            Thread thd = new Thread(new ParameterizedThreadStart(SavePrintThreadMethod));
            thd.IsBackground = true;
            thd.Priority = ThreadPriority.Highest;
            thd.Start(basePrintModelS);
        }
        #endregion

        #region 真正打印
        /// <summary>
        /// 打印
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel"></param>
        private static void BillPrint<T>(T printModel, BasePrintModel basePrintModelS, IDocumentRenderer renderer = null)
        {
            #region
            // The steps match RealPrint, including the soft-opening check, but there is no
            // breakfast override and the bill printer and copy count are used.
            basePrintModelS.LogoSourceA4 = CommonFun.GetHotelLogo();
            basePrintModelS.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
            basePrintModelS.LogoSource76 = CommonFun.GetHotelLogo();
            basePrintModelS.QRSource76 = CommonFun.GetHotelQR();
            #region 软开业栏位设置
            var syscons = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.SoftOpening });
            if (syscons.FirstOrDefault()?.FirstValue == "1")
            {
                basePrintModelS.SoftOpeningSourceA4 = null;
            }
            #endregion

            string documentUri = SetPrintFormatAndTemplateNew(basePrintModelS.DocName);
            FlowDocument doc = PrintPreviewWindowNew.LoadDocumentAndRender(documentUri, printModel, renderer);
            var printCons = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTYL });
            string isPrintYL = printCons.FirstOrDefault().FirstValue;
            //是否打印预览
            if (isPrintYL == "1")
            {
                PrintPreviewWindowNew printPreview = new PrintPreviewWindowNew();
                printPreview.Innit(documentUri, printModel, renderer, doc);
                printPreview.ShowDialog();
            }
            else if (isPrintYL == "0")
            {
                #region 打印
                var printDialog = new PrintDialog();
                // Bills go to the bill printer from local configuration; a UNC name is split the
                // same way as in RealPrint.
                var printer = LocalConfigProperties.GetBillPrint();

                string printerStr = printer;
                PrintQueueCollection printQueues = new PrintQueueCollection();
                //测试共享打印机

                if (printer.Contains("\\\\"))
                {
                    var index = printer.LastIndexOf("\\");
                    string printServerName = printer.Substring(0, index);
                    printerStr = printer.Substring(index + 1, printer.Length - index - 1);
                    try
                    {
                        printQueues = new PrintServer(printServerName).GetPrintQueues();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
                else
                {
                    printQueues = new LocalPrintServer().GetPrintQueues();
                }
                PrintQueue printQueue = printQueues.FirstOrDefault(p => p.Name == printerStr);
                if (printQueue == null)
                {
                    printQueue = printQueues.FirstOrDefault(p => p.Name == printerStr.ToUpper());
                }
                if (printQueue != null)
                {
                    printDialog.PrintQueue = printQueue;
                    // The copy count comes from the bill copies setting and must be numeric text.
                    printDialog.PrintTicket.CopyCount = Convert.ToInt32(LocalConfigProperties.GetBillCopies());
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action<PrintDialog, DocumentPaginator>(
                        delegate(PrintDialog _pdlg, DocumentPaginator _paginator)
                        {
                            _pdlg.PrintDocument(_paginator, DateTime.Now.ToString());
                        }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, printDialog, ((IDocumentPaginatorSource)doc).DocumentPaginator);
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有找到" + printer + "打印机!请重新设置打印机！" });
                }
                #endregion
            }

            #endregion

            // As in the other print methods, history is saved even after a preview or when no
            // printer is found.
            Thread thd = new Thread(new ParameterizedThreadStart(SavePrintThreadMethod));
            thd.IsBackground = true;
            thd.Priority = ThreadPriority.Highest;
            thd.Start(basePrintModelS);
        }
        #endregion

        #region 多线程操作

        /// <summary>
        /// 在线程中运行 保存打印信息的方法
        /// </summary>
        /// <param name="objParam"></param>
        private static void SavePrintThreadMethod(object objParam)
        {
            // The cast relies on thd.Start receiving the BasePrintModel from the print method.
            BasePrintModel basePrintModelS = (BasePrintModel)objParam;
            //保存是业务的单据的打印情况
            if (basePrintModelS.DataID != null && !string.IsNullOrEmpty(basePrintModelS.InvoiceNo))
            {
                SavePrintInfoToDBNew(basePrintModelS.DocType, basePrintModelS.InvoiceNo, basePrintModelS.DataID.ToList());
            }

        }
        #endregion

        #region 保存信息到数据库

        /// <summary>
        /// 保存信息到数据库
        /// </summary>
        /// <param name="Dj_Type"> 单据类型 </param>
        /// <param name="invoiceNo">单据编号</param>
        /// <param name="relatedNoList">关联项目List</param>
        private static void SavePrintInfoToDBNew(string Dj_Type, string invoiceNo, List<string> relatedNoList)
        {
            try
            {
                List<THBillRelated> billRelatedInfoList = new List<THBillRelated>();
                // Each ID becomes one related row tied to the same bill number, and duplicates are
                // kept. An empty ID list still saves the history row, with no related rows.
                foreach (var item in relatedNoList)
                {
                    billRelatedInfoList.Add(new THBillRelated() { BillNo = invoiceNo, RelatedCode = item });
                }
                //保存数据
                ServiceConnect.HotelConnect.SaveBillPrintInfo(new THPrintHistory() { BillType = Dj_Type, BillNo = invoiceNo }, billRelatedInfoList);
            }
            catch (Exception ex)
            {
                // This runs on the worker thread, so a failure is only logged.
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }
        #endregion

        #region 设置打印的格式和模板 V2.0

        /// <summary>
        /// 设置打印的格式和模板V2.0
        /// </summary>
        /// <param name="djName"></param>
        /// <returns></returns>
        private static string SetPrintFormatAndTemplateNew(string djName)
        {
            #region 获取自定义模板类型
            // A custom list type names a folder under Document. It is used only when that folder
            // contains a template for djName.
            string listTypesTom = LocalConfigProperties.GetLocalSettingCustomizedListType();
            string listType = null;
            if (!string.IsNullOrWhiteSpace(listTypesTom))
            {
                string path = "/PrintDocument;component/Document/" + listTypesTom + "/" + djName + ".xaml";
                bool result = false;
                try
                {
                    // The resource counts as present when GetResourceStream does not throw, since
                    // the exception is swallowed. For custom type "X" and djName "CheckIn", the
                    // tested path is "/PrintDocument;component/Document/X/CheckIn.xaml".
                    System.Windows.Application.GetResourceStream(new Uri(path, UriKind.Relative)); result = true;
                }
                catch (Exception ex) { result = false; }
                if (result == true)
                {
                    listType = path;
                }
                // Custom names that match a built-in folder are discarded, so those layouts always
                // come from the standard list type below.
                switch (listTypesTom.Trim())
                {
                    case "76":
                    case "76_L":
                    case "76_R":
                    case "HalfA4":
                    case "One_ThirdA4":
                        listType = null;
                        break;
                }
            }
            #endregion

            if (listType == null)
            {
                // Standard setting values map to folders, with "A4 1/2" and "A4 1/3" using HalfA4
                // and One_ThirdA4. An unknown value leaves listType null, and the caller then
                // loads from a null path.
                switch (LocalConfigProperties.GetLocalSettingListType())
                {
                    case "76":
                        listType = "/PrintDocument;component/Document/76/" + djName + ".xaml";
                        break;
                    case "76_L":
                        listType = "/PrintDocument;component/Document/76_L/" + djName + ".xaml";
                        break;
                    case "76_R":
                        listType = "/PrintDocument;component/Document/76_R/" + djName + ".xaml";
                        break;
                    case "A4 1/2":
                        listType = "/PrintDocument;component/Document/HalfA4/" + djName + ".xaml";
                        break;
                    case "A4 1/3":
                        listType = "/PrintDocument;component/Document/One_ThirdA4/" + djName + ".xaml";
                        break;
                    default:
                        break;
                }
            }
            // Breakfast documents always use the 76 template, overriding both the custom and the
            // standard choice.
            if (djName == "BreakFastDoc")
            {
                listType = "/PrintDocument;component/Document/76/" + djName + ".xaml";
            }
            return listType;
        }
        #endregion
    }
}
