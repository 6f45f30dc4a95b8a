/*
 * Drives printing of print models in two business modes. UnitPrint may stop early or ask the user
 * before printing, depending on the mode and the model's CanPrint flag, then maps the renderer
 * name to a renderer and hands off to RealPrint. RealPrint fills the model's image sources and
 * hotel name and reads the page format and preview flag from mode-specific settings. It then shows
 * a preview window or sends the rendered document straight to a named print queue. Afterwards a
 * background thread records print history that links the model's bill number to its data IDs. Two
 * static fields are shared by every call: the business mode, read once when the class is first
 * used, and IsLate, which UnitPrint overwrites and RealPrint reads after printing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.Print.PrintSetting;
using MELREVIO.Controls.CustomControls;


using ALMERO.Common;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.Shared.UserCommon;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Server.Models.Hotel;
using System.Windows.Threading;
using System.Windows.Xps;

using System.Windows.Documents.Serialization;
using System.Windows.Xps.Serialization;
using UserCommon = MELREVIO.Shared.UserCommon;
using SvcModel = ALMERO.SvcModel;


namespace MELREVIO.UnitManagement.UnitPrint
{
    /// <summary>
    /// 真实打印帮助类
    /// </summary>
    public class UnitRealPrint
    {
        /// <summary>
        /// Read once in the static initializer, so a later change to the user's business source is
        /// not seen. A null source counts as 1. Only 1 and 2 select any branch below.
        /// </summary>
        static short bsource = UserCommon.StockUsers.GetStockUser().BusinessSource ?? (short)1;//缓存业务模式标识符  

        //是否是退款使用上一次的打印参数/样式
        static bool IsLate = false;

        /// <summary>
        /// 退款打印/重打印方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel">打印数据源</param>
        /// <param name="rendererName">打印样式</param>
        /// <param name="isLate">是否是退款使用上一次的打印参数/样式</param>
        public static void UnitPrint<T>(T printModel, string rendererName, bool isLate = false) where T : BasePrintModelS
        {
            // Stored in a static field, not passed along, because RealPrint reads it only at the
            // end when deciding whether to save history.
            IsLate = isLate;

            IDocumentRenderer renderer;
            // The CanPrint gate applies only in mode 1. There, 0 cancels silently, 2 asks the user
            // first, and any other value prints without asking. Mode 2 never asks.
            if (bsource == 1)
            {
                //账单整合版
                if (printModel.CanPrint == 0)
                {
                    return;
                }
                if (printModel.CanPrint == 2)
                {
                    if (!string.IsNullOrEmpty(printModel.IsPintDescribe))
                    {
                        // The prompt names the document from IsPintDescribe when one is set.
                        // Printing stops only when the answer compares equal to false.
                        if (UMessageBox.Show(global::ALMERO.Common.Constants.TOOLTIPTITLE, "是否要打印" + printModel.IsPintDescribe + "？") == false)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (UMessageBox.Show(global::ALMERO.Common.Constants.TOOLTIPTITLE, "是否要打印？") == false)
                        {
                            return;
                        }
                    }
                }
            }
            //打印样式    
            renderer = null;
            // A name matching neither case leaves renderer null, and that null is still passed on
            // to RealPrint.
            switch (rendererName)
            {
                case "PrePaymentRenderer": //销售
                    renderer = new DocumentRenderer.PrePaymentRenderer(); break;
                case "SettlementRenderer": //结算
                    renderer = new DocumentRenderer.SettlementRenderer(); break;
            }

            RealPrint<T>(printModel, renderer, rendererName);
        }



        /// <summary>
        /// 具体打印操作
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="printModel"></param>
        /// <param name="renderer"></param>
        /// <param name="rendererName"></param>
        private static void RealPrint<T>(T printModel, IDocumentRenderer renderer, string rendererName) where T : BasePrintModelS
        {
            try
            {   //初始化打印数据
                // Clears the image sources so values left from an earlier use of the same model do
                // not carry over. The mode branches below set only what they need.
                printModel.LogoSourceA4 = null;
                printModel.LogoSource76 = null;
                printModel.QRSource76 = null;
                printModel.SoftOpeningSourceA4 = null;
                //打印参数
                string isBefore = string.Empty;  //查看之前是否修改过
                string isYL = string.Empty;//是否打印预览

                // Mode 2 takes its settings from PrintSetConfig and from system parameters scoped
                // to both hotel and site. Mode 1 takes them from LocalConfigProperties and from
                // hotel constants.
                if (bsource == 2)
                {
                    //试营业
                    if (ServiceConnect.SearchSysParameterForList(
                    new global::ALMERO.SvcModel.Dining.SysParaModel
                    {
                        // A missing C_SYY row is tolerated, as in the source 1 branch.
                        Code = "C_SYY",
                        HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                        SiteCode = UserCommon.StockUsers.GetStockUser().SiteCode
                    }).FirstOrDefault()?.FirstValue == "1") { printModel.SoftOpeningSourceA4 = null; }
                    else
                    {
                        // The soft-opening image is set unless C_SYY's first value is exactly "1".
                        printModel.SoftOpeningSourceA4 = "/CY.Resources;component/Images/softOpening.png";
                    }

                    //退菜打印
                    if (printModel.IsLatePrint)
                    {
                        printModel.LatePrintSource = "/CY.Resources;component/Images/LatePrintS.png";
                    }

                    // The stored format string, such as "76" or "A4 1/2", picks the template
                    // folder in GetPrintFormatAndTemplate.
                    isBefore = PrintSetConfig.GetOrderPrintFormat();
                    // A missing PRINTYL row leaves isYL null, so nothing is shown or printed.
                    isYL = ServiceConnect.SearchSysParameterForList(
                    new SvcModel.Dining.SysParaModel
                    {
                        Code = Constants.PRINTYL,
                        HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                        SiteCode = UserCommon.StockUsers.GetStockUser().SiteCode
                    }).FirstOrDefault()?.FirstValue;
                }
                else if (bsource == 1)
                {
                    // The 76 layout reuses the A4 logo, so the hotel logo is fetched only once.
                    printModel.LogoSourceA4 = BitmapSource.GetHotelLogo();
                    printModel.LogoSource76 = printModel.LogoSourceA4;
                    printModel.QRSource76 = BitmapSource.GetHotelQR();
                    //试营业
                    var conSYY = new Server.Models.Hotel.THSysConstant();
                    conSYY.Code = "C_SYY";
                    conSYY.HotelCode = global::MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode;
                    var resSYY = ServiceConnect.SearchHSysConstants(conSYY).FirstOrDefault();
                    if (resSYY?.FirstValue == "1") { printModel.SoftOpeningSourceA4 = null; }
                    else
                    {
                        printModel.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
                    }

                    //退菜打印
                    if (printModel.IsLatePrint)
                    {
                        printModel.LatePrintSource = "/ResoureAndStyle;component/Image/LatePrintS.png";
                    }

                    isBefore = LocalConfigProperties.GetLocalSettingListType();
                    // Unlike the C_SYY lookup above, this query sets only the code and no hotel
                    // code.
                    isYL = ServiceConnect.SearchHSysConstants(
                    new Server.Models.Hotel.THSysConstant { Code = Constants.PRINTYL }
                    ).FirstOrDefault()?.FirstValue;
                }
                // The hotel name is set in every mode, including when neither branch above ran.
                printModel.HotelName = UserCommon.StockUsers.GetStockUser().HotelName;

                //获取打印尺寸样式
                var printFormat = GetPrintFormatAndTemplate(printModel.DocName, isBefore);

                //预览
                if (isYL == "1")
                {
                    //创建指定大小的FlowDocument
                    var root = FlowDocumentRender.FolwDocumentAndRender<T>(printFormat, printModel, renderer);
                    // In the preview path no bill number is fetched here. SaveSerialNo is only
                    // handed to the window together with the already rendered document.
                    PrintPreviewWindow window = new PrintPreviewWindow();
                    //执行打印存单号
                    window.Innit<T>(printFormat, printModel, renderer, root, SaveSerialNo);
                    // Modal, so the save thread below starts only after the preview closes.
                    window.ShowDialog();
                }

                //直接打印
                else if (isYL == "0")
                {
                    //打印机与打印份数
                    string selectedPrinterName = string.Empty;
                    PrintQueueCollection printQueues;//打印机
                    string printingQuantity = string.Empty;//打印份数
                    // The printer name and copy count come from the same mode-specific settings as
                    // the format.
                    if (bsource == 2)
                    {
                        selectedPrinterName = PrintSetConfig.GetOrderPrint();
                        printingQuantity = PrintSetConfig.GetOrderCopies();
                    }
                    else if (bsource == 1)
                    {
                        selectedPrinterName = LocalConfigProperties.GetLocalSettingListPrinter();
                        printingQuantity = LocalConfigProperties.GetLocalSettingListCopies();
                    }
                    //检索全部打印名称                
                    if (selectedPrinterName.Contains(@"\\"))
                    {
                        // For a network name the last backslash separates the server from the
                        // queue. For example, "\\PS01\Front" has its last backslash at index 6,
                        // giving server "\\PS01" and printer "Front".
                        int index = selectedPrinterName.LastIndexOf(@"\");
                        string printServerName = selectedPrinterName.Substring(0, index);//服务器名
                        selectedPrinterName = selectedPrinterName.Substring(index + 1, selectedPrinterName.Length - index - 1);//打印机名

                        try
                        {
                            // Failure to reach the server, or to list its queues, shows an error
                            // and returns before anything is printed or saved.
                            printQueues = new PrintServer(printServerName).GetPrintQueues();
                        }
                        catch (Exception e)
                        {
                            NotificationShow.ShowErrorBox("没有找到" + selectedPrinterName + "打印机!请重新设置打印机！");
                            return;
                        }
                    }
                    else
                    {

                        printQueues = new LocalPrintServer().GetPrintQueues();
                    }

                    // Names are compared exactly, with the upper-cased name as a fallback. A queue
                    // name in any other casing is not found.
                    PrintQueue printQueue = printQueues.FirstOrDefault(p => p.Name == selectedPrinterName)
                        ?? printQueues.FirstOrDefault(p => p.Name == selectedPrinterName.ToUpper());
                    if (printQueue != null)
                    {
                        PrintTicket pt = new PrintTicket();
                        // Convert.ToInt32 turns a null copy setting into 0 and throws on an empty
                        // or non-numeric one. That exception reaches the caller through the
                        // rethrowing catch below.
                        pt.CopyCount = Convert.ToInt32(printingQuantity);
                        // The bill number is assigned before rendering, so the model already
                        // carries it when FolwDocumentAndRender reads the model.
                        XpsDocumentWriter xpsdw = PrintQueue.CreateXpsDocumentWriter(printQueue);

                        //执行打印存单号
                        SaveSerialNo(printModel);

                        //创建指定大小的FlowDocument
                        var paginatorSource = FlowDocumentRender.FolwDocumentAndRender<T>(printFormat, printModel, renderer);
                        //执行打印
                        Dispatcher.CurrentDispatcher.Invoke(new Action<XpsDocumentWriter, DocumentPaginator>(
                            (_writer, _paginator) =>
                            {
                                // Invoke is synchronous, so RealPrint continues only after the
                                // write has run at ApplicationIdle priority.
                                _writer.Write(_paginator, pt);
                            }), DispatcherPriority.ApplicationIdle, xpsdw, ((IDocumentPaginatorSource)paginatorSource).DocumentPaginator);

                    }
                    else
                    {
                        // A missing queue returns here, which also skips the history save below.
                        NotificationShow.ShowErrorBox("没有找到" + selectedPrinterName + "打印机!请重新设置打印机！");
                        return;
                    }
                }

                // Reprints and refunds (isLate) skip the history save, and so does a slip that got
                // no bill number because nothing printed.
                if (!IsLate && !string.IsNullOrEmpty(printModel.InvoiceNo))
                {
                    //将线程设为后台线程
                    Thread saveThread = new Thread(new ParameterizedThreadStart(SavePrintThreadMethod))
                    {
                        IsBackground = true,
                        Priority = ThreadPriority.Highest
                    };
                    // The thread gets the same model instance. IsBackground lets the process exit
                    // without waiting for the save to finish.
                    saveThread.Start(printModel);
                }

            }
            catch (Exception)
            {
                // Rethrowing keeps the stack trace and passes every failure, including a bad copy
                // count, up to the caller of UnitPrint.
                throw;
            }
        }

        /// <summary>
        /// 格式化打印文档
        /// </summary>
        /// <param name="docName">文件名</param>
        /// <param name="printFormat">打印样式(76、A4 1/2、A4 1/3)</param>
        /// <returns></returns>
        static string GetPrintFormatAndTemplate(string docName, string printFormat)
        {
            string xaml = null;
            // The {0} slot takes the format folder. For example, docName "X" with format "A4 1/2"
            // gives "/MELREVIO.UnitManagement;component/UnitPrint/Document/HalfA4/X.xaml". A null
            // or unknown format falls to the default and uses the 76 folder.
            string folderName = "/MELREVIO.UnitManagement;component/UnitPrint/Document/{0}/" + docName + ".xaml";
            switch (printFormat)
            {
                case "76":
                    xaml = string.Format(folderName, "76"); break;
                case "76_L":
                    xaml = string.Format(folderName, "76_L"); break;
                case "76_R":
                    xaml = string.Format(folderName, "76_R"); break;
                case "A4 1/2":
                    xaml = string.Format(folderName, "HalfA4"); break;
                case "A4 1/3":
                    xaml = string.Format(folderName, "One_ThirdA4"); break;
                default:
                    xaml = string.Format(folderName, "76"); break;
            }
            return xaml;
        }

        /// <summary>
        /// 后台线程存储
        /// </summary>
        /// <param name="objParam"></param>
        static void SavePrintThreadMethod(object objParam)
        {
            try
            {
                // Runs off the UI thread, so a failure is only logged.
                BasePrintModelS model = (BasePrintModelS)objParam;
                //保存单号与订单关联
                if (bsource == 2)
                {
                    // One relation row is built per entry in DataID, all sharing the bill number.
                    // With a null DataID the list stays empty, but the history record is still
                    // saved.
                    List<YPFrontPrintRelatedModel> frontYpOrder = new List<YPFrontPrintRelatedModel>();
                    if (model.DataID != null)
                    {
                        foreach (string orderCode in model.DataID.ToList())
                        {
                            frontYpOrder.Add(new SvcModel.Print.PrintSetting.YPFrontPrintRelatedModel
                            {
                                BillNo = model.InvoiceNo,
                                RelatedCode = orderCode,
                                HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                                SiteCode = UserCommon.StockUsers.GetStockUser().SiteCode
                            });
                        }
                    }
                    // The mode 2 history and relation records carry both hotel and site codes. The
                    // mode 1 records below carry only the hotel code.
                    ServiceConnect.SaveCYPrintHistoryInfo(new SvcModel.Print.PrintSetting.YPFrontPrintHistoryModel
                    {
                        BillType = model.DocType,
                        BillNo = model.InvoiceNo,
                        HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                        SiteCode = UserCommon.StockUsers.GetStockUser().SiteCode
                    }, frontYpOrder);
                }
                else if (bsource == 1)
                {
                    // Same construction as the mode 2 branch, but with the hotel-side model types
                    // and save call.
                    List<THBillRelated> frontYpOrder = new List<THBillRelated>();
                    if (model.DataID != null)
                    {
                        foreach (string orderCode in model.DataID.ToList())
                        {
                            frontYpOrder.Add(new THBillRelated()
                            {
                                BillNo = model.InvoiceNo,
                                RelatedCode = orderCode,
                                HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode
                            });
                        }
                    }
                    ServiceConnect.SavePrintHistoryInfo(new THPrintHistory
                    {
                        BillType = model.DocType,
                        BillNo = model.InvoiceNo,
                        HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode
                    }, frontYpOrder);
                }

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// 存入单号
        /// </summary>
        private static void SaveSerialNo(object objParam)
        {
            var model = (BasePrintModelS)objParam;
            // A number is fetched only when the model has none. A preset number, or one stored by
            // an earlier call on the same model, is reused, so repeated calls ask SysConnect only
            // once.
            if (string.IsNullOrEmpty(model.InvoiceNo))
            {
                // The serial series is chosen by the model's DocType.
                var newSerialNo = SysConnect.GetSerialCode(model.DocType);
                //缓存id
                model.InvoiceNo = newSerialNo;
            }
        }

    }
}
