/*
 * Prints or previews a document model with a XAML template, then records the print. Print stores
 * the model, the renderer and the model cast to BasePrintModelS in static fields. Every later step
 * reads those fields rather than parameters, so they hold only the latest call's values.
 * RendererPrint applies the CanPrint rule, and SelectPrint picks the deposit, bill or general path
 * from the renderer's type name. Each path fills the image sources, resolves the template path and
 * reads the PRINTYL constant: "1" opens a preview window, and "0" prints straight to the
 * configured queue when the dispatcher is idle. A background thread then saves the print history
 * and print count.
 */
using Common;
using Common.ShowWindow;
using Model.ESignSystem;
using MELREVIO.Client.Services;
using ServiceConnect = MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using PrintDocument.DocumentRenderer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using ESignEnum = Model.ESignSystem.ESignEnum;

namespace PrintDocument
{
    public static class CommonPrintNew
    {
        #region "公用变量"

        /// <summary>
        /// The model cast to the shared base type. It is null when the model passed to Print does
        /// not derive from BasePrintModelS, and every path dereferences it.
        /// </summary>
        private static BasePrintModelS basePrintModelS;

        /// <summary>
        /// renderer
        /// </summary>
        private static IDocumentRenderer renderer;
        /// <summary>
        /// data
        /// </summary>
        private static object data;
        #endregion

        #region "公用方法"

        /// <summary>
        /// Chooses a path by comparing renderer.ToString() with full type names. This works because
        /// a class that does not override ToString returns its full type name. A null renderer
        /// gives an empty string, so it goes to RealPrint, as does any other renderer type.
        /// </summary>
        public static void SelectPrint() {
            string rendererInfo = "";
            if (renderer != null)
            {
                rendererInfo = renderer.ToString();
            }

            // The deposit renderer uses the deposit printer and copy settings in DespointPrint.
            if (rendererInfo.Equals("PrintDocument.DocumentRenderer.DepositRenderer"))
            {
                //押金单
                DespointPrint();
                return;
            }
            // Both bill renderers share BillPrint, which uses the bill printer and also records
            // the print inside the print callback.
            if (rendererInfo.Equals("PrintDocument.DocumentRenderer.DetailBillRendererNew")
                || rendererInfo.Equals("PrintDocument.DocumentRenderer.SummarizingRendererNew"))
            {
                //账单
                BillPrint();
                return;
            }


            RealPrint();
        }

        /// <summary>
        /// CanPrint 0 does nothing, 2 asks the user first, and any other value prints without
        /// asking. The field must already be set by Print, or the first read throws.
        /// </summary>
        public static void RendererPrint()
        {
            if (basePrintModelS.CanPrint == 0)
            {
                return;
            }
            else if (basePrintModelS.CanPrint == 2)
            {
               
                //询问是否打印
                if (!string.IsNullOrEmpty(basePrintModelS.IsPintDescribe))
                {
                    // The optional description is spliced into the question. A false result means
                    // the user declined, and nothing is printed or saved.
                    if (UMessageBox.Show(Constants.TOOLTIPTITLE, "是否要打印" + basePrintModelS.IsPintDescribe + "？") == false)
                    {
                        return;
                    }
                }
                else
                {
                    if (UMessageBox.Show(Constants.TOOLTIPTITLE, "是否要打印？") == false)
                    {
                        return;
                    }
                }

                SelectPrint();

            }
            else
            {
                SelectPrint();
            }
        }

        /// <summary>
        /// 打印单据
        /// </summary>
        /// <param name="model">单据实体类</param>
        /// <param name="render">为空则走默认的打印格式，否则使用传进的打印格式</param>
        public static void Print<T>(T model, IDocumentRenderer render = null)
        {
            // All three fields are set before RendererPrint because every later step reads them
            // instead of taking arguments.
            data = model;            
            renderer = render;
            basePrintModelS = model as BasePrintModelS;
            RendererPrint();
        }

        /// <summary>
        /// 真正打印
        /// </summary>
        private static void RealPrint()
        {
            // The image sources are reset on every print, so the soft-opening image starts present
            // and only the constant check below removes it.
            basePrintModelS.LogoSourceA4 = CommonFun.GetHotelLogo();
            basePrintModelS.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
            basePrintModelS.LogoSource76 = CommonFun.GetHotelLogo();
            basePrintModelS.QRSource76 = CommonFun.GetHotelQR();
            // When IsLatePrint is false, LatePrintSource keeps whatever value the model already
            // had.
            if (basePrintModelS.IsLatePrint)
            {
                basePrintModelS.LatePrintSource = "/ResoureAndStyle;component/Image/LatePrintS.png";
            }
            // A constant that is not configured keeps the soft-opening image. When the
            // constant equals "1", the soft-opening image is cleared from A4 documents.
            if (ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue == "1")
            {
                basePrintModelS.SoftOpeningSourceA4 = null;
            }
            // This can be null when the list type matches no template folder. A null name is
            // passed on to the preview or renderer unchanged.
            string docName = SetPrintFormatAndTemplateNew(basePrintModelS.DocName);
            // PRINTYL decides the output: "1" previews, "0" prints directly. A missing constant
            // (null) or any other value does neither, but the save thread below still starts.
            string PRINT_YL = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTYL }).FirstOrDefault()?.FirstValue;
            // The breakfast document is never previewed. It always prints directly, and its
            // template is fixed to the 76 folder.
            if (basePrintModelS.DocName == "BreakFastDoc")
            {
                PRINT_YL = "0";
            }
            if (PRINT_YL == "1")
            {
                DisplayWindow(docName);
            }
            else
                if (PRINT_YL == "0")
                {
                    PrintDialog pdlg = new PrintDialog();

                    //打印机名称
                    string printer = LocalConfigProperties.GetLocalSettingListPrinter();

                    string printerStr = printer;
                    PrintQueueCollection printQueueColl = new PrintQueueCollection();
                    // A name containing two consecutive backslashes is a network printer. For
                    // example, \\srv\HP splits at the last backslash into server \\srv and queue
                    // HP. Any other name is looked up on the local print server.
                    if (printer.Contains("\\\\"))
                    {
                        int index = printer.LastIndexOf("\\");
                        string serverStr = printer.Substring(0, index);
                        printerStr = printer.Substring(index + 1, printer.Length - index - 1);

                        try
                        {
                            printQueueColl = new PrintServer(serverStr).GetPrintQueues();
                        }
                        catch (Exception ex)
                        {
                            // A failure to reach the print server leaves as a new Exception that
                            // keeps only the message. Because it exits RealPrint here, the save
                            // thread is not started.
                            throw new Exception(ex.Message);
                        }
                    }
                    else
                    {
                        printQueueColl = new LocalPrintServer().GetPrintQueues();
                    }
                    // The exact queue name is tried first, then the name in upper case. For
                    // example, hp1 falls back to HP1. If neither matches, the result is null.
                    System.Printing.PrintQueue printQueues = printQueueColl.FirstOrDefault(p => p.Name == printerStr) ?? printQueueColl.FirstOrDefault(p => p.Name == printerStr.ToUpper());

                    if (printQueues != null)
                    {
                        pdlg.PrintQueue = printQueues;
                        //打印份数
                        pdlg.PrintTicket.CopyCount = Convert.ToInt32(LocalConfigProperties.GetLocalSettingListCopies());

                        // The invoice number is assigned before the document is loaded, so the
                        // rendered document is built from a model that already has it.
                        SaveSerialNo(data);
                        FlowDocument document = PrintPreviewWindowNew.LoadDocumentAndRender(docName, data, renderer);
                        // Printing is queued at ApplicationIdle priority, so RealPrint returns and
                        // starts the save thread before the job is actually sent. The job
                        // description is the current time.
                        Dispatcher.CurrentDispatcher.BeginInvoke(
                            new Action<PrintDialog, DocumentPaginator>((_pdlg, _paginator) =>
                            {
                                _pdlg.PrintDocument(_paginator, DateTime.Now.ToString());
                            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, pdlg, ((IDocumentPaginatorSource)document).DocumentPaginator);

                    }
                    else
                    {
                        // When the queue is not found, only a message is shown. Nothing prints,
                        // but the save thread still starts.
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "没有找到" + printer + "打印机!请重新设置打印机！" });
                    }
                }

            // The background thread does not keep the process alive. It does nothing unless the
            // model's IsPrintComplete is true when it runs.
            new Thread(SavePrintThreadMethod) { IsBackground = true, Priority = ThreadPriority.Highest }.Start(basePrintModelS);
        }
        /// <summary>
        /// 押金单打印
        /// </summary>
        private static void DespointPrint()
        {
            // Follows the same steps as RealPrint but uses the deposit printer and deposit copy
            // count. It sets no late-print image and has no breakfast override.
            basePrintModelS.LogoSourceA4 = CommonFun.GetHotelLogo();
            basePrintModelS.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
            basePrintModelS.LogoSource76 = CommonFun.GetHotelLogo();
            basePrintModelS.QRSource76 = CommonFun.GetHotelQR();
            if (ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue == "1")
            {
                basePrintModelS.SoftOpeningSourceA4 = null;
            }

            string docName = SetPrintFormatAndTemplateNew(basePrintModelS.DocName);
            string PRINT_YL = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTYL }).FirstOrDefault()?.FirstValue;
            if (PRINT_YL == "1")
            {
                DisplayWindow(docName);
            }
            else
                if (PRINT_YL == "0")
                {
                    PrintDialog pdlg = new PrintDialog();

                    //打印机名称
                    string printer = LocalConfigProperties.GetDesPointPrint();

                    string printerStr = printer;
                    PrintQueueCollection printQueueColl = new PrintQueueCollection();
                    if (printer.Contains("\\\\"))
                    {
                        int index = printer.LastIndexOf("\\");
                        string serverStr = printer.Substring(0, index);
                        printerStr = printer.Substring(index + 1, printer.Length - index - 1);

                        try
                        {
                            printQueueColl = new PrintServer(serverStr).GetPrintQueues();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex.Message);
                        }
                    }
                    else
                    {
                        printQueueColl = new LocalPrintServer().GetPrintQueues();
                    }
                    System.Printing.PrintQueue printQueues = printQueueColl.FirstOrDefault(p => p.Name == printerStr) ?? printQueueColl.FirstOrDefault(p => p.Name == printerStr.ToUpper());

                    if (printQueues != null)
                    {
                        pdlg.PrintQueue = printQueues;
                        //打印份数
                        pdlg.PrintTicket.CopyCount = Convert.ToInt32(LocalConfigProperties.GetDesPointCopies());

                        SaveSerialNo(data);
                        FlowDocument document = PrintPreviewWindowNew.LoadDocumentAndRender(docName, data, renderer);
                        Dispatcher.CurrentDispatcher.BeginInvoke(
                            new Action<PrintDialog, DocumentPaginator>((_pdlg, _paginator) =>
                            {
                                _pdlg.PrintDocument(_paginator, DateTime.Now.ToString());
                            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, pdlg, ((IDocumentPaginatorSource)document).DocumentPaginator);

                    }
                    else
                    {
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "没有找到" + printer + "打印机!请重新设置打印机！" });
                    }

                }

            new Thread(SavePrintThreadMethod) { IsBackground = true, Priority = ThreadPriority.Highest }.Start(basePrintModelS);
        }
        /// <summary>
        /// 账单打印
        /// </summary>
        private static void BillPrint()
        {
            // Follows the same steps as RealPrint with the bill printer and copy count. In the
            // direct-print branch, the print record is also saved inside the dispatcher callback.
            basePrintModelS.LogoSourceA4 = CommonFun.GetHotelLogo();
            basePrintModelS.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
            basePrintModelS.LogoSource76 = CommonFun.GetHotelLogo();
            basePrintModelS.QRSource76 = CommonFun.GetHotelQR();
            if (ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue == "1")
            {
                basePrintModelS.SoftOpeningSourceA4 = null;
            }

            string docName = SetPrintFormatAndTemplateNew(basePrintModelS.DocName);
            string PRINT_YL = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTYL }).FirstOrDefault()?.FirstValue;
            if (PRINT_YL == "1")
            {
                DisplayWindow(docName);
            }
            else
                if (PRINT_YL == "0")
                {
                    PrintDialog pdlg = new PrintDialog();

                    //打印机名称
                    string printer = LocalConfigProperties.GetBillPrint();

                    string printerStr = printer;
                    PrintQueueCollection printQueueColl = new PrintQueueCollection();
                    if (printer.Contains("\\\\"))
                    {
                        int index = printer.LastIndexOf("\\");
                        string serverStr = printer.Substring(0, index);
                        printerStr = printer.Substring(index + 1, printer.Length - index - 1);

                        try
                        {
                            printQueueColl = new PrintServer(serverStr).GetPrintQueues();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex.Message);
                        }
                    }
                    else
                    {
                        printQueueColl = new LocalPrintServer().GetPrintQueues();
                    }
                    System.Printing.PrintQueue printQueues = printQueueColl.FirstOrDefault(p => p.Name == printerStr) ?? printQueueColl.FirstOrDefault(p => p.Name == printerStr.ToUpper());

                    if (printQueues != null)
                    {
                        pdlg.PrintQueue = printQueues;
                        //打印份数
                        pdlg.PrintTicket.CopyCount = Convert.ToInt32(LocalConfigProperties.GetBillCopies());

                        SaveSerialNo(data);
                        FlowDocument document = PrintPreviewWindowNew.LoadDocumentAndRender(docName, data, renderer);
                        Dispatcher.CurrentDispatcher.BeginInvoke(
                            new Action<PrintDialog, DocumentPaginator>((_pdlg, _paginator) =>
                            {
                                _pdlg.PrintDocument(_paginator, DateTime.Now.ToString());

                                // Runs after PrintDocument returns, on the dispatcher. Unlike the
                                // background thread, it does not check IsPrintComplete before
                                // saving history.
                                BasePrintModelS param = (BasePrintModelS)data;
                                // History is saved only when related IDs exist and an invoice
                                // number is set. SaveSerialNo normally fills the number just
                                // before rendering.
                                if (param.DataID != null && !string.IsNullOrEmpty(param.InvoiceNo))
                                {
                                    SavePrintInfoToDBNew(param.DocType, param.InvoiceNo, param.DataID.ToList(), param.eSignBase64String);
                                }

                                //更新打印次数
                                if (param.PrintJB)
                                {
                                    //判断是否传入更新账单号
                                    DetailBillPrintModelS billParam = (DetailBillPrintModelS)data;
                                    // When PrintJB is true, the model must be a
                                    // DetailBillPrintModelS, or the cast above throws
                                    // InvalidCastException. An empty BillNo skips the count
                                    // update.
                                    if (!string.IsNullOrEmpty(billParam.BillNo))
                                    {
                                        // This call has no try/catch, unlike the one in the
                                        // background thread, so a failure surfaces in the
                                        // dispatcher callback.
                                        ServiceConnect.HotelConnect.SaveUpdatePrintCount(new THPrintCount()
                                        {
                                            OrderNo = billParam.BillNo,
                                            PrintCount = billParam.PrintCount
                                        });
                                    }
                                }
                            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, pdlg, ((IDocumentPaginatorSource)document).DocumentPaginator);

                    }
                    else
                    {
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "没有找到" + printer + "打印机!请重新设置打印机！" });
                    }

                }

            // Starts the same background save as the other paths, whichever branch ran above.
            new Thread(SavePrintThreadMethod) { IsBackground = true, Priority = ThreadPriority.Highest }.Start(basePrintModelS);
        }

        /// <summary>
        /// 弹出打印户面
        /// </summary>
        private static void DisplayWindow(string printDocStr)
        {
            // A signature preview is used only when e-signing is open, the mode is handwriting and
            // a non-primary screen exists. That window shows the sign button and gets no
            // serial-number callback. Every other case opens the normal preview with SaveSerialNo
            // as its callback.
            bool isSign = false;
            ESignSystem signModel = ServiceConnect.HotelConnect.GetESignSystem(new ESignSystem() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
            if (signModel.IsOpen)
            {
                //如果是手写板模式                
                if (signModel.TypeName == ESignEnum.HandWrite.ToString())
                {
                    //判断是否连接手写板
                    System.Windows.Forms.Screen[] allScreens = System.Windows.Forms.Screen.AllScreens;
                    // Any secondary screen counts as a connected signing pad. A single-screen
                    // machine falls through to the normal preview.
                    if (allScreens.Where(o => o.Primary == false).ToList().Count > 0)
                    {
                        isSign = true;

                        System.Windows.Forms.Screen primary_screen = allScreens.FirstOrDefault(x => x.Primary == true);
                        PrintPreviewWindowNew p = new PrintPreviewWindowNew(printDocStr, data, renderer, null);
                        p.btn_startSign.Visibility = Visibility.Visible;
                        p.ShowDialog();
                    }
                }

            }

            if (isSign == false)
            {
                new PrintPreviewWindowNew(printDocStr, data, renderer, SaveSerialNo).ShowDialog();
            }
        }

        /// <summary>
        /// 赋值前台流水号
        /// </summary>
        private static void SaveSerialNo(object objParam)
        {
            // Fills InvoiceNo only when it is empty, so repeated calls keep the first number
            // drawn. The cast throws if the object is not a BasePrintModelS.
            BasePrintModelS param = (BasePrintModelS)objParam;

            //赋值前台流水号
            //流水号是需要根据"押金","明细账单","汇总账单"等类型取的
            if (string.IsNullOrEmpty(param.InvoiceNo))
            {
                // 目前汇总账单格式号分开
                string _invoiceNo = null;
                // These summary and team types all draw from the MXZD sequence and so share one
                // numbering.
                if (param.DocType == "HZZD" ||
                   param.DocType == "ZHZD" ||
                   param.DocType == "TEAMHZZD" ||
                   param.DocType == "TEAMZHZD" ||
                   param.DocType == "TEAMMXZD")
                {
                    _invoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("MXZD");
                }
                else if (
                  param.DocType == "LFRZD" || param.DocType == "TEAMRZD")
                {
                    _invoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("RZD");
                }
                else
                {
                    _invoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo(param.DocType);
                }
                param.InvoiceNo = _invoiceNo;
            }
        }

        /// <summary>
        /// 打印业务逻辑处理线程
        /// </summary>
        private static void SavePrintThreadMethod(object objParam)
        {
            // Runs on its own thread with the model passed as the start argument. Any exception
            // outside the handled calls ends only this thread.
            BasePrintModelS param = (BasePrintModelS)objParam;
            if (param.IsPrintComplete)
            {
                // A null DataID or an empty invoice number skips the history save entirely.
                if (param.DataID != null && !string.IsNullOrEmpty(param.InvoiceNo))
                {
                    SavePrintInfoToDBNew(param.DocType, param.InvoiceNo, param.DataID.ToList(), param.eSignBase64String);
                }

                //更新打印次数
                if (param.PrintJB)
                {
                    //判断是否传入更新账单号
                    DetailBillPrintModelS billParam = (DetailBillPrintModelS)objParam;
                    // PrintJB again requires a DetailBillPrintModelS. Here a failure to update the
                    // count is caught and only traced.
                    if (!string.IsNullOrEmpty(billParam.BillNo))
                    {
                        try
                        {
                            ServiceConnect.HotelConnect.SaveUpdatePrintCount(new THPrintCount()
                            {
                                OrderNo = billParam.BillNo,
                                PrintCount = billParam.PrintCount
                            });
                        }
                        catch (Exception ex)
                        {
                            // This runs on the background thread, so a failure is only logged.
                            System.Diagnostics.Trace.WriteLine(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        private static void SavePrintInfoToDBNew(string Dj_Type, string invoiceNo, List<string> relatedNoList, string signImgBase64 = null)
        {
            // Builds one related row per code, each carrying the same invoice number, then saves
            // the history with the signature image string. An empty list still saves the history
            // with no related rows. Any exception is traced and swallowed.
            try
            {
                List<THBillRelated> relateNoList = new List<THBillRelated>();
                foreach (var item in relatedNoList)
                {
                    relateNoList.Add(
                        new THBillRelated()
                        {
                            BillNo = invoiceNo,
                            RelatedCode = item
                        }
                        );
                }
                //保存打印历史表

                ServiceConnect.HotelConnect.SaveBillPrintInfo(
                       new THPrintHistory()
                       {
                           BillType = Dj_Type,
                           BillNo = invoiceNo,
                           ESignImgPath = signImgBase64,
                       }, relateNoList);

            }
            catch (Exception ex)
            {
                // This runs on the background thread or after printing, so a failure is only
                // logged.
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }


        /// <summary>
        /// Returns a pack URI for the template. A customized folder is preferred when it holds this
        /// document, then the list type folder, and breakfast is always forced to 76. It returns
        /// null when no rule applies.
        /// </summary>
        private static string SetPrintFormatAndTemplateNew(string djName)
        {
            string localType = LocalConfigProperties.GetLocalSettingCustomizedListType();
            string location = null;
            if (!string.IsNullOrWhiteSpace(localType))
            {
                //判断自定义文件夹中是否有该单据，如果有就优先使用自定义的单据，如果没有就用76的
                string path = "/PrintDocument;component/Document/" + localType + "/" + djName + ".xaml";
                bool isExist = false;
                try
                {
                    // Existence is probed by opening the resource. Any exception is taken to mean
                    // the custom template is missing.
                    Application.GetResourceStream(new Uri(path, UriKind.Relative));
                    isExist = true;
                }
                catch (Exception)
                {
                    isExist = false;
                }

                if (isExist)
                    location = path;

                //如果是76，76_L,HalfA4,One_ThirdA4
                if (localType.Trim() == "" || localType.Trim() == "76" || localType.Trim() == "76_L" || localType.Trim() == "76_R" || localType.Trim() == "HalfA4" || localType.Trim() == "One_ThirdA4")
                {
                    location = null;
                }
            }

            if (location == null)
            {
                // The list type values differ from the folder names: "A4 1/2" maps to HalfA4 and
                // "A4 1/3" to One_ThirdA4. An unknown value leaves location null.
                switch (LocalConfigProperties.GetLocalSettingListType())
                {
                    case "76":
                        location = "/PrintDocument;component/Document/76/" + djName + ".xaml";
                        break;
                    case "76_L":
                        location = "/PrintDocument;component/Document/76_L/" + djName + ".xaml";
                        break;
                    case "76_R":
                        location = "/PrintDocument;component/Document/76_R/" + djName + ".xaml";
                        break;
                    case "A4 1/2":
                        location = "/PrintDocument;component/Document/HalfA4/" + djName + ".xaml";
                        break;
                    case "A4 1/3":
                        location = "/PrintDocument;component/Document/One_ThirdA4/" + djName + ".xaml";
                        break;
                    default:
                        break;
                }
            }
            // Applied last, so it overrides both the customized and the list type choices.
            if (djName == "BreakFastDoc")
            {
                location = "/PrintDocument;component/Document/76/" + djName + ".xaml";
            }
            return location;
        }

        #endregion
    }
}
