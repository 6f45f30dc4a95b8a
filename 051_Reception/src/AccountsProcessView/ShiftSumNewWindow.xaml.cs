/*
 * Shows and exports a shift handover report for one shift number in an ActiveReports viewer. The
 * constructor builds pList, a list of "True"/"False" report parameters, from two system constants,
 * and then passes the viewer, the report file and pList to CommReport. The report asks for data
 * through OnLoadData, and crp_OnLoadData sends each DataSet name to a loader. load_data fetches
 * the shift and fills its derived totals, GetDateData3 formats totals from that same Shift,
 * GetDateData sums payments per operator, and GetDateData4 returns unit statistics only when C_ZH
 * enables them.
 */
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace Reception.AccountsProcessView
{
	public partial class ShiftSumNewWindow : RadWindow
	{
		/// <summary>
		/// crp binds the report to the viewer and raises OnLoadData, so its handler is attached in
		/// the constructor before DisplayReport is called.
		/// </summary>
		private CommReport crp = new CommReport();

		private string reportPath = "Reports\\AR\\ShiftReport.rdlx";


		/// <summary>
		/// Carries only the shift number. load_data sends the whole object as the server search
		/// criteria, and SetQtsk and GetDateData4 read its No.
		/// </summary>
		private THShift query_shift = new THShift();

		/// <summary>
		/// Holds four report parameters in a fixed order: the first three come from the JBMS
		/// constant and the fourth from C_ZH. InnitShow clears it before refilling it.
		/// </summary>
		private List<string> pList = new List<string>();


		/// <summary>
		/// Only InnitShow sets this, and only when C_ZH is "1".
		/// </summary>
		private bool IsShowUnit;

		private THShift _shift;

		/// <summary>
		/// The getter creates an empty THShift whenever the field is null, so the loaders never
		/// read through a null Shift.
		/// </summary>
		public THShift Shift
		{
			get
			{
				bool flag = _shift == null;
				if (flag)
				{
					_shift = new THShift();
				}
				return _shift;
			}
			set
			{
				_shift = value;
			}
		}

		public ShiftSumNewWindow(string class_no)
		{
			InitializeComponent();
			// InnitShow fills pList and IsShowUnit, and the next line sets query_shift.No. All of
			// this runs before DisplayReport is called with pList, and the data callbacks later
			// read these values.
			InnitShow();
			query_shift.No = class_no;
			crp.OnLoadData += crp_OnLoadData;
			base.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
			base.KeyDown += Window_KeyDown;
		    crp.DisplayReport(ReportViewer, reportPath, null, pList);
		}

		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			// Reads the live keyboard state rather than e.Key, so help also opens when F1 is held
			// down while another key raises the event.
			if (Keyboard.IsKeyDown(Key.F1))
			{
				HelpAction();
			}
		}

		private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var position = e.GetPosition(sender as UIElement);
			// The callback returns Stop after the first hit, so help opens only when the topmost
			// visual under the click is the image named helpBtn.
			VisualTreeHelper.HitTest(this, null, delegate(HitTestResult func)
			{
				System.Windows.Controls.Image image = func.VisualHit as System.Windows.Controls.Image;
				if (image != null && image.Name == "helpBtn")
				{
					HelpAction();
				}
				return HitTestResultBehavior.Stop;
			}, new PointHitTestParameters(position));
		}

		private void HelpAction()
		{
			string str = AppDomain.CurrentDomain.BaseDirectory;
			// The help file is resolved against the application base directory, and a null parent
			// means the help window has no owner.
			System.Windows.Forms.Help.ShowHelp(null, str + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "交班.html#7.9.1.2");
		}

		private object crp_OnLoadData(ReportDataSet rds)
		{
			object result;
			// Only DataSource1 with DataSet1 to DataSet4 gets data; any other source or dataset
			// name gets null.
			bool flag = rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1";
			if (flag)
			{
				result = load_data();
			}
			else
			{
				bool flag2 = rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2";
				if (flag2)
				{
					result = GetDateData();
				}
				else
				{
					bool flag3 = rds.DataSource == "DataSource1" && rds.DataSet == "DataSet3";
					if (flag3)
					{
						result = GetDateData3();
					}
					else
					{
						bool flag4 = rds.DataSource == "DataSource1" && rds.DataSet == "DataSet4";
						if (flag4)
						{
							result = GetDateData4();
						}
						else
						{
							result = null;
						}
					}
				}
			}
			return result;
		}

		private object GetDateData3()
		{
			List<SumMoney> list = new List<SumMoney>();
			SumMoney sumMoney = new SumMoney();
			// Relies on Shift already being loaded by load_data; if the report asks for DataSet3
			// first, Shift is an empty THShift. Null terms, including WeChat and Alipay, count
			// as zero.
			decimal d = (Shift.AccCashSum.GetValueOrDefault() + Shift.AccBankSum.GetValueOrDefault() + Shift.AccMember.GetValueOrDefault() + Shift.AccGuaSum.GetValueOrDefault() + Shift.AccFree.GetValueOrDefault() + Shift.AccSecurities.GetValueOrDefault() + Shift.AccOther.GetValueOrDefault() + Shift.AccWxinPay.GetValueOrDefault() + Shift.AccAliPay.GetValueOrDefault());
			// Only the settlement sum is rounded; d2, d3 and d4 stay unrounded. Decimal Math.Round
			// defaults to round-half-to-even, so 10.125 becomes 10.12.
			d = Math.Round(d, 2);
			decimal d2 = Shift.AccRoomSum.GetValueOrDefault() + Shift.AccShopSum.GetValueOrDefault();
			// AccThirdParty is interpolated as a nullable, so a null value prints as empty text
			// rather than 0.
			sumMoney.AccSum = $"结算：      {d}(其中第三方消费应收:{Shift.AccThirdParty})            收入：   {d2}";
			// Same null rule as the settlement sum: a null CashAliPay or CashWxinPay counts
			// as zero.
			decimal d3 = (Shift.CashCashSum.GetValueOrDefault() + Shift.CashBankSum.GetValueOrDefault() + Shift.CashMember.GetValueOrDefault() + Shift.CashGuaSum.GetValueOrDefault() + Shift.CashFree.GetValueOrDefault() + Shift.CashSecurities.GetValueOrDefault() + Shift.CashOther.GetValueOrDefault() + Shift.CashAliPay.GetValueOrDefault() + Shift.CashWxinPay.GetValueOrDefault());
			decimal d4 = Shift.CashRoomSum.GetValueOrDefault() + Shift.CashShopSum.GetValueOrDefault();
			sumMoney.CashSum = $"结算：      {d3}(其中含第三方消费应收:{Shift.CashThirdParty})            收入：   {d4}";
			list.Add(sumMoney);
			return list;
		}

		private object GetDateData4()
		{
			// When unit statistics are off, an empty list gives the dataset no rows and makes no
			// server call.
			if (IsShowUnit)
			{
				return ServiceConnect.HotelConnect.SelectStatisticByClass(query_shift.No);
			}
			return new List<UnitStatistic>();
		}

		private object load_data()
		{
			// Replaces Shift, and GetDateData3 later reads this object, including the AccOther and
			// CashOther values changed below.
			Shift = ServiceConnect.HotelConnect.SearchHShiftObject(query_shift);
			// The Y totals come from the Acc fields and the S totals from the Cash fields, with
			// null terms counted as zero. For example, AccRoomSum 300 and AccShopSum 50 with every
			// other term null give a YShiftTotal of 350. MemberpayOthers is added to both the
			// totals and the deductions.
			Shift.YShiftTotal = Shift.AccRoomSum.GetValueOrDefault() + Shift.AccShopSum.GetValueOrDefault() + Shift.MemberpayOthers.GetValueOrDefault() + Shift.MemberpayCash.GetValueOrDefault() + Shift.MemberpayBank.GetValueOrDefault() + Shift.AccThirdParty.GetValueOrDefault();
			Shift.YShiftDeduction = Shift.AccMember.GetValueOrDefault() + Shift.AccGuaSum.GetValueOrDefault() + Shift.AccFree.GetValueOrDefault() + Shift.AccCheck.GetValueOrDefault() + Shift.AccSecurities.GetValueOrDefault() + Shift.AccOther.GetValueOrDefault() + Shift.AccWxinPay.GetValueOrDefault() + Shift.AccAliPay.GetValueOrDefault() + Shift.MemberpayOthers.GetValueOrDefault();
			Shift.SShiftTotal = Shift.CashRoomSum.GetValueOrDefault() + Shift.CashShopSum.GetValueOrDefault() + Shift.CashMemberPay.GetValueOrDefault() + Shift.CashThirdParty.GetValueOrDefault();
			Shift.SShiftDeduction = Shift.CashMember.GetValueOrDefault() + Shift.CashGuaSum.GetValueOrDefault() + Shift.CashFree.GetValueOrDefault() + Shift.CashCheck.GetValueOrDefault() + Shift.CashSecurities.GetValueOrDefault() + Shift.CashOther.GetValueOrDefault() + Shift.CashWxinPay.GetValueOrDefault() + Shift.CashAliPay.GetValueOrDefault() + Shift.MemberpayOthers.GetValueOrDefault();
			// Check amounts are folded into Other only after the deductions have been computed, so
			// the deductions count AccCheck and CashCheck once. GetDateData3's sums leave out the
			// check fields and pick them up through Other.
			Shift.AccOther = Shift.AccOther.GetValueOrDefault() + Shift.AccCheck.GetValueOrDefault();
			Shift.CashOther = Shift.CashOther.GetValueOrDefault() + Shift.CashCheck.GetValueOrDefault();
			return new List<THShift>
			{
				Shift
			};
		}

		private object GetDateData()
		{
			return SetQtsk(query_shift.No);
		}

		private List<ReceptionMoney> SetQtsk(string classno)
		{
			// Both queries filter on the shift number and the logged-in user's hotel.
			IList<THAccounts> source = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts
			{
				ClassNo = classno,
				HotelCode = ((THUser)Common.User.GetUser()).HotelCode
			});
			IList<THUnitAccount> source2 = ServiceConnect.HotelConnect.SearchHUnitAccountForShift(new THUnitAccount
			{
				ClassNo = classno,
				HotelCode = ((THUser)Common.User.GetUser()).HotelCode
			});
			// Collects operators from both account lists and leaves out rows created by "System".
			List<string> creater = source.Where(p => p.Creater != "System").Select(p => p.Creater).Distinct().ToList();
			List<string> list = source2.Where(p => p.Creater != "System").Select(p => p.Creater).Distinct()
				.ToList();
			creater = creater.Union(list).ToList();
			List<string> list2 = new List<string>();
			creater = creater.Distinct().ToList();
			// list2 holds display names in the same order as creater, and the loop below pairs
			// them by index i.
			foreach (string item in creater)
			{
				// An unknown user id falls back to the id itself as the display name.
				string name = ((THUser)ServiceConnect.UserConnect.QueryHUserLogin(new THUser
				{
					UserId = item
				}).FirstOrDefault())?.Name ?? item;
				list2.Add(name);
			}
			List<ReceptionMoney> list3 = new List<ReceptionMoney>();
			// With no operators, an empty list is returned.
			bool flag = creater.Count() > 0;
			if (flag)
			{
				int i = 0;
				while (true)
				{
					bool flag2 = i < list2.Count();
					if (!flag2)
					{
						break;
					}
					// For each payment type, the code adds the three SK/YJ/DJ codes, subtracts the
					// TK code, and adds unit-account CZ-SR rows whose Source is blank. For
					// example, SK-XJ 500 + YJ-XJ 200 - TK-XJ 100 + CZ-SR-XJ 50 gives a CashMoney
					// of 650.
					decimal? money_xj = 0m;
					decimal? money_yhk = 0m;
					decimal? money_wx = 0m;
					decimal? money_zfb = 0m;
					// The lambdas capture i, but ToList, ForEach and Sum run them at once, so each
					// one sees the current operator.
					source.Where(a => a.Creater == creater[i] && (a.BusinessType == "YW-JS-SK-XJ" || a.BusinessType == "YW-JS-YJ-XJ" || a.BusinessType == "YW-JS-DJ-XJ")).ToList().ForEach(a => money_xj += a.Money);
					money_xj -= source.Where(a => a.Creater == creater[i] && a.BusinessType == "YW-JS-TK-XJ").Sum(a => a.Money);
					money_xj += source2.Where(a => a.Creater == creater[i] && a.BusinessType == "YW-CZ-SR-XJ" && string.IsNullOrWhiteSpace(a.Source)).Sum(a => a.Money);
					source.Where(a => a.Creater == creater[i] && (a.BusinessType == "YW-JS-SK-YHK" || a.BusinessType == "YW-JS-YJ-YHK" || a.BusinessType == "YW-JS-DJ-YHK")).ToList().ForEach(a => money_yhk += a.Money);
					money_yhk -= source.Where(a => a.Creater == creater[i] && a.BusinessType == "YW-JS-TK-YHK").Sum(a => a.Money);
					money_yhk += source2.Where(a => a.Creater == creater[i] && a.BusinessType == "YW-CZ-SR-YHK" && string.IsNullOrWhiteSpace(a.Source)).Sum(a => a.Money);
					source.Where(a => a.Creater == creater[i] && (a.BusinessType == "YW-JS-SK-WXinPay" || a.BusinessType == "YW-JS-YJ-WXinPay" || a.BusinessType == "YW-JS-DJ-WXinPay")).ToList().ForEach(a => money_wx += a.Money);
					money_wx -= source.Where(a => a.Creater == creater[i] && a.BusinessType == "YW-JS-TK-WeChatPay").Sum(a => a.Money);
					money_wx += source2.Where(a => a.Creater == creater[i] && a.BusinessType == "YW-CZ-SR-WXin" && string.IsNullOrWhiteSpace(a.Source)).Sum(a => a.Money);
					source.Where(a => a.Creater == creater[i] && (a.BusinessType == "YW-JS-SK-AliPay" || a.BusinessType == "YW-JS-YJ-AliPay" || a.BusinessType == "YW-JS-DJ-AliPay")).ToList().ForEach(a => money_zfb += a.Money);
					money_zfb -= source.Where(a => a.Creater == creater[i] && a.BusinessType == "YW-JS-TK-AliPay").Sum(a => a.Money);
					money_zfb += source2.Where(a => a.Creater == creater[i] && a.BusinessType == "YW-CZ-SR-Ali" && string.IsNullOrWhiteSpace(a.Source)).Sum(a => a.Money);
					// Convert.ToDecimal turns a null accumulator into 0.
					ReceptionMoney item2 = new ReceptionMoney
					{
						Name = list2[i],
						CashMoney = Convert.ToDecimal(money_xj),
						BankMoney = Convert.ToDecimal(money_yhk),
						AliMoney = Convert.ToDecimal(money_zfb),
						WeixinMoney = Convert.ToDecimal(money_wx)
					};
					list3.Add(item2);
					i++;
				}
			}
			return list3;
		}

		private void InnitShow()
		{
			pList.Clear();
			// First throws if no JBMS constant exists. Unlike the C_ZH lookup below, this query
			// does not filter on HotelCode.
			string firstValue = (from p in ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
				{
					Code = Common.Constants.JBMS
				})
				select p).First().FirstValue;
			// The mode sets exactly one of the first three parameters to "False": "1" sets the
			// first, "2" the second, and any other value the third.
			bool flag = firstValue.Equals("1");
			if (flag)
			{
				pList.Add("False");
				pList.Add("True");
				pList.Add("True");
			}
			else
			{
				bool flag2 = firstValue.Equals("2");
				if (flag2)
				{
					pList.Add("True");
					pList.Add("False");
					pList.Add("True");
				}
				else
				{
					pList.Add("True");
					pList.Add("True");
					pList.Add("False");
				}
			}
			THSysConstant tHSysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
			{
				Code = "C_ZH",
				HotelCode = ((THUser)Common.User.GetUser()).HotelCode
			}).FirstOrDefault();
			// A missing C_ZH constant, or any value other than "1", gives a fourth parameter of
			// "True" and leaves unit statistics off.
			bool flag3 = tHSysConstant != null && tHSysConstant.FirstValue == "1";
			if (flag3)
			{
				pList.Add("False");
				IsShowUnit = true;
			}
			else
			{
				pList.Add("True");
			}
		}

		private void Export_Button_Click(object sender, RoutedEventArgs e)
		{
			// Exports the displayed report through CommReport under a fixed title.
			crp.ExprtOut("交班表", 0);
		}

		/// <summary>
		/// One row per operator for DataSet2, holding the net amount for each payment type.
		/// </summary>
		public class ReceptionMoney
		{
			public string Name { get; set; }

			public decimal CashMoney { get; set; }

			public decimal BankMoney { get; set; }

			public decimal AliMoney { get; set; }

			public decimal WeixinMoney { get; set; }
		}

		/// <summary>
		/// The single DataSet3 row, holding two preformatted text lines of totals.
		/// </summary>
		public class SumMoney
		{
			public string AccSum { get; set; }

			public string CashSum { get; set; }
		}
	}
}
