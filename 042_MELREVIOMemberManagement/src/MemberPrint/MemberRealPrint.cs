/*
 * Prints member business slips and records what was printed. MemberPrint applies the confirmation
 * rules, picks an IDocumentRenderer by name and hands off to RealPrint. RealPrint fills the
 * model's images and hotel name, reads the print format and preview setting for the current
 * business source, and resolves a XAML template path. It then opens a preview window or writes
 * straight to a print queue through XPS. A slip that ends up with an invoice number has its print
 * history saved on a background thread. The business source is read into a static field once, when
 * the class is first initialized, and every call uses that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Threading;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Xps;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Print.PrintSetting;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Server.Contracts;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.UserCommon;

using SysConnect = MELREVIO.MemberManagement.ServerConnect.SysConnect;
using HotelConnect = MELREVIO.MemberManagement.ServiceConnect.HotelConnect;



namespace MELREVIO.MemberManagement.MemberPrint
{
	public class MemberRealPrint
	{

		/// <summary>
		/// 业务来源（会员模块默认前台显示，为了兼用经典版和酒店版，默认值改为1）
		/// </summary>
		private static short bsource = StockUsers.GetStockUser().BusinessSource.GetValueOrDefault(1);
		
		/// <summary>
		/// 打印
		/// </summary>
		/// <param name="printModel">打印model</param>
		/// <param name="rendererName">渲染类的名称</param>
		public static void MemberPrint<T>(T printModel, string rendererName) where T : BasePrintModelS
		{
			// Only source 1 applies CanPrint: 0 stops, 2 asks the user first, and any other value
			// prints without asking. A null BusinessSource was stored as 1.
			if (bsource == 1)
			{
				if (printModel.CanPrint == 0)
				{
					return;
				}
				else if (printModel.CanPrint == 2)
				{
					// A non-empty IsPintDescribe is inserted into the question, so the prompt
					// carries that description.
					if (!string.IsNullOrEmpty(printModel.IsPintDescribe))
					{
						if (UMessageBox.Show(Constants.TOOLTIPTITLE, "是否要打印" + printModel.IsPintDescribe + "？") == false)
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
				}
			}

			// A rendererName not in the list leaves documentRenderer null, and that null is still
			// passed on to RealPrint.
			IDocumentRenderer documentRenderer = null;
			switch (rendererName)
			{
				case "VipRechargeRenderer"://会员充值
					documentRenderer = new DocumentRenderer.VipRechargeRenderer();
					break;
				case "VipRegistrationRenderer"://会员开卡
					documentRenderer = new DocumentRenderer.VipRegistrationRenderer();
					break;
				case "PointExchRoomRenderer"://积分转换房间打印
					documentRenderer = new DocumentRenderer.PointExchRoomRenderer();
					break;
				case "PointsRedeemRenderer":
					documentRenderer = new DocumentRenderer.PointsRedeemRenderer();//会员积分调整
					break;
				case "VipCashOutRenderer":
					documentRenderer = new DocumentRenderer.VipCashOutRenderer();//会员提现
					break;
			}
			RealPrint<T>(printModel, documentRenderer, rendererName);
		}

		private static void RealPrint<T>(T printModel, IDocumentRenderer renderer, string rendererName) where T : BasePrintModelS
		{
			try
			{
				#region Logo
				// Because these are cleared first, source 2 never gets a logo or QR image, and a
				// model that was printed before carries none of its earlier images into this
				// print.
				printModel.LogoSourceA4 = null;
				printModel.LogoSource76 = null;
				printModel.QRSource76 = null;
				printModel.SoftOpeningSourceA4 = null;

				var printFormat = "";
				var printNeedSet = "";
				// Source 2 reads its settings from SysConnect with site scope. Source 1 reads them
				// from HotelConnect with hotel scope. Any other source leaves the format and
				// preview setting empty, so nothing is printed.
				if (bsource == 2)
				{
					List<SysParaModel> syslist = SysConnect.SearchSysParameterForList(new SysParaModel() { Code = "C_SYY", HotelCode = StockUsers.GetStockUser().HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode });
					// A missing C_SYY row is tolerated, as in the source 1 branch.
					if (syslist.FirstOrDefault()?.FirstValue == "1")
					{
						printModel.SoftOpeningSourceA4 = null;
					}
					else
					{
						printModel.SoftOpeningSourceA4 = "/CY.Resources;component/Images/softOpening.png";
					}

					if (printModel.IsLatePrint)
					{
						printModel.LatePrintSource = "/CY.Resources;component/Images/LatePrintS.png";
					}

					printFormat = PrintSetConfig.GetOrderPrintFormat();
					// A missing PRINTYL parameter leaves printNeedSet null, so nothing is printed.
					printNeedSet = SysConnect.SearchSysParameterForList(new SysParaModel() { Code = Constants.PRINTYL, HotelCode = StockUsers.GetStockUser().HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode }).FirstOrDefault()?.FirstValue;

				}
				else if (bsource == 1)
				{
					// Source 1 uses the hotel logo for both the A4 and the 76 layouts, and adds
					// the hotel QR image.
					printModel.LogoSourceA4 = ALMERO.Common.BitmapSource.GetHotelLogo();
					printModel.LogoSource76 = printModel.LogoSourceA4;
					printModel.QRSource76 = ALMERO.Common.BitmapSource.GetHotelQR();

					THSysConstant con = new THSysConstant();
					con.Code = "C_SYY";
					con.HotelCode = StockUsers.GetStockUser().HotelCode;
					var fir = HotelConnect.SearchHSysConstants(con).FirstOrDefault();
					if (fir?.FirstValue == "1")
					{
						printModel.SoftOpeningSourceA4 = null;
					}
					else
					{
						printModel.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
					}
					if (printModel.IsLatePrint)
					{
						printModel.LatePrintSource = "/ResoureAndStyle;component/Image/LatePrintS.png";
					}
					// Source 1 takes the layout from local settings, while source 2 took it from
					// PrintSetConfig.
					printFormat = LocalConfigProperties.GetLocalSettingListType();
					printNeedSet = HotelConnect.SearchHSysConstants(new THSysConstant() { Code = Constants.PRINTYL }).FirstOrDefault()?.FirstValue;
				}

				printModel.HotelName = StockUsers.GetStockUser().HotelName;
				#endregion
				string templatePath = GetPrintFormatAndTemplate(printModel.DocName, printFormat);

				// "1" opens a preview and "0" prints directly. Any other value prints nothing.
				if (printNeedSet == "1")//进入打印预览界面
				{
					// ShowDialog blocks until the preview closes, so the invoice check below sees
					// any number set on the model while the window was open.
					FlowDocument flwDoc = FlowDocumentRender.FolwDocumentAndRender<T>(templatePath, printModel, renderer);
					//预览界面
					var previewWindow = new PrintPreviewWindow();
					previewWindow.Innit<T>(templatePath, printModel, renderer, flwDoc, SaveSerialNo);
					previewWindow.ShowDialog();
				}
				else if (printNeedSet == "0")//直接开启打印
				{
					// The printer name and copies come from the same source-specific settings as
					// the layout. Other sources never reach this branch because printNeedSet stays
					// empty.
					string selectedPrinterName = string.Empty;
					var printQueues = default(PrintQueueCollection);

					string ypCopies = string.Empty;
					if (bsource == 2)
					{
						selectedPrinterName = PrintSetConfig.GetOrderPrint();
						ypCopies = PrintSetConfig.GetOrderCopies();
					}
					else if (bsource == 1)
					{

						selectedPrinterName = LocalConfigProperties.GetLocalSettingListPrinter();
						ypCopies = LocalConfigProperties.GetLocalSettingListCopies();
					}

					// Example: "\\srv\printerA" has its last backslash at index 5. That gives
					// server path "\\srv" and queue name Substring(6, 14 - 5 - 1) = "printerA".
					if (selectedPrinterName.Contains(@"\\"))//远程打印机表示方式一定是：\\服务器名\打印机名,不带\\标识应该主机打印
					{
						int lastIndex = selectedPrinterName.LastIndexOf(@"\");
						var iserverPath = selectedPrinterName.Substring(0, lastIndex);
						selectedPrinterName = selectedPrinterName.Substring(lastIndex + 1, selectedPrinterName.Length - lastIndex - 1);

						try
						{
							// If the print server cannot be reached, the method returns before a
							// serial number is fetched, so no history is saved either.
							printQueues = new PrintServer(iserverPath).GetPrintQueues();
						}
						catch (Exception ex)
						{
							NotificationShow.ShowErrorBox("没有找到" + selectedPrinterName + "打印机!请重新设置打印机！");
							return;
						}
					}
					else
					{
						printQueues = new LocalPrintServer().GetPrintQueues();
					}

					// The second lookup matches a queue whose name is the upper-case form of the
					// setting, so "hp laser" finds "HP LASER".
					var printQueue = printQueues.FirstOrDefault(p => p.Name == selectedPrinterName) ?? printQueues.FirstOrDefault(p => p.Name == selectedPrinterName.ToUpper());//有一个打印机名称大小写不一样会找不到
					if (printQueue != null)
					{
						PrintTicket pt = new PrintTicket();
						// Convert.ToInt32 turns a null copies setting into 0 and throws on
						// non-numeric text. The outer catch then rethrows to the caller.
						pt.CopyCount = Convert.ToInt32(ypCopies);
						XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(printQueue);

						// The number is fetched before rendering, so it is already on the model
						// when the document is built and when history is saved below.
						SaveSerialNo(printModel);

						FlowDocument fd = FlowDocumentRender.FolwDocumentAndRender<T>(templatePath, printModel, renderer);
						//多用户环境下，改用同步打印，避免打印间隙页面操作导致的数据异常问题

						Dispatcher.CurrentDispatcher.Invoke(new Action<XpsDocumentWriter, DocumentPaginator>((_writer, _paginator) =>
						{
							_writer.Write(_paginator, pt);
						}), System.Windows.Threading.DispatcherPriority.ApplicationIdle, writer, ((IDocumentPaginatorSource)fd).DocumentPaginator);
					}
					else
					{
						NotificationShow.ShowErrorBox("没有找到" + selectedPrinterName + "打印机!请重新设置打印机！");
						return;
					}
				}
				// This runs after both the preview and the direct paths, but not for a slip that
				// got no invoice number because nothing printed.
				if (!string.IsNullOrEmpty(printModel.InvoiceNo))
				{
					// RealPrint returns without waiting for the history save. As a background
					// thread, it does not keep the process alive.
					new Thread(SavePrintThreadMethod) { IsBackground = true, Priority = ThreadPriority.Highest }.Start(printModel);
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// 获取模板路径
		/// </summary>
		/// <param name="docName"></param>
		/// <param name="printFormat"></param>
		/// <returns></returns>
		private static string GetPrintFormatAndTemplate(string docName, string printFormat)
		{
			// Example: docName "X" with format "A4 1/2" gives
			// "/MELREVIO.MemberManagement;component/MemberPrint/Document/HalfA4/X.xaml". An
			// unknown or empty format falls back to the "76" folder.
			string result = null;
			string prefix = "/MELREVIO.MemberManagement;component/MemberPrint/Document/{0}/" + docName + ".xaml";
			switch (printFormat)
			{
				case "76":
					result = string.Format(prefix, "76");
					break;
				case "76_L":
					result = string.Format(prefix, "76_L");
					break;
				case "76_R":
					result = string.Format(prefix, "76_R");
					break;
				case "A4 1/2":
					result = string.Format(prefix, "HalfA4");
					break;
				case "A4 1/3":
					result = string.Format(prefix, "One_ThirdA4");
					break;

				default:
					result = string.Format(prefix, "76");
					break;
			}
			return result;
		}


		/// <summary>
		/// Builds one related row per DataID entry, each tagged with the invoice number as BillNo,
		/// and saves them with a history header of the slip's DocType. Source 2 adds the site code
		/// and uses SaveCYPrintHistoryInfo, and source 1 uses SavePrintHistoryInfo. A null DataID
		/// saves the header with an empty list.
		/// </summary>
		private static void SavePrintThreadMethod(object objParam)
		{
			try
			{
				var printModel = (BasePrintModelS)objParam;
				if (bsource == 2)
				{
					List<YPFrontPrintRelatedModel> list = new List<YPFrontPrintRelatedModel>();
					if (printModel.DataID != null)
					{
						foreach (var item in printModel.DataID.ToList())
						{
							list.Add(new YPFrontPrintRelatedModel()
							{
								BillNo = printModel.InvoiceNo,
								RelatedCode = item,
								HotelCode = StockUsers.GetStockUser().HotelCode,
								SiteCode = StockUsers.GetStockUser().SiteCode
							});
						}
					}
					MemberConnect.SaveCYPrintHistoryInfo(new YPFrontPrintHistoryModel() { BillType = printModel.DocType, BillNo = printModel.InvoiceNo, HotelCode = StockUsers.GetStockUser().HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode }, list);
				}
				else if (bsource == 1)
				{
					List<THBillRelated> list = new List<THBillRelated>();
					if (printModel.DataID != null)
					{
						foreach (var item in printModel.DataID.ToList())
						{
							list.Add(new THBillRelated()
							{
								BillNo = printModel.InvoiceNo,
								RelatedCode = item,
								HotelCode = StockUsers.GetStockUser().HotelCode
							});
						}
					}
					MemberConnect.SavePrintHistoryInfo(new THPrintHistory() { BillType = printModel.DocType, BillNo = printModel.InvoiceNo, HotelCode = StockUsers.GetStockUser().HotelCode }, list);
				}
			}
			catch (Exception ex)
			{
				// 后台线程保存失败仅记录，不中断进程
				System.Diagnostics.Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// 需要单号的单据获取单号
		/// </summary>
		/// <param name="objParam"></param>
		private static void SaveSerialNo(object objParam)
		{
			// Only an empty InvoiceNo triggers a server request, so a repeated call keeps the
			// first number. An argument that is not a BasePrintModelS fails the cast.
			var printModel = (BasePrintModelS)objParam;
			if (string.IsNullOrEmpty(printModel.InvoiceNo))
			{
				string serialNo = SysConnect.GetSerialCode(printModel.DocType);//获取单号
				printModel.InvoiceNo = serialNo;
			}
		}

	}
}
