/*
 * Builds a press-table slip from an incoming order and sends it to the front-desk printer,
 * returning only a status string. The connection test reports success without contacting any
 * printer. PrintPressTable copies the order header, clones the detail lines and sums their totals.
 * It then takes the copy count, paper format and printer name from the print settings. Printing
 * errors are logged and turned into an error status.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.QTDY.Contracts;
using ALMERO.QTDY.PrintModel;
using ALMERO.SvcModel.Print.RealPrint;
using AutoMapper;
using ALMERO.FrontPrint;
using ALMERO.Common;
using System.Text.RegularExpressions;

namespace ALMERO.QTDY.Services
{
    public class QTPrintService : IQTPrintService
    {
        /// <summary>
        /// Used only to log an exception thrown while printing.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(QTPrintService));

        /// <summary>
        /// 打印机连接测试
        /// </summary>
        /// <returns>打印机连接状态</returns>
        public PrintReturnInfo QTPrintConnectionTest()
        {
            // Success is fixed here; no printer or setting is checked.
            PrintReturnInfo returnInfo = new PrintReturnInfo();
            returnInfo.ReturnStr = "成功";
            return returnInfo;
        }

        /// <summary>
        /// 打印压台单
        /// </summary>
        /// <returns></returns>
        public PrintReturnInfo PrintPressTable(PrintOrderInfo printOrderInfo)
        {
            //设置值与前台界面打印保持一样
            PrintMainModel printModel = new PrintMainModel();
            printModel.OrderNo = printOrderInfo.OrderNo;
            printModel.DishNumber = printOrderInfo.DishNumber;
            printModel.TableNo = printOrderInfo.TableNo;
            // The current time is used only when SubmitTime is null; an empty string is kept as
            // is.
            printModel.SubmitTime = printOrderInfo.SubmitTime ??
                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            printModel.WaiterName = printOrderInfo.WaiterName;
            //拷贝对象，防止修改对象值影响父集对象值
            var config = new MapperConfiguration(cfg => cfg.CreateMap<PrintDetailsModel, PrintDetailsModel>());
            var mapper = config.CreateMapper();
            printModel.PrintDetailsList = mapper.Map<List<PrintDetailsModel>>(printOrderInfo.PrintDetailList);
            // For example, line totals 12.5 and 7.5 give "20.0". This runs outside the try, so a
            // value Convert.ToDecimal cannot convert throws to the caller.
            printModel.SumMoney = printModel.PrintDetailsList.Sum(x => Convert.ToDecimal(x.TotalMoney)).ToString();
            printModel.AllRemark = printOrderInfo.AllRemark;
            printModel.DocName = "PressTableDoc";

            //是否加打直接写单【加】
            if (printOrderInfo.IsPrintAgain)
            {
                printModel.BillName = "压台单【加】";
            }
            else
            {
                printModel.BillName = "压台单";
            }

            printModel.NumberCopies = PrintSetConfig.GetOrderCopies();
            //打印纸张宽度
            if (PrintSetConfig.GetOrderPrintFormat().Contains("76"))
            {
                printModel.PrintFormat = 1;
            }
            else if (PrintSetConfig.GetOrderPrintFormat().Contains("58"))
            {
                printModel.PrintFormat = 0;
            }
            else if (PrintSetConfig.GetOrderPrintFormat().Contains("A4"))
            {
                printModel.PrintFormat = 2;
            }

            printModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            printModel.DataID = new List<string> { printOrderInfo.OrderNo };
            //打印按单据流水号取出大写字母作为类型
            printModel.PrintBillType = Regex.Replace(printModel.OrderNo, "[^A-Z]+", "");
            //找出 以后厨打印为准的 菜名
            printModel.IsMoveChooseDishPrint = true;
            //前台直接打印 新压台单
            try
            {
                // This call is inside the try, so an exception from it also returns the error
                // status.
                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetOrderPrint()))
                {
                    PrintReturnInfo returnInfo = new PrintReturnInfo();
                    returnInfo.ReturnStr = "没有找到压台单打印机!请重新设置打印机！";
                    return returnInfo;
                }
                FrontRealPrint.FrontPrint<PrintMainModel>(printModel, "PressTableRenderer");
            }
            catch (Exception ex)
            {
                // The caller gets only a short error text; the exception details go to the log.
                log.Error("前台打印压台单异常：", ex);
                PrintReturnInfo returnInfo = new PrintReturnInfo();
                returnInfo.ReturnStr = "打印异常";
                return returnInfo;
            }

            // Reached only when FrontPrint returned without throwing.
            PrintReturnInfo returnInfo1 = new PrintReturnInfo();
            returnInfo1.ReturnStr = "成功";
            return returnInfo1;
        }
    }
}
