/*
 * Turns a bill-type code and a print model into a previewed or printed WPF flow document, and
 * records each print with the hotel service. Print stores the requested mode in the static
 * PrintType and routes the code to a per-type method. That method may blank image fields or mask
 * text according to server constants, then passes control to PrintSetting (asks for confirmation)
 * or IsPrintSetting (follows a server print setting plus a caller override). Both resolve a XAML
 * template path and call PrintDoc, whose RealPrint previews or prints to the configured queue and
 * then saves print history. RealPrintNew and its generic helpers form a second path, driven by the
 * model's own CanPrint, InvoiceNo and DataID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Documents;
using PrintDocument.DocumentRenderer;
using PrintDocument.PrintModel;
using System.Windows.Controls;
using ServiceConnect = MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using Common.ShowWindow;
using Common;
using Common.Event;
using System.Windows.Threading;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace PrintDocument
{
	/// <summary>
	/// Every member is static and each call builds its own renderer, dialog and queue lookup.
	/// PrintType is the only state that persists between calls.
	/// </summary>
	public class CommonPrint
	{
		/// <summary>
		/// Print sets this value; PrintSetting and RealPrint read it later in the same call chain.
		/// A value of 1 opens PreviewWindowNew with no confirmation and no history record. A value
		/// of 0 follows the server preview/direct-print constant. Any other value shows nothing but
		/// still saves history.
		/// </summary>
		public static int PrintType = 0;
		/// <summary>
		/// relatedNoList becomes the related codes in the saved history. isSecondPrint picks the
		/// confirmation path over the setting-driven path. printOptions "1" forces printing and "2"
		/// suppresses it. type is forwarded only for "YDD", and printtype becomes PrintType.
		/// </summary>
		public static void Print(string DJ_Type, List<string> relatedNoList, bool isSecondPrint, object pringModel = null, string printOptions = "0", int type = 0,int printtype = 0)
		{
            // This is assigned before dispatch, so each call overwrites the mode left by the
            // previous one.
            PrintType = printtype;
			// An unrecognised code falls to default and does nothing. Several codes share a
			// renderer class, for example PrePaymentRenderer for DWYSKD and ZJYSKD, and
			// GoodsInRenderer for CKD and RKD. They differ only in the template name and the
			// history code passed further down.
			switch (DJ_Type)
			{
				case "HFD":
					PrintHFD(new RoomChangeRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "HYCZD":
					PrintHYCZD(new VipRechargeRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "HYDJD":
					PrintHYDJD(new VipRegistrationRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "JFDHLPD":
					PrintJFDHLPD(new PointsRedeemRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "MXZD":
					PrintMXZD(new DetailBillRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "TEAMMXZD":
					PrintTeamMXZD(new DetailBillRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "RZD":
					PrintRZD(new CheckInRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "TEAMRZD":
					PrintTeamRZD(new TeamCheckInRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "YDD":
					// Only this branch forwards type; every other per-type method ignores it.
					PrintYDD(new DestineRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions, type);
					break;
				case "YDJD":
					PrintYDJD(new RightCircumstancesRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "YJD":
					PrintYJD(new DepositRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "TEAMHZZD":
					PrintTeamHZZD(new TeamSummarizingRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "HZZD":
					PrintHZZD(new SummarizingRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "DWYSKD":
					PrintDWYSKD(new PrePaymentRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "ZJYSKD":
					PrintZJYSKD(new PrePaymentRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "DWJZD":
					PrintDWJZD(new SettlementRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "ZJJZD":
					PrintZJJZD(new SettlementRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "ZHZD":
					PrintZHZD(new SummarizingRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "TEAMZHZD":
					PrintTeamZHZD(new TeamSummarizingRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "LFRZD":
					PrintLFRZD(new AlCheckInRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "CKD":
					PrintCKD(new GoodsInRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
				case "RKD":
					PrintRKD(new GoodsInRenderer(), relatedNoList, pringModel, isSecondPrint, printOptions);
					break;
                default:
					break;
			}
		}
		/// <summary>
		/// A model supplied by the caller is used as is. When it is null, GetPrintModel is asked
		/// for one by the same bill code.
		/// </summary>
		private static void PrintDoc(string Dj_Type, string printDocStr, object pringModel, IDocumentRenderer renderer, List<string> relatedNoList, string invoiceNo)
		{
			if (pringModel == null)
			{
				RealPrint(printDocStr, GetPrintModel(Dj_Type, relatedNoList), renderer, Dj_Type, relatedNoList, invoiceNo);
			}
			else
			{
				RealPrint(printDocStr, pringModel, renderer, Dj_Type, relatedNoList, invoiceNo);
			}
		}
		/// <summary>
		/// printDocStr is the template pack URI from SetPrintFormatAndTemplate, and Dj_Type is the
		/// code written to history. The branch taken depends on PrintType, and for mode 0 also on a
		/// server constant.
		/// </summary>
		private static void RealPrint(string printDocStr, object pringModel, IDocumentRenderer renderer, string Dj_Type, List<string> relatedNoList, string invoiceNo)
		{
            
            // In preview mode the window renders and handles output itself. Control then returns
            // without reaching SavePrintInfoToDB.
            if (PrintType == 1)
            {
                var previewWindow = new PreviewWindowNew();
                previewWindow.Innit(printDocStr, pringModel, renderer);
                previewWindow.ShowDialog();
            }
            else
            {
                // Only mode 0 renders here. Any other mode apart from 1 skips straight to saving
                // history.
                if (PrintType == 0)
                {
                    // The document is rendered before the preview setting is read. Only the
                    // direct-print branch uses wDoc.
                    FlowDocument wDoc = PrintPreviewWindowNew.LoadDocumentAndRender(printDocStr, pringModel, renderer);

                    // The constant value "1" shows the preview dialog and "0" prints directly. Any
                    // other value does neither, yet history is still saved below.
                    string ishs = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTYL }).FirstOrDefault().FirstValue;
                    //预览打印
                    if (ishs == "1")
                    {
                        // ShowDialog blocks until the preview closes. History is saved afterwards
                        // whether or not anything was printed from the preview.
                        new PrintPreviewWindowNew(printDocStr, pringModel, renderer).ShowDialog();
                    }
                    else if (ishs == "0")
                    {
                        //直接打印
                        PrintDialog pdlg = new PrintDialog();
                        // The local setting holds either a plain queue name or a shared-printer
                        // path that starts with two backslashes.
                        string listPrinter = LocalConfigProperties.GetLocalSettingListPrinter();
                        string _printer = listPrinter;
                        PrintQueueCollection printQueues = new PrintQueueCollection();
                        //如果是使用客户端服务器，打印机名称为服务器共享的打印机名称
                        if (listPrinter.Contains(@"\\"))
                        {
                            // The path is split at its last backslash. For example, \\srv\Front
                            // gives server \\srv and queue name Front.
                            int index = listPrinter.LastIndexOf(@"\");
                            string serverUrl = listPrinter.Substring(0, index);
                            _printer = listPrinter.Substring(index + 1, listPrinter.Length - index - 1);

                            try
                            {
                                // The queue list is read from the remote print server. A
                                // connection failure surfaces as a new Exception carrying only the
                                // original message.
                                PrintServer ps = new PrintServer(serverUrl);
                                printQueues = ps.GetPrintQueues();
                            }
                            catch (Exception ex)
                            {
                                throw new Exception(ex.Message);
                            }

                        }
                        else
                        {
                            // A plain name is looked up among the queues of the local print
                            // server.
                            printQueues = new LocalPrintServer().GetPrintQueues();
                        }

                        // The match uses string equality on the queue name, so it is exact and
                        // case-sensitive.
                        var queue =
                                printQueues.FirstOrDefault(
                                    p => p.Name == _printer);
                        if (queue == null)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ("没有找到" + listPrinter + "打印机!请重新设置打印机！") });
                            // This return skips SavePrintInfoToDB, so a missing printer leaves no
                            // history record.
                            return;
                        }
                        pdlg.PrintQueue = queue;
                        // The local copies setting is parsed with Convert.ToInt32. For example,
                        // "2" prints two copies, and a non-numeric value throws FormatException.
                        pdlg.PrintTicket.CopyCount = Convert.ToInt32(LocalConfigProperties.GetLocalSettingListCopies());
                        // The job is queued on the current dispatcher at ApplicationIdle priority.
                        // It therefore runs after RealPrint returns and after history has been
                        // saved. The job name is the bill code followed by the current time.
                        System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action<PrintDialog, DocumentPaginator>((_pdlg, _paginator) =>
                        {
                            _pdlg.PrintDocument(_paginator, (Dj_Type + DateTime.Now));
                        }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, pdlg, ((IDocumentPaginatorSource)wDoc).DocumentPaginator);
                    }
                }
                // This runs for mode 0 and for any mode other than 1, including when the preview
                // branch was taken.
                SavePrintInfoToDB(Dj_Type, relatedNoList, invoiceNo);
            }
		}

		/// <summary>
		/// One history row is written, keyed by bill type and invoiceNo, together with one related
		/// row for each entry of relatedNoList. All related rows share the same invoiceNo. An empty
		/// list saves the history row with no related rows.
		/// </summary>
		private static void SavePrintInfoToDB(string Dj_Type, List<string> relatedNoList, string invoiceNo)
		{
			try
			{
                var printHistory = new THPrintHistory
                {
                    BillType = Dj_Type,
                    BillNo = invoiceNo
                };
                List<THBillRelated> billRelates = new List<THBillRelated>();
				// Duplicates in relatedNoList are not filtered, so each one becomes its own
				// related row.
				foreach (var relateNo in relatedNoList)
				{
					billRelates.Add(new THBillRelated { BillNo = invoiceNo, RelatedCode = relateNo });
				}
				ServiceConnect.HotelConnect.SaveBillPrintInfo(printHistory, billRelates);
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a plain Exception carrying only the message, so
				// callers cannot catch the original exception type.
				throw new Exception(ex.Message);
			}
		}
		/// <summary>
		/// The bill code selects a builder. Codes not listed here, such as TEAMHZZD or CKD, fall to
		/// default and return null.
		/// </summary>
		private static object GetPrintModel(string Dj_Type, List<string> relatedNoList)
		{
			object printModel = null;
			switch (Dj_Type)
			{
				case "HFD":
					printModel = GetHFDPrintModel(relatedNoList);
					break;
				case "HYCZD":
					printModel = GetHYCZDPrintModel(relatedNoList);
					break;
				case "HYDJD":
					printModel = GetHYDJDPrintModel(relatedNoList);
					break;
				case "JFDHLPD":
					printModel = GetJFDHLPDPrintModel(relatedNoList);
					break;
				case "MXZD":
					printModel = GetMXZDPrintModel(relatedNoList);
					break;
				case "TEAMMXZD":
					printModel = GetTeamMXZDPrintModel(relatedNoList);
					break;
				case "RZD":
					printModel = GetRZDPrintModel(relatedNoList);
					break;
				case "TEAMRZD":
					printModel = GetTeamRZDPrintModel(relatedNoList);
					break;
				case "YDJD":
					printModel = GetYDJDPrintModel(relatedNoList);
					break;
				case "YJD":
					printModel = GetYJDPrintModel(relatedNoList);
					break;
				case "DWYSKD":
					printModel = GetDWYSKPrintModel(relatedNoList);
					break;
				case "ZJYSKD":
					printModel = GetZJYSKPrintModel(relatedNoList);
					break;
				case "DWJZD":
					printModel = GetDWJZDPrintModel(relatedNoList);
					break;
				case "ZJJZD":
					printModel = GetZJJZDPrintModel(relatedNoList);
					break;
				case "YDD":
					printModel = GetDestinePrintModel(relatedNoList);
					break;
				default:
					break;
			}
			return printModel;
		}

		private static object GetHYDJDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetYJDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetDWYSKPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetZJYSKPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetDWJZDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetZJJZDPrintModel(List<string> relatedNoList)
		{
			return null;
		}

		private static object GetYDJDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetRZDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetTeamRZDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetDestinePrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetMXZDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetTeamMXZDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetJFDHLPDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetHYCZDPrintModel(List<string> relatedNoList)
		{
			return null;
		}
		private static object GetHFDPrintModel(List<string> relatedNoList)
		{
			return null;
		}

		/// <summary>
		/// The incoming object is cast with as, so it must be a DepositPrintModel. Three server
		/// constants are applied to it in turn before the print path is chosen.
		/// </summary>
		private static void PrintYJD(DepositRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as DepositPrintModel;
			// When this constant is "1", Price is replaced with "*". Any other value leaves Price
			// as supplied.
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.YJDXSFJ }).FirstOrDefault().FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.Price = "*";
					break;
				default:
					break;
			}

			// When this constant is "1", both IdNo and Address are replaced with "*".
			var hide = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.YJDXSXSDZ }).FirstOrDefault().FirstValue;
			switch (hide)
			{
				case "0":
					break;
				case "1":
					printModel.IdNo = "*";
					printModel.Address = "*";
					break;
				default:
					break;
			}

            // The null-conditional read means a missing constant gives null. The switch then falls
            // to default and the soft-opening image is kept.
            var tran = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (tran)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}

			// A reprint always goes through the confirmation dialog and does not read the server
			// print setting.
			if(isSecondPrint)
			{
                PrintSetting(printModel, renderer, relatedNoList, Constants.YJDTIP, "YJD", "DepositDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				// A first print is governed by the PRINTYJ setting code together with
				// printOptions.
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINTYJ, Constants.YJDTIP, "YJD", "DepositDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}
		}
		/// <summary>
		/// This code has no first-print setting code, so every call goes through PrintSetting
		/// whatever isSecondPrint is. Soft-opening "1" clears both the soft-opening image and the
		/// logo.
		/// </summary>
		private static void PrintYDJD(RightCircumstancesRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as RightCircumstancesPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
            
			PrintSetting(printModel, renderer, relatedNoList, Constants.YDJDTIP, "YDJD", "RightCircumstancesDoc", isSecondPrint, printModel.InvoiceNo);
		}
		/// <summary>
		/// The soft-opening switch clears SoftOpeningSourceA4 when the constant is "1". The path
		/// then splits on isSecondPrint, like the other check-in codes.
		/// </summary>
		private static void PrintRZD(CheckInRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as CheckInPrintModel;
            string str = LocalConfigProperties.GetLocalSettingCustomizedListType();
            var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
                    if (!string.IsNullOrWhiteSpace(str) && "PrintQY".Equals(str))
                    {
                        printModel.SoftOpeningSourceA4 = null;
                    }
                    else
                    {
                        printModel.SoftOpeningSourceA4 = null;
                    }
					break;
				default:
					break;
			}
			// The reprint and first-print paths share the RZDTIP tip and the CheckInDoc template.
			// The first print is additionally governed by the PRINTRZ setting.
			if(isSecondPrint)
			{
                PrintSetting(printModel, renderer, relatedNoList, Constants.RZDTIP, "RZD", "CheckInDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINTRZ, Constants.RZDTIP, "RZD", "CheckInDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}
		}

        /// <summary>
        /// The model is cast to the same CheckInPrintModel type as the single check-in, but a
        /// TeamCheckInRenderer draws it.
        /// </summary>
        private static void PrintTeamRZD(TeamCheckInRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as CheckInPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}

			if (isSecondPrint)
			{
                PrintSetting(printModel, renderer, relatedNoList, Constants.RZDTIP, "RZD", "CheckInDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				// The first print and a reprint are both recorded as "RZD".
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINTRZ, Constants.RZDTIP, "RZD", "TeamCheckInDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}
		}
		/// <summary>
		/// The history code is "RZD", so these prints are recorded under the same code as ordinary
		/// check-ins. They use their own LFRZDTIP tip and the AlRoomCheckInDoc template.
		/// </summary>
		private static void PrintLFRZD(AlCheckInRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as CheckInPrintModel;

            string str = LocalConfigProperties.GetLocalSettingCustomizedListType();
            var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
                    if (!string.IsNullOrWhiteSpace(str) && "PrintQY".Equals(str))
                    {
                        printModel.SoftOpeningSourceA4 = null;
                    }
                    else
                    {
                        printModel.SoftOpeningSourceA4 = null;
                    }
					break;
				default:
					break;
			}
			if(isSecondPrint)
			{
                   // The confirmation dialog shows the LFRZDTIP text rather than the ordinary
                   // check-in tip.
                   PrintSetting(printModel, renderer, relatedNoList, Constants.LFRZDTIP, "RZD", "AlRoomCheckInDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINTRZ, Constants.LFRZDTIP, "RZD", "AlRoomCheckInDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}
		}
		/// <summary>
		/// The GoodsInRenderer draws the GoodsOutDoc template here, and history is recorded as
		/// "CKD". Every call goes through the confirmation dialog.
		/// </summary>
		private static void PrintCKD(GoodsInRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as GoodsInPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}

			PrintSetting(printModel, renderer, relatedNoList, Constants.HPCKTIP, "CKD", "GoodsOutDoc", isSecondPrint, printModel.InvoiceNo);
		}
		/// <summary>
		/// The model must be a DestinePrintModel. Only this method receives the type argument from
		/// Print.
		/// </summary>
		private static void PrintYDD(DestineRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions, int type = 0)
		{
			var printModel = pringModel as DestinePrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}
			// With type 1, IsPrintSetting is used even for a reprint. It is also told to read the
			// setting through SearchHSysConstantNew with IsLink set.
			if (type == 1)
			{
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINYDD, Constants.YDDTIP, "YDD", "DestineDoc", isSecondPrint, printModel.InvoiceNo, printOptions, type);
				return;
			}
			if (isSecondPrint)
			{
				PrintSetting(printModel, renderer, relatedNoList, Constants.YDDTIP, "YDD", "DestineDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINYDD, Constants.YDDTIP, "YDD", "DestineDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}
		}
		/// <summary>
		/// This method is public, unlike the other per-type methods, so callers can print this
		/// document without going through Print. The PrintType left by the last Print call still
		/// applies.
		/// </summary>
		public static void PrintRKD(GoodsInRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as GoodsInPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}
			if (isSecondPrint)
			{
				PrintSetting(printModel, renderer, relatedNoList, Constants.RKDTIP, "RKD", "GoodsInDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINRKD, Constants.RKDTIP, "RKD", "GoodsInDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}
		}
		/// <summary>
		/// The model must be a DetailBillPrintModel. Its bill lines are tagged with the local paper
		/// format before printing.
		/// </summary>
		private static void PrintMXZD(DetailBillRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as DetailBillPrintModel;

            string str = LocalConfigProperties.GetLocalSettingCustomizedListType();

			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
                    if (!string.IsNullOrWhiteSpace(str) && "PrintQY".Equals(str))
                    {
                        printModel.SoftOpeningSourceA4 = null;
                    }
                    else
                    {
                        printModel.SoftOpeningSourceA4 = null;
                    }
					break;
				default:
					break;
			}

			// Each BillInfoList item receives a PrintFormat named like the template folder chosen
			// in SetPrintFormatAndTemplate. For example, "A4 1/2" becomes "HalfA4" and "A4 1/3"
			// becomes "One_ThirdA4". An unrecognised list type leaves PrintFormat unchanged.
			switch (LocalConfigProperties.GetLocalSettingListType())
			{
				case "76":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "76"; });
					break;
				case "76_L":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "76_L"; });
					break;
				case "76_R":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "76_R"; });
					break;
				case "A4 1/2":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "HalfA4"; });
					break;
				case "A4 1/3":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "One_ThirdA4"; });
					break;
				default:
					break;
			}

			if(isSecondPrint)
			{
                PrintSetting(printModel, renderer, relatedNoList, Constants.MXZDTIP, "MXZD", "DetailBillDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINTZD, Constants.MXZDTIP, "MXZD", "DetailBillDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}
		}
		/// <summary>
		/// This uses the same renderer, tip and setting code as MXZD. It records history as
		/// "TEAMMXZD" and uses the TeamDetailBillDoc template.
		/// </summary>
		private static void PrintTeamMXZD(DetailBillRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as DetailBillPrintModel;

			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}

			switch (LocalConfigProperties.GetLocalSettingListType())
			{
				case "76":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "76"; });
					break;
				case "76_L":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "76_L"; });
					break;
				case "76_R":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "76_R"; });
					break;
				case "A4 1/2":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "HalfA4"; });
					break;
				case "A4 1/3":
					printModel.BillInfoList.ForEach(b => { b.PrintFormat = "One_ThirdA4"; });
					break;
				default:
					break;
			}
			
			if(isSecondPrint)
			{
                PrintSetting(printModel, renderer, relatedNoList, Constants.MXZDTIP, "TEAMMXZD", "TeamDetailBillDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINTZD, Constants.MXZDTIP, "TEAMMXZD", "TeamDetailBillDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}

		}
		/// <summary>
		/// The model must be a TeamSummarizingPrintModel. Each ConsumeList item is tagged with the
		/// paper format using the same mapping as the bill lines. There is no first-print setting,
		/// so every call asks for confirmation.
		/// </summary>
		private static void PrintTeamHZZD(TeamSummarizingRenderer renderer, List<string> relatedNoList, object printModel, bool isSecondPrint, string printOptions)
		{
			var printModel1 = printModel as TeamSummarizingPrintModel;

			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel1.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}

			switch (LocalConfigProperties.GetLocalSettingListType())
			{
				case "76":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76"; });
					break;
				case "76_L":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76_L"; });
					break;
				case "76_R":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76_R"; });
					break;
				case "A4 1/2":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "HalfA4"; });
					break;
				case "A4 1/3":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "One_ThirdA4"; });
					break;
				default:
					break;
			}

			PrintSetting(printModel1, renderer, relatedNoList, Constants.HZZDTIP, "TEAMHZZD", "TeamSummarizingDoc", isSecondPrint, printModel1.InvoiceNo);
		}
		/// <summary>
		/// This matches TEAMHZZD except for the ZHZDTIP tip, the "TEAMZHZD" history code and the
		/// TeamSummaryByBusinessDoc template.
		/// </summary>
		private static void PrintTeamZHZD(TeamSummarizingRenderer renderer, List<string> relatedNoList, object printModel, bool isSecondPrint, string printOptions)
		{
			var printModel1 = printModel as TeamSummarizingPrintModel;

			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel1.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}

			switch (LocalConfigProperties.GetLocalSettingListType())
			{
				case "76":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76"; });
					break;
				case "76_L":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76_L"; });
					break;
				case "76_R":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76_R"; });
					break;
				case "A4 1/2":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "HalfA4"; });
					break;
				case "A4 1/3":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "One_ThirdA4"; });
					break;
				default:
					break;
			}


			PrintSetting(printModel1, renderer, relatedNoList, Constants.ZHZDTIP, "TEAMZHZD", "TeamSummaryByBusinessDoc", isSecondPrint, printModel1.InvoiceNo);
		}
		/// <summary>
		/// The model is cast to TeamSummarizingPrintModel and drawn by SummarizingRenderer with the
		/// SummarizingDoc template. History is recorded as "HZZD".
		/// </summary>
		private static void PrintHZZD(SummarizingRenderer renderer, List<string> relatedNoList, object printModel, bool isSecondPrint, string printOptions)
		{
			var printModel1 = printModel as TeamSummarizingPrintModel;

			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel1.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}

			switch (LocalConfigProperties.GetLocalSettingListType())
			{
				case "76":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76"; });
					break;
				case "76_L":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76_L"; });
					break;
				case "76_R":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76_R"; });
					break;
				case "A4 1/2":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "HalfA4"; });
					break;
				case "A4 1/3":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "One_ThirdA4"; });
					break;
				default:
					break;
			}

			PrintSetting(printModel1, renderer, relatedNoList, Constants.HZZDTIP, "HZZD", "SummarizingDoc", isSecondPrint, printModel1.InvoiceNo);
		}
		/// <summary>
		/// This follows the same steps as HZZD. It differs only in the ZHZDTIP tip, the "ZHZD"
		/// history code and the SummaryByBusinessDoc template.
		/// </summary>
		private static void PrintZHZD(SummarizingRenderer renderer, List<string> relatedNoList, object printModel, bool isSecondPrint, string printOptions)
		{
			var printModel1 = printModel as TeamSummarizingPrintModel;

			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel1.SoftOpeningSourceA4 = null;
					break;
				default:
					break;
			}

			switch (LocalConfigProperties.GetLocalSettingListType())
			{
				case "76":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76"; });
					break;
				case "76_L":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76_L"; });
					break;
				case "76_R":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "76_R"; });
					break;
				case "A4 1/2":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "HalfA4"; });
					break;
				case "A4 1/3":
					printModel1.ConsumeList.ForEach(b => { b.PrintFormat = "One_ThirdA4"; });
					break;
				default:
					break;
			}

			PrintSetting(printModel1, renderer, relatedNoList, Constants.ZHZDTIP, "ZHZD", "SummaryByBusinessDoc", isSecondPrint, printModel1.InvoiceNo);
		}


		/// <summary>
		/// Soft-opening "1" clears both the soft-opening image and the logo. Printing always goes
		/// through the confirmation dialog.
		/// </summary>
		private static void PrintJFDHLPD(PointsRedeemRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as PointsRedeemPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
			PrintSetting(printModel, renderer, relatedNoList, Constants.JFDHLPDTIP, "JFDHLPD", "PointsRedeemDoc", isSecondPrint, printModel.InvoiceNo);
		}
		/// <summary>
		/// This has the same shape as the points-redeem method: it clears both images on "1", then
		/// confirms and prints the VipRegistrationDoc template.
		/// </summary>
		private static void PrintHYDJD(VipRegistrationRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as VipRegistrationPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
			PrintSetting(printModel, renderer, relatedNoList, Constants.HYDJDTIP, "HYDJD", "VipRegistrationDoc", isSecondPrint, printModel.InvoiceNo);
		}
		/// <summary>
		/// This clears both images on "1", then confirms and prints the VipRechargeDoc template
		/// under history code "HYCZD".
		/// </summary>
		private static void PrintHYCZD(VipRechargeRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as VipRechargePrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
			PrintSetting(printModel, renderer, relatedNoList, Constants.HYCZDTIP, "HYCZD", "VipRechargeDoc", isSecondPrint, printModel.InvoiceNo);
		}
		/// <summary>
		/// DWYSKD and ZJYSKD share the PrePaymentDoc template and the YSKDTIP tip. They differ only
		/// in the history code recorded.
		/// </summary>
		private static void PrintDWYSKD(PrePaymentRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as PrePaymentPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
			PrintSetting(printModel, renderer, relatedNoList, Constants.YSKDTIP, "DWYSKD", "PrePaymentDoc", isSecondPrint, printModel.InvoiceNo);
		}
		/// <summary>
		/// This is the same as DWYSKD except that the history code is "ZJYSKD".
		/// </summary>
		private static void PrintZJYSKD(PrePaymentRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as PrePaymentPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
			PrintSetting(printModel, renderer, relatedNoList, Constants.YSKDTIP, "ZJYSKD", "PrePaymentDoc", isSecondPrint, printModel.InvoiceNo);
		}

		/// <summary>
		/// DWJZD and ZJJZD share SettlementRenderer, the SettlementDoc template and the JZDTIP tip.
		/// They differ only in the history code.
		/// </summary>
		private static void PrintDWJZD(SettlementRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as SettlementPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
			PrintSetting(printModel, renderer, relatedNoList, Constants.JZDTIP, "DWJZD", "SettlementDoc", isSecondPrint, printModel.InvoiceNo);
		}
		/// <summary>
		/// This is the same as DWJZD except that the history code is "ZJJZD".
		/// </summary>
		private static void PrintZJJZD(SettlementRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as SettlementPrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
			PrintSetting(printModel, renderer, relatedNoList, Constants.JZDTIP, "ZJJZD", "SettlementDoc", isSecondPrint, printModel.InvoiceNo);
		}

		/// <summary>
		/// Both images are cleared on soft-opening "1". A reprint confirms, and a first print
		/// follows the PRINTHF setting.
		/// </summary>
		private static void PrintHFD(RoomChangeRenderer renderer, List<string> relatedNoList, object pringModel, bool isSecondPrint, string printOptions)
		{
			var printModel = pringModel as RoomChangePrintModel;
			var soft = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Constants.SoftOpening }).FirstOrDefault()?.FirstValue;
			switch (soft)
			{
				case "0":
					break;
				case "1":
					printModel.SoftOpeningSourceA4 = null;
					printModel.LogoSourceA4 = null;
					break;
				default:
					break;
			}
			if(isSecondPrint)
			{
				PrintSetting(printModel, renderer, relatedNoList, Constants.HFDTIP, "HFD", "RoomChangeDoc", isSecondPrint, printModel.InvoiceNo);
			}
			else
			{
				IsPrintSetting(printModel, renderer, relatedNoList, Constants.PRINTHF, Constants.HFDTIP, "HFD", "RoomChangeDoc", isSecondPrint, printModel.InvoiceNo, printOptions);
			}
		}

		/// <summary>
		/// The returned pack URI points to djName.xaml. A customised folder named by the local
		/// setting is preferred when such a resource exists. Otherwise the folder comes from the
		/// paper list type.
		/// </summary>
		private static string SetPrintFormatAndTemplate(string printDocStr, string djName)
		{
			var customizedListType = LocalConfigProperties.GetLocalSettingCustomizedListType();
			if (!string.IsNullOrWhiteSpace(customizedListType))
			{
				// For example, customised type "PrintQY" and djName "CheckInDoc" give
				// /PrintDocument;component/Document/PrintQY/CheckInDoc.xaml.
				var flieName = "/PrintDocument;component/Document/"+customizedListType+"/"+djName+".xaml";
				bool isExists = false;
				try
				{
					// The lookup counts as proof that the resource exists unless it throws. The
					// returned stream is not read.
					var si = Application.GetResourceStream(new Uri(flieName, UriKind.Relative));
					isExists = true;
				}
				catch (Exception)
				{
					isExists = false;
				}
				if (isExists)
				{
					printDocStr = flieName;
				}
			}

			// Both callers pass null, so this fallback runs whenever no customised template was
			// found. For example, list type "A4 1/2" gives the HalfA4 folder.
			if (printDocStr == null)
			{
				switch (LocalConfigProperties.GetLocalSettingListType())
				{
					case "76":
						printDocStr = "/PrintDocument;component/Document/76/" + djName + ".xaml";
						break;
					case "76_L":
						printDocStr = "/PrintDocument;component/Document/76_L/" + djName + ".xaml";
						break;
					case "76_R":
						printDocStr = "/PrintDocument;component/Document/76_R/" + djName + ".xaml";
						break;
					case "A4 1/2":
						printDocStr = "/PrintDocument;component/Document/HalfA4/" + djName + ".xaml";
						break;
					case "A4 1/3":
						printDocStr = "/PrintDocument;component/Document/One_ThirdA4/" + djName + ".xaml";
						break;
					// An unrecognised list type leaves the path null, and that null is what
					// PrintDoc receives.
					default:
						break;
				}
			}
			return printDocStr;
		}

        /// <summary>
        /// This is the unconditional path: resolve the template, ask for confirmation when not in
        /// preview mode, then print. isSecondPrint is accepted but not read here.
        /// </summary>
        private static void PrintSetting(object pringModel, IDocumentRenderer renderer, List<string> relatedNoList, string tipString, string constDJ, string djName, bool isSecondPrint, string invoiceNo)
		{
            string printDocStr = null;
            printDocStr = SetPrintFormatAndTemplate(printDocStr, djName);
            // In preview mode (PrintType 1) the dialog is skipped, because the preview window
            // itself lets the user decide.
            if (PrintType != 1)
            {
                bool? bRet = UMessageBox.Show(Constants.TOOLTIPTITLE, tipString);
                // Only an explicit false cancels. A null result, such as a dialog closed without a
                // choice, continues to printing.
                if (bRet == false)
                    return;
            }
			PrintDoc(constDJ, printDocStr, pringModel, renderer, relatedNoList, invoiceNo);
		}

		/// <summary>
		/// The effective setting decides what happens: "0" skips, "2" asks first, "1" prints at
		/// once. Any other value does nothing.
		/// </summary>
		private static void IsPrintSetting(object pringModel, IDocumentRenderer renderer, List<string> relatedNoList, string printSettingCode, string tipString, string constDJ, string djName, bool isSecondPrint, string invoiceNo, string printOptions, int type = 0)
		{
			var printSetting = string.Empty;
			// With type 1 the setting is read through SearchHSysConstantNew with IsLink set to 1.
			// Otherwise the ordinary constant lookup is used.
			if (type == 1)
			{
				printSetting = ServiceConnect.HotelConnect.SearchHSysConstantNew(new THSysConstant { Code = printSettingCode, IsLink = 1 }).FirstOrDefault().FirstValue;
			}
			else
			{
				printSetting = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = printSettingCode }).FirstOrDefault().FirstValue;
			}
			// printOptions overrides the server value. "1" forces printing, "2" suppresses it, and
			// any other value, including the default "0", keeps the server value.
			if (printOptions == "1")
			{
				printSetting = "1";
			}
			else if (printOptions == "2")
			{
				printSetting = "0";
			}

			// The template path is only resolved once printing is known to be possible.
			if (printSetting == "0")
				return;

			string printDocStr = null;
			printDocStr = SetPrintFormatAndTemplate(printDocStr, djName);
			// Only an explicit false from the dialog cancels. A null result prints.
			if (printSetting == "2")
			{
				bool? bRet = UMessageBox.Show(Constants.TOOLTIPTITLE, tipString);
				if (bRet == false)
					return;
				PrintDoc(constDJ, printDocStr, pringModel, renderer, relatedNoList, invoiceNo);
			}
			else if (printSetting == "1")
			{
				// With setting "1" the document prints without any dialog, even outside preview
				// mode.
				PrintDoc(constDJ, printDocStr, pringModel, renderer, relatedNoList, invoiceNo);
			}
		}

		/// <summary>
		/// Returns whether a caller should go on to print the bill. It reaches the decision the
		/// same way IsPrintSetting does, but does not print anything itself.
		/// </summary>
		public static bool IsPrint(string DJ_Type, bool isSecondPrint, string printOptions)
		{
			var printSettingCode = "";
			var tipString = "";
			switch (DJ_Type)
			{
				case "HFD":
					printSettingCode = ""; tipString = "";
					break;
				case "HYCZD":
					printSettingCode = ""; tipString = "";
					break;
				case "HYDJD":
					printSettingCode = ""; tipString = "";
					break;
				case "JFDHLPD":
					printSettingCode = ""; tipString = "";
					break;
				case "MXZD":
					printSettingCode = ""; tipString = "";
					break;
				case "TEAMMXZD":
					printSettingCode = ""; tipString = "";
					break;
				case "RZD":
					printSettingCode = ""; tipString = "";
					break;
				case "TEAMRZD":
					printSettingCode = ""; tipString = "";
					break;
				case "YDD":
					printSettingCode = ""; tipString = "";
					break;
				case "YDJD":
					printSettingCode = ""; tipString = "";
					break;
				case "YJD":
					printSettingCode = ""; tipString = "";
					break;
				case "TEAMHZZD":
					printSettingCode = ""; tipString = "";
					break;
				case "HZZD":
					printSettingCode = ""; tipString = "";
					break;
				case "DWYSKD":
					printSettingCode = ""; tipString = "";
					break;
				case "ZJYSKD":
					printSettingCode = ""; tipString = "";
					break;
				case "DWJZD":
					printSettingCode = ""; tipString = "";
					break;
				case "ZJJZD":
					printSettingCode = ""; tipString = "";
					break;
				default:
					break;
			}

			// A reprint always asks. Only an explicit false returns false.
			if (isSecondPrint)
			{
				bool? bRet = UMessageBox.Show(Constants.TOOLTIPTITLE, tipString);
				if (bRet == false)
					return false;

				return true;
			}
			else
			{
				var printSetting = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = printSettingCode }).FirstOrDefault().FirstValue;

				// The same override applies as in IsPrintSetting: "1" means print, and "2" means
				// do not print.
				if (printOptions == "1")
				{
					printSetting = "1";
				}
				else if (printOptions == "2")
				{
					printSetting = "0";
				}

				if (printSetting == "0")
					return false;

				if (printSetting == "2")
				{
					bool? bRet = UMessageBox.Show(Constants.TOOLTIPTITLE, tipString);
					if (bRet == false)
						return false;
					return true;
				}
				else if (printSetting == "1")
				{
					return true;
				}
				// Unlike IsPrintSetting, an unrecognised setting value returns true here.
				return true;
			}
		}

		/// <summary>
		/// printModel is expected to derive from BasePrintModelS. Its CanPrint value decides the
		/// flow: 0 skips, 2 asks first, and any other value prints straight away.
		/// </summary>
		public static void RealPrintNew<T>(string djName, T printModel)
		{
			var basePrintModelS = printModel as BasePrintModelS;
			// This path ignores PrintType and the per-code setting constants. The model carries
			// the decision itself.
			if (basePrintModelS.CanPrint == 0)
			{
				return;
			}
			else if (basePrintModelS.CanPrint == 2)
			{
				// Only an explicit false from the dialog stops the print. A null result continues.
				bool? bRet = UMessageBox.Show(Constants.TOOLTIPTITLE, "是否要打印？");
				if (bRet == false)
					return;
				Print(djName, printModel, basePrintModelS);
			}
			else
			{
				Print(djName, printModel, basePrintModelS);
			}
		}

		/// <summary>
		/// This mirrors RealPrint mode 0, but takes a typed model and saves history from the
		/// model's own InvoiceNo and DataID.
		/// </summary>
		private static void Print<T>(string djName, T printModel, BasePrintModelS basePrintModelS)
		{
			string templateFileName = "";
			// Only "RKD" maps to a template name, GoodsInDoc. Every other code keeps the empty
			// name.
			if (djName == "RKD")
			{
				templateFileName = "GoodsInDoc";
			}
			string printDocStr = null;
			// The template is resolved by the same customised-then-list-type rule as
			// SetPrintFormatAndTemplate.
			printDocStr = SetPrintFormatAndTemplateNew(templateFileName);
			// This uses the generic loader, which takes no separate renderer.
			var wDoc = PrintPreviewWindowNew.LoadDocumentAndRender<T>(printDocStr, printModel);
			// As in RealPrint, the constant value "1" previews, "0" prints directly, and other
			// values do neither but still reach the save below.
			string ishs = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.PRINTYL }).FirstOrDefault().FirstValue;
			//预览打印
			if (ishs == "1")
			{ 
				var win = new PrintPreviewWindowNew();
				win.Innit(printDocStr, printModel);
				win.ShowDialog();
			}
			else if (ishs == "0")
			{
				//直接打印
				PrintDialog pdlg = new PrintDialog();
				string listPrinter = LocalConfigProperties.GetLocalSettingListPrinter();
				string _printer = listPrinter;
				PrintQueueCollection printQueues = new PrintQueueCollection();
				//如果是使用客户端服务器，打印机名称为服务器共享的打印机名称
				if (listPrinter.Contains(@"\\"))
				{
					// The shared path is split the same way as in RealPrint, for example
					// \\srv\Front into \\srv and Front.
					int index = listPrinter.LastIndexOf(@"\");
					string serverUrl = listPrinter.Substring(0, index);
					_printer = listPrinter.Substring(index + 1, listPrinter.Length - index - 1);

					try
					{
						PrintServer ps = new PrintServer(serverUrl);
						printQueues = ps.GetPrintQueues();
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

				var queue =
					printQueues.FirstOrDefault(
						p => p.Name == _printer);
				// Unlike RealPrint, a missing queue does not return early. The message is shown
				// and history is still saved below.
				if (queue == null)
				{
					CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ("没有找到" + listPrinter + "打印机!请重新设置打印机！") });
				}
				else
				{
					pdlg.PrintQueue = queue;
					pdlg.PrintTicket.CopyCount = Convert.ToInt32(LocalConfigProperties.GetLocalSettingListCopies());
					// The job is queued at ApplicationIdle, so it runs after this method and the
					// history save finish. Its job name is only the current time.
					System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action<PrintDialog, DocumentPaginator>((_pdlg, _paginator) =>
					{
						_pdlg.PrintDocument(_paginator, (DateTime.Now.ToString()));
					}), System.Windows.Threading.DispatcherPriority.ApplicationIdle, pdlg, ((IDocumentPaginatorSource)wDoc).DocumentPaginator);
				}
			}
            // A model without DataID is printed but not recorded.
            if(basePrintModelS.DataID == null)
            {
                return;
            }
            // Saving also needs a non-empty InvoiceNo. DataID is copied into a list so that each
            // id becomes one related row.
            if (basePrintModelS.InvoiceNo != null && basePrintModelS.DataID != null && !string.IsNullOrEmpty(basePrintModelS.InvoiceNo))
            {
                SavePrintInfoToDBNew(djName, basePrintModelS.InvoiceNo, basePrintModelS.DataID.ToList());
            }
        }

		/// <summary>
		/// Builds the same history and related rows as SavePrintInfoToDB. The difference is that
		/// invoiceNo comes before the list in the parameter order.
		/// </summary>
		private static void SavePrintInfoToDBNew(string Dj_Type, string invoiceNo, List<string> relatedNoList)
		{
			try
			{
                var printHistory = new THPrintHistory
                {
                    BillType = Dj_Type,
                    BillNo = invoiceNo
                };
                List<THBillRelated> billRelates = new List<THBillRelated>();
				foreach (var relateNo in relatedNoList)
				{
					billRelates.Add(new THBillRelated { BillNo = invoiceNo, RelatedCode = relateNo });
				}
				ServiceConnect.HotelConnect.SaveBillPrintInfo(printHistory, billRelates);
			}
			catch (Exception)
			{
				// A bare throw rethrows the original exception unchanged, unlike
				// SavePrintInfoToDB, which wraps the message in a new Exception.
				throw;
			}
		}
		/// <summary>
		///设置打印模版
		/// </summary>
		/// <param name="djName"></param>
		/// <returns></returns>
		private static string SetPrintFormatAndTemplateNew(string djName)
		{
			// This applies the same rule as SetPrintFormatAndTemplate, but starts from a local
			// null instead of a parameter.
			var customizedListType = LocalConfigProperties.GetLocalSettingCustomizedListType();
            string printDocStr = null;
			if (!string.IsNullOrWhiteSpace(customizedListType))
			{
				var flieName = "/PrintDocument;component/Document/" + customizedListType + "/" + djName + ".xaml";
				bool isExists = false;
				try
				{
					var si = Application.GetResourceStream(new Uri(flieName, UriKind.Relative));
					isExists = true;
				}
				catch (Exception)
				{
					isExists = false;
				}
				if (isExists)
				{
					printDocStr = flieName;
				}
			}
            // The list-type folder is used only when no customised resource was found. An
            // unrecognised list type returns null.
            if (printDocStr == null)
            {
				switch (LocalConfigProperties.GetLocalSettingListType())
				{
					case "76":
						printDocStr = "/PrintDocument;component/Document/76/" + djName + ".xaml";
						break;
					case "76_L":
						printDocStr = "/PrintDocument;component/Document/76_L/" + djName + ".xaml";
						break;
					case "76_R":
						printDocStr = "/PrintDocument;component/Document/76_R/" + djName + ".xaml";
						break;
					case "A4 1/2":
						printDocStr = "/PrintDocument;component/Document/HalfA4/" + djName + ".xaml";
						break;
					case "A4 1/3":
						printDocStr = "/PrintDocument;component/Document/One_ThirdA4/" + djName + ".xaml";
						break;
					default:
						break;
				}
            }
			return printDocStr;
		}
	}
}
