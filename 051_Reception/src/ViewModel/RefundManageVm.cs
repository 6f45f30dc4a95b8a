/*
 * Drives a refund window that pays money back on one accounts order by cash, bank card, Alipay or
 * WeChat Pay. The constructor stores the caller's order and Accounts list along with two mode
 * strings, then loads the cash limits. Each payment command resets CanRefundMoney and RefundMoney;
 * the Alipay and WeChat commands also fill AccountList with earlier payments that still have a
 * positive refundable remainder. SaveAccounts checks the amount, then does one of three things: it
 * queues an entry into a shared list, posts a refund to the hotel service, or starts a
 * BackgroundWorker that calls the online refund and prints a receipt. Results flow back through
 * changed AccountsOrders balances, AddAccountsList or UnitAddAccountsList, and a "Close" message.
 */
using log4net;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using CustomerManagement.Bussiness;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
namespace Reception.ViewModel
{
	/// <summary>
	/// Holds the state of one refund session. The constructor fills it, each payment command
	/// reshapes it, and SaveAccounts consumes it; the online path keeps reading it on a worker
	/// thread after SaveAccounts has returned.
	/// </summary>
	public class RefundManageVm : BaseViewModel
	{
		private ILog log = LogManager.GetLogger(typeof(RefundManageVm));
		/// <summary>
		/// Falls back to the logged-in user's hotel when the order has none. It is read only when
		/// the online refund wraps a unit account; every other service call uses
		/// AccountsOrders.Hotelcode directly.
		/// </summary>
		private string hotelcode = string.Empty;
		/// <summary>
		/// Raw account rows fetched by the Alipay and WeChat commands. They are used both for
		/// grouping payments and for finding rows linked to a payment through RichId.
		/// </summary>
		private ObservableCollection<RefundAccounts> AllAccounts;
		/// <summary>
		/// Set as a side effect of reading SelectAccountItems; the background refund works against
		/// this object rather than against the property.
		/// </summary>
		private RefundAccounts SelectRefundAccounts;
		/// <summary>
		/// Upper bound that SaveAccounts checks RefundMoney against; CashRefresh, BankRefresh or
		/// the selected account item sets it.
		/// </summary>
		private decimal? CanRefundMoney;
		/// <summary>
		/// Snapshot of the online refund amount, taken in SaveAccounts and read later by the worker
		/// thread and by PrintRefund.
		/// </summary>
		private decimal? ActualRefundMoney;
		/// <summary>
		/// Mode string from the caller. With "1" or "2", cash and bank refunds are only queued into
		/// AddAccountsList; "3" works on unit-account records; any other value posts the refund to
		/// the service; "#" is checked only after a WeChat success.
		/// </summary>
		private string _flag;
		/// <summary>
		/// Public, and set only when an online refund succeeds.
		/// </summary>
		public string resu;
		/// <summary>
		/// Chooses the print type and order number in PrintRefund, and together with _flag decides
		/// which extra rows and payment types the online lists include.
		/// </summary>
		public string _printstate;
		public long? id;
		/// <summary>
		/// The group name when the order has no room number, otherwise the guest name; written into
		/// the queued or posted refund entries.
		/// </summary>
		private string AccName;
		private RelayCommand _CashCommand;
		private RelayCommand _BankCommand;
		private RelayCommand _AliCommand;
		private RelayCommand _WXinCommand;
		private RelayCommand _CancelCommand;
		private bool _isCash;
		private bool _isBank;
		private bool _isAli;
		private bool _isWXin;
		private string _RefundResult;
		private decimal? _refundMoney;
		/// <summary>
		/// 277 gives the compact cash and bank layout; the online commands switch it to 850 so the
		/// account list fits, and drop it back to 277 when that list comes out empty.
		/// </summary>
		private double? _WinHeight = 277.0;
		private string _remark;
		private AccountsOrder _accountsOrders;
		private Visibility _accountsVisibility = Visibility.Collapsed;
		private Visibility _unitVisibility = Visibility.Collapsed;
		private Visibility _isPrintVisibility = Visibility.Collapsed;
		private bool _isPrint;
		private ObservableCollection<RefundAccounts> _AccountList;
		private RefundAccounts _SelectAccountItems;
		/// <summary>
		/// The constructor replaces this with the caller's collection, so entries inserted here
		/// appear in that same collection object.
		/// </summary>
		private ObservableCollection<Accounts> _AddAccountsList = new ObservableCollection<Accounts>();
		/// <summary>
		/// Receives unit-account refund entries: cash and bank ones at once, online ones only after
		/// the service reports success.
		/// </summary>
		public ObservableCollection<THUnitAccount> _addUnitAccounts;
		/// <summary>
		/// Order matters here. AccountsOrders must be assigned before CashRefresh runs, because the
		/// getter would otherwise hand CashRefresh an empty new AccountsOrder to read balances
		/// from.
		/// </summary>
		public RefundManageVm(AccountsOrder accountsorder, ObservableCollection<Accounts> accountlist, string flag, string printstate)
		{
			hotelcode = accountsorder.Hotelcode;
			if (string.IsNullOrWhiteSpace(hotelcode))
			{
				hotelcode = Common.User.GetHotel().HotelCode;
			}
			AddAccountsList = accountlist;
			AccountsOrders = accountsorder;
			// An order with no room number is named by its group name in refund entries.
			if (string.IsNullOrEmpty(accountsorder.RoomNo))
			{
				AccName = accountsorder.GroupName;
			}
			else
			{
				AccName = accountsorder.Name;
			}
			_flag = flag;
			_printstate = printstate;
			// Cash is the default method, so the first limits shown come from CashRefresh.
			IsCash = true;
			CashRefresh();
			// Printing is on when the P-TK constant is missing or its FirstValue is "1"; any other
			// value turns it off.
			THSysConstant tHSysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
			{
				Code = "P-TK"
			}).FirstOrDefault<THSysConstant>();
			if (tHSysConstant != null)
			{
				if (tHSysConstant.FirstValue == "1")
				{
					IsPrint = true;
				}
				else
				{
					IsPrint = false;
				}
			}
			else
			{
				IsPrint = true;
			}
		}
		/// <summary>
		/// Each command is created on first read and reused afterwards; the same lazy pattern is
		/// used for the other commands below.
		/// </summary>
		public ICommand CashCommand
		{
			get
			{
				if (_CashCommand == null)
				{
					_CashCommand = new RelayCommand(param => _CashCom());
				}
				return _CashCommand;
			}
		}
		/// <summary>
		/// Only the panels and limits change here. SaveAccounts picks the method from IsCash,
		/// IsBank, IsAli and IsWXin, which are set through their own properties.
		/// </summary>
		private void _CashCom()
		{
			IsPrintVisibility = Visibility.Collapsed;
			UnitVisibility = Visibility.Collapsed;
			AccountsVisibility = Visibility.Collapsed;
			CashRefresh();
			RefundResult = null;
		}
		public ICommand BankCommand
		{
			get
			{
				if (_BankCommand == null)
				{
					_BankCommand = new RelayCommand(param => _BankCom());
				}
				return _BankCommand;
			}
		}
		private void _BankCom()
		{
			IsPrintVisibility = Visibility.Collapsed;
			UnitVisibility = Visibility.Collapsed;
			AccountsVisibility = Visibility.Collapsed;
			BankRefresh();
			RefundResult = null;
		}
		public ICommand AliCommand
		{
			get
			{
				if (_AliCommand == null)
				{
					_AliCommand = new RelayCommand(param => _AliCom());
				}
				return _AliCommand;
			}
		}
		/// <summary>
		/// Builds the list of Alipay payments that can still be refunded. It first clears
		/// AccountList and any earlier result, then sends mode "3" to the unit-account path. For
		/// other modes it fetches rows, keeps the Alipay collection types, groups them by
		/// CustomAccNo, subtracts the rows linked to each group, and keeps only positive
		/// remainders. The first remaining entry is then preselected.
		/// </summary>
		private void _AliCom()
		{
			List<RefundAccounts> list = new List<RefundAccounts>();
			IsPrintVisibility = Visibility.Visible;
			WinHeight = 850.0;
			AccountList.Clear();
			RefundResult = null;
			if (_flag == "3")
			{
				UnitVisibility = Visibility.Visible;
				_UnitAliCom();
			}
			else
			{
				AccountsVisibility = Visibility.Visible;
				// Group orders are fetched by RelaCode, and single orders by order number; both
				// queries are limited to the self-service source named in the request.
				if (AccountsOrders.GroupMark == "1")
				{
					AllAccounts = ServiceConnect.HotelConnect.QueryConRoomTHAccounts(new THAccounts
					{
						RelaCode = AccountsOrders.RelaCode,
						Source = "阿里自助机",
						HotelCode = AccountsOrders.Hotelcode
					});
				}
				else
				{
					AllAccounts = ServiceConnect.HotelConnect.SearchRefundAccounts(new THAccounts
					{
						No = AccountsOrders.OrderNo,
						Source = "阿里自助机",
						HotelCode = AccountsOrders.Hotelcode
					});
					// In mode "1" with print state "2", rows from every related order are
					// appended, so payments taken on those orders can be refunded here too.
					if (_flag == "1" && _printstate == "2")
					{
						TUOrderRela tUOrderRela = new TUOrderRela
						{
							RelatedOrderNo = AccountsOrders.OrderNo
						};
						IEnumerable<TUOrderRela> enumerable = ServiceConnect.UserConnect.SearchUOrderRela(tUOrderRela);
						foreach (TUOrderRela rela in enumerable)
						{
							THAccounts query = new THAccounts();
							query.No = rela.OrderNo;
							foreach (THAccounts account in ServiceConnect.HotelConnect.SearchHAccountsForList(query))
							{
								RefundAccounts refundAccounts = new RefundAccounts();
								refundAccounts.ThAccount = account;
								AllAccounts.Add(refundAccounts);
							}
						}
					}
				}
				// Mode "1" with print state "1" also lets the third, deposit-type Alipay code
				// through.
				if (_flag == "1" && _printstate == "1")
				{
					list = (from p in AllAccounts
					where p.ThAccount.BusinessType == Common.Constants.YYXM_JS_SK_AliPay || p.ThAccount.BusinessType == Common.Constants.YYXM_JS_YJ_AliPay || p.ThAccount.BusinessType == "YW-JS-DJ-AliPay"
					select p).ToList<RefundAccounts>();
				}
				else
				{
					list = (from p in AllAccounts
					where p.ThAccount.BusinessType == Common.Constants.YYXM_JS_SK_AliPay || p.ThAccount.BusinessType == Common.Constants.YYXM_JS_YJ_AliPay
					select p).ToList<RefundAccounts>();
				}
				// Payments are summed per CustomAccNo, and the first row stands for the group. For
				// example, rows of 300 and 200 on one account give CanRefund 500. A group whose
				// sum is zero or less is dropped.
				var refundGroups = (from x in list
				group x by x.ThAccount.CustomAccNo into y
				select new
				{
					ThAccount = y.FirstOrDefault<RefundAccounts>().ThAccount,
					CanRefund = y.Sum((RefundAccounts l) => l.ThAccount.Money)
				} into z
				where z.CanRefund > 0m
				select z).ToList();
				foreach (var item in refundGroups)
				{
					decimal? collectionMoney = 0m;
					RefundAccounts refundAccounts2 = new RefundAccounts();
					refundAccounts2.ThAccount = item.ThAccount;
					// Rows whose RichId points at the representative row are totalled and taken
					// off the group sum: with linked rows of 120, 500 becomes 380. Only rows
					// linked to that first row are counted.
					List<RefundAccounts> list2 = (from x in AllAccounts.ToList<RefundAccounts>()
					where x.ThAccount.RichId == item.ThAccount.Id
					select x).ToList<RefundAccounts>();
					if (list2.Any<RefundAccounts>())
					{
						list2.ForEach(delegate(RefundAccounts x)
						{
							collectionMoney = collectionMoney + x.ThAccount.Money;
						});
						refundAccounts2.CanRefund = item.CanRefund - collectionMoney;
						// Math.Round on decimal defaults to banker's rounding, so 1.005 becomes
						// 1.00 and 1.015 becomes 1.02.
						refundAccounts2.CanRefund = Convert.ToDecimal(Math.Round(refundAccounts2.CanRefund.Value, 2));
					}
					else
					{
						refundAccounts2.CanRefund = item.CanRefund;
						refundAccounts2.CanRefund = Convert.ToDecimal(Math.Round(refundAccounts2.CanRefund.Value, 2));
					}
					if (refundAccounts2.CanRefund > 0m)
					{
						// The detail text is split on commas, and the second part loses its first
						// four characters. For "x,原订金:200.00" the result is "200.00", which
						// replaces the displayed Money while CanRefund keeps its computed value.
						if (refundAccounts2.ThAccount.BusinessDetail.Contains("原订金:"))
						{
							string[] detailParts = refundAccounts2.ThAccount.BusinessDetail.Split(new char[]
							{
								','
							});
							int length = detailParts[1].Length;
							string value = detailParts[1].Substring(4, length - 4);
							refundAccounts2.ThAccount.Money = new decimal?(Convert.ToDecimal(value));
						}
						// This object is the same instance held in AllAccounts, so the new No is
						// seen there too.
						if (_flag == "1" || _flag == "2")
						{
							refundAccounts2.ThAccount.No = AccountsOrders.FCheckOutOrderNo;
						}
						refundAccounts2.ThAccount.CreaterName = GetCreaterName(item.ThAccount.Creater);
						AccountList.Add(refundAccounts2);
					}
				}
			}
			// The first item is preselected, and the proposed amount is the smaller of its
			// CanRefund and Ye. With CanRefund 380 and Ye 250 the result is 250. When Ye is null
			// the comparison is false, so CanRefund is used.
			if (AccountList.Any<RefundAccounts>())
			{
				SelectAccountItems = AccountList[0];
				RefundMoney = ((_SelectAccountItems.CanRefund >= AccountsOrders.Ye) ? AccountsOrders.Ye : _SelectAccountItems.CanRefund);
				RefundMoney = new decimal?(Math.Round(RefundMoney.Value, 2));
				CanRefundMoney = new decimal?(Math.Round(_SelectAccountItems.CanRefund.Value, 2));
			}
			else
			{
				// When nothing is refundable, both amounts become 0, so SaveAccounts stops at its
				// "greater than 0" check.
				WinHeight = 277.0;
				UnitVisibility = Visibility.Collapsed;
				AccountsVisibility = Visibility.Collapsed;
				RefundMoney = new decimal?(default(decimal));
				CanRefundMoney = RefundMoney;
			}
		}
		/// <summary>
		/// Unit-account version of the Alipay list. Every Alipay collection row is its own
		/// candidate, with no grouping. Rows whose RichId equals the candidate's Id are subtracted
		/// from its Money: 1000 with linked rows of 300 leaves 700. Items carry only ThUnitAccount,
		/// and the background refund wraps it in a new THAccounts.
		/// </summary>
		private void _UnitAliCom()
		{
			List<RefundAccounts> list = new List<RefundAccounts>();
			THUnitAccount unitAccount = new THUnitAccount();
			unitAccount.AccountBookCode = AccountsOrders.MediCode;
			unitAccount.CustomAcc = AccountsOrders.CustomAccNo;
			// This query uses the logged-in user's hotel code, not the order's.
			unitAccount.HotelCode = Common.User.GetUser().HotelCode;
			ObservableCollection<AClearingModel> observableCollection = ServiceConnect.HotelConnect.SelectUnitAccount(unitAccount);
			IEnumerable<AClearingModel> aliPayments = from x in observableCollection
			where x._UnitAccount.BusinessType == "YW-DWJS-SK-AliPay"
			select x;
			foreach (AClearingModel clearing in aliPayments.ToList<AClearingModel>())
			{
				RefundAccounts refundAccounts = new RefundAccounts();
				refundAccounts.ThUnitAccount = clearing._UnitAccount;
				list.Add(refundAccounts);
			}
			foreach (RefundAccounts item in list)
			{
				decimal? collectionMoney = 0m;
				List<AClearingModel> source = (from x in observableCollection.ToList<AClearingModel>()
				where x._UnitAccount.RichId == item.ThUnitAccount.Id
				select x).ToList<AClearingModel>();
				if (source.Any<AClearingModel>())
				{
					source.ForEach(delegate(AClearingModel x)
					{
						collectionMoney = collectionMoney + x._UnitAccount.Money;
					});
					item.CanRefund = item.ThUnitAccount.Money - collectionMoney;
					item.CanRefund = new decimal?(Math.Round(item.CanRefund.Value, 2));
				}
				else
				{
					item.CanRefund = item.ThUnitAccount.Money;
					item.CanRefund = new decimal?(Math.Round(item.ThUnitAccount.Money.Value, 2));
				}
				if (item.CanRefund > 0m)
				{
					item.ThUnitAccount.CreaterName = GetCreaterName(item.ThUnitAccount.Creater);
					AccountList.Add(item);
				}
			}
		}
		/// <summary>
		/// Every read runs a new server query. GetCreaterName reads this property up to twice for
		/// each name it resolves.
		/// </summary>
		private List<THUser> UserList
		{
			get
			{
				THUser user = new THUser();
				user.HotelCode = Common.User.GetUser().HotelCode;
				return ServiceConnect.WareHouseConnect.SearchHUser(user).ToList<THUser>();
			}
		}
		/// <summary>
		/// Returns the display name of the user whose UserId matches; if there is no match or no
		/// users, it returns the id unchanged.
		/// </summary>
		private string GetCreaterName(string userid)
		{
			if (UserList.Any<THUser>())
			{
				THUser tHUser = (from s in UserList
				where s.UserId == userid
				select s).FirstOrDefault<THUser>();
				if (tHUser != null)
				{
					return tHUser.Name;
				}
				return userid;
			}
			return userid;
		}
		public ICommand WXinCommand
		{
			get
			{
				if (_WXinCommand == null)
				{
					_WXinCommand = new RelayCommand(param => _WXinCom());
				}
				return _WXinCommand;
			}
		}
		/// <summary>
		/// Same flow as _AliCom with the WeChat payment types. The differences are in fetching:
		/// rows are fetched by RelaCode whenever it is non-null, not only for group orders, and
		/// neither query filters by source.
		/// </summary>
		private void _WXinCom()
		{
			List<RefundAccounts> list = new List<RefundAccounts>();
			IsPrintVisibility = Visibility.Visible;
			WinHeight = 850.0;
			AccountList.Clear();
			RefundResult = null;
			if (_flag == "3")
			{
				UnitVisibility = Visibility.Visible;
				_UnitWXinCom();
			}
			else
			{
				AccountsVisibility = Visibility.Visible;
				// A single order that has a RelaCode also takes the relation-code query here,
				// unlike on the Alipay path.
				if (AccountsOrders.GroupMark == "1" || AccountsOrders.RelaCode != null)
				{
					AllAccounts = ServiceConnect.HotelConnect.QueryConRoomTHAccounts(new THAccounts
					{
						RelaCode = AccountsOrders.RelaCode,
						HotelCode = AccountsOrders.Hotelcode
					});
				}
				else
				{
					AllAccounts = ServiceConnect.HotelConnect.SearchRefundAccounts(new THAccounts
					{
						No = AccountsOrders.OrderNo,
						HotelCode = AccountsOrders.Hotelcode
					});
					// In mode "1" with print state "2", rows of related orders are added, as on
					// the Alipay path.
					if (_flag == "1" && _printstate == "2")
					{
						TUOrderRela tUOrderRela = new TUOrderRela
						{
							RelatedOrderNo = AccountsOrders.OrderNo
						};
						IEnumerable<TUOrderRela> enumerable = ServiceConnect.UserConnect.SearchUOrderRela(tUOrderRela);
						foreach (TUOrderRela rela in enumerable)
						{
							THAccounts query = new THAccounts();
							query.No = rela.OrderNo;
							foreach (THAccounts account in ServiceConnect.HotelConnect.SearchHAccountsForList(query))
							{
								RefundAccounts refundAccounts = new RefundAccounts();
								refundAccounts.ThAccount = account;
								AllAccounts.Add(refundAccounts);
							}
						}
					}
				}
				// The deposit-type WeChat code is admitted only for mode "1" with print state "1".
				if (_flag == "1" && _printstate == "1")
				{
					list = (from p in AllAccounts
					where p.ThAccount.BusinessType == Common.Constants.YYXM_JS_SK_WXinPay || p.ThAccount.BusinessType == Common.Constants.YYXM_JS_YJ_WXinPay || p.ThAccount.BusinessType == "YW-JS-DJ-WXinPay"
					select p).ToList<RefundAccounts>();
				}
				else
				{
					list = (from p in AllAccounts
					where p.ThAccount.BusinessType == Common.Constants.YYXM_JS_SK_WXinPay || p.ThAccount.BusinessType == Common.Constants.YYXM_JS_YJ_WXinPay
					select p).ToList<RefundAccounts>();
				}
				// The grouping, the subtraction of linked rows, the rounding and the
				// deposit-detail parse below match the Alipay path step for step.
				var refundGroups = (from x in list
				group x by x.ThAccount.CustomAccNo into y
				select new
				{
					ThAccount = y.FirstOrDefault<RefundAccounts>().ThAccount,
					CanRefund = y.Sum((RefundAccounts l) => l.ThAccount.Money)
				} into z
				where z.CanRefund > 0m
				select z).ToList();
				foreach (var item in refundGroups)
				{
					decimal? collectionMoney = 0m;
					RefundAccounts refundAccounts2 = new RefundAccounts();
					refundAccounts2.ThAccount = item.ThAccount;
					List<RefundAccounts> list2 = (from x in AllAccounts.ToList<RefundAccounts>()
					where x.ThAccount.RichId == item.ThAccount.Id
					select x).ToList<RefundAccounts>();
					if (list2.Any<RefundAccounts>())
					{
						list2.ForEach(delegate(RefundAccounts x)
						{
							collectionMoney = collectionMoney + x.ThAccount.Money;
						});
						refundAccounts2.CanRefund = item.CanRefund - collectionMoney;
						refundAccounts2.CanRefund = Convert.ToDecimal(Math.Round(refundAccounts2.CanRefund.Value, 2));
					}
					else
					{
						refundAccounts2.CanRefund = item.CanRefund;
						refundAccounts2.CanRefund = Convert.ToDecimal(Math.Round(refundAccounts2.CanRefund.Value, 2));
					}
					if (refundAccounts2.CanRefund > 0m)
					{
						if (refundAccounts2.ThAccount.BusinessDetail.Contains("原订金:"))
						{
							string[] detailParts = refundAccounts2.ThAccount.BusinessDetail.Split(new char[]
							{
								','
							});
							int length = detailParts[1].Length;
							string value = detailParts[1].Substring(4, length - 4);
							refundAccounts2.ThAccount.Money = new decimal?(Convert.ToDecimal(value));
						}
						if (_flag == "1" || _flag == "2")
						{
							refundAccounts2.ThAccount.No = AccountsOrders.FCheckOutOrderNo;
						}
						refundAccounts2.ThAccount.CreaterName = GetCreaterName(item.ThAccount.Creater);
						AccountList.Add(refundAccounts2);
					}
				}
			}
			// The first item is preselected with the smaller of its CanRefund and Ye; an empty
			// list collapses the panels and zeroes both amounts.
			if (AccountList.Any<RefundAccounts>())
			{
				SelectAccountItems = AccountList[0];
				RefundMoney = ((_SelectAccountItems.CanRefund >= AccountsOrders.Ye) ? AccountsOrders.Ye : _SelectAccountItems.CanRefund);
				RefundMoney = new decimal?(Math.Round(RefundMoney.Value, 2));
				CanRefundMoney = new decimal?(Math.Round(_SelectAccountItems.CanRefund.Value, 2));
			}
			else
			{
				WinHeight = 277.0;
				UnitVisibility = Visibility.Collapsed;
				AccountsVisibility = Visibility.Collapsed;
				RefundMoney = new decimal?(default(decimal));
				CanRefundMoney = RefundMoney;
			}
		}
		/// <summary>
		/// Same as _UnitAliCom, but it keeps the unit-account WeChat collection rows.
		/// </summary>
		private void _UnitWXinCom()
		{
			ObservableCollection<RefundAccounts> observableCollection = new ObservableCollection<RefundAccounts>();
			THUnitAccount unitAccount = new THUnitAccount();
			unitAccount.AccountBookCode = AccountsOrders.MediCode;
			unitAccount.CustomAcc = AccountsOrders.CustomAccNo;
			unitAccount.HotelCode = Common.User.GetUser().HotelCode;
			ObservableCollection<AClearingModel> observableCollection2 = ServiceConnect.HotelConnect.SelectUnitAccount(unitAccount);
			IEnumerable<AClearingModel> weChatPayments = from x in observableCollection2
			where x._UnitAccount.BusinessType == "YW-DWJS-SK-WeChatPay"
			select x;
			foreach (AClearingModel clearing in weChatPayments.ToList<AClearingModel>())
			{
				RefundAccounts refundAccounts = new RefundAccounts();
				refundAccounts.ThUnitAccount = clearing._UnitAccount;
				observableCollection.Add(refundAccounts);
			}
			foreach (RefundAccounts item in observableCollection)
			{
				decimal? collectionMoney = 0m;
				List<AClearingModel> source = (from x in observableCollection2.ToList<AClearingModel>()
				where x._UnitAccount.RichId == item.ThUnitAccount.Id
				select x).ToList<AClearingModel>();
				if (source.Any<AClearingModel>())
				{
					source.ForEach(delegate(AClearingModel x)
					{
						collectionMoney = collectionMoney + x._UnitAccount.Money;
					});
					item.CanRefund = item.ThUnitAccount.Money - collectionMoney;
					item.CanRefund = new decimal?(Math.Round(item.CanRefund.Value, 2));
				}
				else
				{
					item.CanRefund = item.ThUnitAccount.Money;
					item.CanRefund = new decimal?(Math.Round(item.ThUnitAccount.Money.Value, 2));
				}
				if (item.CanRefund > 0m)
				{
					item.ThUnitAccount.CreaterName = GetCreaterName(item.ThUnitAccount.Creater);
					AccountList.Add(item);
				}
			}
		}
		public ICommand CancelCommand
		{
			get
			{
				if (_CancelCommand == null)
				{
					_CancelCommand = new RelayCommand(param => _CancelCom());
				}
				return _CancelCommand;
			}
		}
		/// <summary>
		/// MvvmLight delivers this only to registered recipients of type RefundManageWindow; those
		/// recipients close the window.
		/// </summary>
		private void _CancelCom()
		{
			Messenger.Default.Send<string, Reception.AccountsProcessView.RefundManageWindow>("Close");
		}
		/// <summary>
		/// Returns true in three cases: when an entry was queued, when the service confirmed a cash
		/// or bank refund, or when an online refund was merely started. The online outcome arrives
		/// later through RefundResult. The checks run in order: amount positive, within
		/// CanRefundMoney, then a selection for online methods.
		/// </summary>
		public bool SaveAccounts()
		{
			if (!RefundMoney.HasValue || RefundMoney <= 0m)
			{
				CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
				{
					Message = "可退金额要大于0"
				});
				return false;
			}
			// A null CanRefundMoney makes this comparison false, so the check passes.
			if (CanRefundMoney < RefundMoney)
			{
				CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
				{
					Message = "余额不足,不允许退款!"
				});
				return false;
			}
			RefundMoney = new decimal?(Math.Round(RefundMoney.Value, 2));
			// Reading SelectAccountItems runs its getter, which rewrites RefundMoney from the
			// selection. The amount is saved first and put back afterwards so the user's figure
			// survives. The getter also sets SelectRefundAccounts for the worker.
			if (IsAli || IsWXin)
			{
				ActualRefundMoney = RefundMoney;
				if (SelectAccountItems == null)
				{
					CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
					{
						Message = "选中项不能为空!"
					});
					return false;
				}
				RefundMoney = ActualRefundMoney;
			}
			string businessType = "";
			string businessDetail = "";
			string paymentMethod = "";
			// The shift number is fetched once and stamped on the cash and bank entries built
			// below.
			string classNo = ServiceConnect.HotelConnect.SearchHShiftNo(AccountsOrders.Hotelcode);
			string result = "";
			if (IsCash)
			{
				// Modes "1" and "2" make no service call. The row goes into the caller's list and
				// the balances change in memory only.
				if (_flag == "1" || _flag == "2")
				{
					businessType = Common.Constants.YYXM_JS_TK_XJ;
					businessDetail = "现金退款";
					paymentMethod = Common.Constants.ZFFS_XJ;
					string name = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement
					{
						Code = businessType
					}).FirstOrDefault<THSettlement>().Name;
					string payName = Common.Constants.ZFFS_XJ_Name;
					// Mode "2" refuses when any relation record for this order has InvoicState
					// "3".
					if (_flag == "2")
					{
						if (ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
						{
							Hotelcode = Common.User.GetUser().HotelCode,
							OrderNo = AccountsOrders.OrderNo,
							InvoicState = "3"
						}).Count<TUOrderRela>() > 0)
						{
							CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
							{
								Message = "订单状态已改变！请稍后再试！"
							});
							return false;
						}
					}
					// Index 0 puts the newest entry first in the caller's list.
					AddAccountsList.Insert(0, new Accounts
					{
						Money = RefundMoney,
						No = AccountsOrders.FCheckOutOrderNo,
						Name = AccName,
						RoomNo = AccountsOrders.RoomNo,
						BusinessType = businessType,
						BusinessDetail = businessDetail,
						PaymentMethod = paymentMethod,
						Remark = Remark,
						Creater = Common.User.GetUser().UserId,
						BusinessName = name,
						ClassNo = classNo,
						RoomCode = AccountsOrders.RoomCode,
						PayName = payName,
						ArchivesNo = AccountsOrders.ArchivesNo,
						Num = 1,
						HotelCode = AccountsOrders.Hotelcode
					});
					// Each balance drops by the refund and is rounded. A null balance gives a null
					// difference, which becomes 0: Ye 250 minus 100 gives 150, while a null Zsk
					// gives 0 rather than -100.
					AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk - RefundMoney) ?? 0m, 2);
					AccountsOrders.Ye = Math.Round((AccountsOrders.Ye - RefundMoney) ?? 0m, 2);
					AccountsOrders.Xj = Math.Round((AccountsOrders.Xj - RefundMoney) ?? 0m, 2);
					AccountsOrders.IsVerifyPassword = true;
					return true;
				}
				// Unit mode queues a THUnitAccount that points at the order's Id through RichId.
				if (_flag == "3")
				{
					businessType = "YW-DWJS-TK-XJ";
					businessDetail = "现金退款";
					paymentMethod = Common.Constants.ZFFS_XJ;
					string unitBusinessName = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement
					{
						Code = businessType
					}).FirstOrDefault<THSettlement>().Name;
					UnitAddAccountsList.Insert(0, new THUnitAccount
					{
						BusinessType = businessType,
						BusinessDetail = businessDetail,
						Money = RefundMoney,
						ClassNo = classNo,
						Remark = "现金退款",
						RichId = AccountsOrders.Id
					});
					AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk - RefundMoney) ?? 0m, 2);
					AccountsOrders.Ye = Math.Round((AccountsOrders.Ye - RefundMoney) ?? 0m, 2);
					AccountsOrders.Xj = Math.Round((AccountsOrders.Xj - RefundMoney) ?? 0m, 2);
					AccountsOrders.IsVerifyPassword = true;
					return true;
				}
				// Other modes post the refund. No falls back to RelaCode when OrderNo is null.
				businessType = Common.Constants.YYXM_JS_TK_XJ;
				businessDetail = "现金退款";
				paymentMethod = Common.Constants.ZFFS_XJ;
				THAccounts tHAccounts = new THAccounts
				{
					Money = RefundMoney,
					No = (AccountsOrders.OrderNo ?? AccountsOrders.RelaCode),
					Name = AccName,
					RoomNo = AccountsOrders.RoomNo,
					BusinessType = businessType,
					BusinessDetail = businessDetail,
					ClassNo = classNo,
					PaymentMethod = paymentMethod,
					Remark = Remark,
					ArchivesNo = AccountsOrders.ArchivesNo,
					Creater = Common.User.GetUser().UserId,
					Num = 1,
					HotelCode = AccountsOrders.Hotelcode
				};
				try
				{
					// The service reply is shown whatever it says. Balances change and the window
					// closes only when the reply equals SUCCESS.
					result = ServiceConnect.HotelConnect.RefundHAccounts(tHAccounts);
					CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
					{
						Message = result
					});
					if (result.Equals(Common.Constants.SUCCESS))
					{
						AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk - RefundMoney) ?? 0m, 2);
						AccountsOrders.Ye = Math.Round((AccountsOrders.Ye - RefundMoney) ?? 0m, 2);
						AccountsOrders.Xj = Math.Round(((AccountsOrders.Xj ?? 0m) - RefundMoney) ?? 0m, 2);
						AccountsOrders.IsVerifyPassword = true;
						_CancelCom();
						return true;
					}
					return false;
				}
				catch (Exception ex)
				{
					// A failed call is logged and shown; balances stay unchanged and the window
					// stays open.
					log.Error(ex.Message, ex);
					CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
					{
						Message = ex.Message
					});
					return false;
				}
			}
			// Mirrors the cash branch with bank-card codes, and reduces Yhk instead of Xj.
			if (IsBank)
			{
				if (_flag == "1" || _flag == "2")
				{
					businessType = Common.Constants.YYXM_JS_TK_YHK;
					businessDetail = "银行卡退款";
					paymentMethod = Common.Constants.ZFFS_YHK;
					string name2 = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement
					{
						Code = businessType
					}).FirstOrDefault<THSettlement>().Name;
					string payName = Common.Constants.ZFFS_YHK_Name;
					if (_flag == "2")
					{
						if (ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
						{
							Hotelcode = Common.User.GetUser().HotelCode,
							OrderNo = AccountsOrders.OrderNo,
							InvoicState = "3"
						}).Count<TUOrderRela>() > 0)
						{
							CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
							{
								Message = "订单状态已改变！请稍后再试！"
							});
							return false;
						}
					}
					AddAccountsList.Insert(0, new Accounts
					{
						Money = RefundMoney,
						No = AccountsOrders.FCheckOutOrderNo,
						Name = AccName,
						RoomNo = AccountsOrders.RoomNo,
						BusinessType = businessType,
						BusinessDetail = businessDetail,
						PaymentMethod = paymentMethod,
						Remark = Remark,
						Creater = Common.User.GetUser().UserId,
						BusinessName = name2,
						ClassNo = classNo,
						RoomCode = AccountsOrders.RoomCode,
						PayName = payName,
						ArchivesNo = AccountsOrders.ArchivesNo,
						Num = 1,
						HotelCode = AccountsOrders.Hotelcode
					});
					AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk - RefundMoney) ?? 0m, 2);
					AccountsOrders.Ye = Math.Round((AccountsOrders.Ye - RefundMoney) ?? 0m, 2);
					AccountsOrders.Yhk = Math.Round((AccountsOrders.Yhk - RefundMoney) ?? 0m, 2);
					AccountsOrders.IsVerifyPassword = true;
					return true;
				}
				if (_flag == "3")
				{
					businessType = "YW-DWJS-TK-YHK";
					businessDetail = "银行卡退款";
					paymentMethod = Common.Constants.ZFFS_YHK;
					string unitBusinessName = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement
					{
						Code = businessType
					}).FirstOrDefault<THSettlement>().Name;
					UnitAddAccountsList.Insert(0, new THUnitAccount
					{
						BusinessType = businessType,
						BusinessDetail = businessDetail,
						Money = RefundMoney,
						ClassNo = classNo,
						Remark = "银行卡退款",
						RichId = AccountsOrders.Id
					});
					AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk - RefundMoney) ?? 0m, 2);
					AccountsOrders.Ye = Math.Round((AccountsOrders.Ye - RefundMoney) ?? 0m, 2);
					AccountsOrders.Yhk = Math.Round((AccountsOrders.Yhk - RefundMoney) ?? 0m, 2);
					AccountsOrders.IsVerifyPassword = true;
					return true;
				}
				businessType = Common.Constants.YYXM_JS_TK_YHK;
				businessDetail = "银行卡退款";
				paymentMethod = Common.Constants.ZFFS_YHK;
				THAccounts tHAccounts2 = new THAccounts
				{
					Money = RefundMoney,
					No = (AccountsOrders.OrderNo ?? AccountsOrders.RelaCode),
					Name = AccName,
					RoomNo = AccountsOrders.RoomNo,
					BusinessType = businessType,
					BusinessDetail = businessDetail,
					ClassNo = classNo,
					PaymentMethod = paymentMethod,
					Remark = Remark,
					ArchivesNo = AccountsOrders.ArchivesNo,
					Creater = Common.User.GetUser().UserId,
					Num = 1,
					HotelCode = AccountsOrders.Hotelcode
				};
				try
				{
					result = ServiceConnect.HotelConnect.RefundHAccounts(tHAccounts2);
					CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
					{
						Message = result
					});
					if (result.Equals(Common.Constants.SUCCESS))
					{
						AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk - RefundMoney) ?? 0m, 2);
						AccountsOrders.Ye = Math.Round((AccountsOrders.Ye - RefundMoney) ?? 0m, 2);
						// A null Yhk counts as 0 here, so the result can go negative.
						AccountsOrders.Yhk = Math.Round(((AccountsOrders.Yhk ?? 0m) - RefundMoney) ?? 0m, 2);
						AccountsOrders.IsVerifyPassword = true;
						_CancelCom();
						return true;
					}
					return false;
				}
				catch (Exception ex2)
				{
					log.Error(ex2.Message, ex2);
					CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
					{
						Message = ex2.Message
					});
					return false;
				}
			}
			// The worker is started and SaveAccounts returns true at once. Both branches attach
			// the same handlers, and DoWork decides between Alipay and WeChat again by reading
			// IsAli and IsWXin.
			if (IsAli)
			{
				RefundResult = "退款中，请稍等。。。";
				BackgroundWorker backgroundWorker = new BackgroundWorker();
				backgroundWorker.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
				backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
				backgroundWorker.RunWorkerAsync();
			}
			else if (IsWXin)
			{
				RefundResult = "退款中，请稍等。。。";
				BackgroundWorker backgroundWorker2 = new BackgroundWorker();
				backgroundWorker2.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
				backgroundWorker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
				backgroundWorker2.RunWorkerAsync();
			}
			return true;
		}
		/// <summary>
		/// Cash limit is Xj + Yhk + WxPAY + ZfbPay, each null counted as 0. A Y-YH value of "0"
		/// removes Yhk, a Y-WXZFB-TX value of "0" removes WxPAY and ZfbPay, and the
		/// MemberPrePayment config removes Hyk. For example, Xj 200, Yhk 100, WxPAY 50 with Y-YH
		/// "0" gives 250.
		/// </summary>
		private void CashRefresh()
		{
			WinHeight = 277.0;
			THSysConstant tHSysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
			{
				Code = "Y-YH"
			}).FirstOrDefault<THSysConstant>();
			THSysConstant tHSysConstant2 = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
			{
				Code = "Y-WXZFB-TX"
			}).FirstOrDefault<THSysConstant>();
			// The proposed amount is Ye when Ye is positive, otherwise 0; a null Ye also gives 0.
			decimal? ye = (AccountsOrders.Ye > 0m) ? AccountsOrders.Ye : 0m;
			CanRefundMoney = new decimal?((AccountsOrders.Xj ?? 0m) + (AccountsOrders.Yhk ?? 0m) + (AccountsOrders.WxPAY ?? 0m) + (AccountsOrders.ZfbPay ?? 0m));
			RefundMoney = ye;
			if (tHSysConstant != null && tHSysConstant.FirstValue == "0")
			{
				CanRefundMoney = new decimal?((CanRefundMoney - (AccountsOrders.Yhk ?? 0m)) ?? 0m);
			}
			if (tHSysConstant2 != null && tHSysConstant2.FirstValue == "0")
			{
				CanRefundMoney = CanRefundMoney - ((AccountsOrders.WxPAY ?? 0m) + (AccountsOrders.ZfbPay ?? 0m));
			}
			if (ServiceConnect.HotelConnect.ChkCustomizedConfig("MemberPrePayment"))
			{
				CanRefundMoney = CanRefundMoney - (AccountsOrders.Hyk ?? 0m);
			}
			RefundMoney = ((RefundMoney >= ye) ? RefundMoney : ye);
			RefundMoney = new decimal?(Math.Round(RefundMoney.Value, 2));
			CanRefundMoney = new decimal?(Math.Round(CanRefundMoney.Value, 2));
		}
		/// <summary>
		/// Bank limit is Yhk alone, null counted as 0; the proposed amount follows the same rule as
		/// for cash.
		/// </summary>
		private void BankRefresh()
		{
			WinHeight = 277.0;
			decimal? ye = (AccountsOrders.Ye > 0m) ? AccountsOrders.Ye : 0m;
			CanRefundMoney = new decimal?(AccountsOrders.Yhk ?? 0m);
			RefundMoney = ye;
			RefundMoney = ((RefundMoney >= ye) ? RefundMoney : ye);
			RefundMoney = new decimal?(Math.Round(RefundMoney.Value, 2));
			CanRefundMoney = new decimal?(Math.Round(CanRefundMoney.Value, 2));
		}
		/// <summary>
		/// Both handlers are detached so the worker holds no reference back to this object. An
		/// exception that escaped DoWork is thrown again here.
		/// </summary>
		private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			(sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnBackgroundWorkerDoWork);
			(sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
			if (e.Error != null)
			{
				throw e.Error;
			}
		}
		/// <summary>
		/// Runs on the worker thread; message boxes, printing and the Close message are sent to the
		/// UI through Dispatcher.Invoke. A service exception is shown, msg stays the fresh model
		/// created above, and the non-success path runs.
		/// </summary>
		private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			AliWeChatQueryModel msg = new AliWeChatQueryModel();
			string hotelCode = AccountsOrders.Hotelcode;
			// The order-state check repeats here because time may have passed since SaveAccounts.
			if (_flag == "2")
			{
				if (ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
				{
					Hotelcode = AccountsOrders.Hotelcode,
					OrderNo = AccountsOrders.OrderNo,
					InvoicState = "3"
				}).Count<TUOrderRela>() > 0)
				{
					RefundResult = "订单状态已改变！请稍后再试！";
					Application.Current.Dispatcher.Invoke(new Action(delegate
					{
						CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
						{
							Message = "订单状态已改变！请稍后再试！"
						});
					}), new object[0]);
					return;
				}
			}
			if (IsAli)
			{
				try
				{
					// In unit mode the selected item has no ThAccount, so a new one wraps the unit
					// account and hotelcode for the call.
					if (_flag == "3")
					{
						SelectRefundAccounts.ThAccount = new THAccounts();
						SelectRefundAccounts.ThAccount.HUnitAccount = SelectRefundAccounts.ThUnitAccount;
						SelectRefundAccounts.ThAccount.HotelCode = hotelcode;
						msg = ServiceConnect.HotelConnect.AliPayRefund(SelectRefundAccounts.ThAccount, ActualRefundMoney.Value, Remark, hotelCode);
					}
					else
					{
						msg = ServiceConnect.HotelConnect.AliPayRefundNew(SelectRefundAccounts.ThAccount, ActualRefundMoney.Value, Remark, hotelCode);
					}
				}
				catch (Exception ex)
				{
					Application.Current.Dispatcher.Invoke(new Action(delegate
					{
						CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
						{
							Message = ex.Message
						});
					}), new object[0]);
				}
				// On success a unit entry is queued in mode "3", Zsk, Ye and ZfbPay drop by the
				// saved amount, and the receipt is printed before the window closes.
				if (msg.Code == "SUCCESS")
				{
					if (_flag == "3")
					{
						UnitAddAccountsList.Insert(0, new THUnitAccount
						{
							Id = new long?(0L),
							BusinessType = "YW-DWJS-TK-AliPay",
							BusinessDetail = "支付宝退款",
							Money = ActualRefundMoney,
							Remark = Remark,
							RichId = SelectRefundAccounts.ThUnitAccount.Id
						});
					}
					RefundResult = "退款成功！";
					resu = "退款成功！";
					AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk - ActualRefundMoney) ?? 0m, 2);
					AccountsOrders.Ye = Math.Round((AccountsOrders.Ye - ActualRefundMoney) ?? 0m, 2);
					AccountsOrders.ZfbPay = Math.Round(((AccountsOrders.ZfbPay ?? 0m) - ActualRefundMoney) ?? 0m, 2);
					AccountsOrders.IsVerifyPassword = true;
					Application.Current.Dispatcher.Invoke(new Action(delegate
					{
						if (IsPrint)
						{
							PrintRefund(msg.TransactionId, msg.RefundId);
						}
						Messenger.Default.Send<string, Reception.AccountsProcessView.RefundManageWindow>("Close");
					}), new object[0]);
					return;
				}
				// Without success the service message is left in RefundResult and the window stays
				// open.
				RefundResult = msg.Msg;
				return;
			}
			if (IsWXin)
			{
				try
				{
					// Same wrapping as the Alipay branch, for the WeChat refund calls.
					if (_flag == "3")
					{
						SelectRefundAccounts.ThAccount = new THAccounts();
						SelectRefundAccounts.ThAccount.HUnitAccount = SelectRefundAccounts.ThUnitAccount;
						SelectRefundAccounts.ThAccount.HotelCode = hotelcode;
						msg = ServiceConnect.HotelConnect.WeChatPayRefund(SelectRefundAccounts.ThAccount, ActualRefundMoney.Value, Remark, hotelCode);
					}
					else
					{
						msg = ServiceConnect.HotelConnect.WeChatPayRefundNew(SelectRefundAccounts.ThAccount, ActualRefundMoney.Value, Remark, hotelCode);
					}
				}
				catch (Exception ex)
				{
					Application.Current.Dispatcher.Invoke(new Action(delegate
					{
						CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs
						{
							Message = ex.Message
						});
					}), new object[0]);
				}
				if (msg.Code == "SUCCESS")
				{
					RefundResult = "退款成功！";
					resu = "退款成功！";
					if (_flag == "3")
					{
						UnitAddAccountsList.Insert(0, new THUnitAccount
						{
							Id = new long?(0L),
							BusinessType = "YW-DWJS-TK-WeChatPay",
							BusinessDetail = "微信退款",
							Money = ActualRefundMoney,
							Remark = Remark,
							RichId = SelectRefundAccounts.ThUnitAccount.Id
						});
					}
					AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk - ActualRefundMoney) ?? 0m, 2);
					AccountsOrders.Ye = Math.Round((AccountsOrders.Ye - ActualRefundMoney) ?? 0m, 2);
					AccountsOrders.WxPAY = Math.Round(((AccountsOrders.WxPAY ?? 0m) - ActualRefundMoney) ?? 0m, 2);
					// Only the WeChat path reports, for mode "#", whether Ye reached exactly 0,
					// through the AliOrWXinResult token.
					if (_flag.Equals("#"))
					{
						if (AccountsOrders.Ye == 0m)
						{
							Application.Current.Dispatcher.Invoke(new Action(delegate
							{
								Messenger.Default.Send<string>("账务已平", "AliOrWXinResult");
							}), new object[0]);
						}
						else
						{
							Application.Current.Dispatcher.Invoke(new Action(delegate
							{
								Messenger.Default.Send<string>("账务未平", "AliOrWXinResult");
							}), new object[0]);
						}
					}
					AccountsOrders.IsVerifyPassword = true;
					Application.Current.Dispatcher.Invoke(new Action(delegate
					{
						if (IsPrint)
						{
							PrintRefund(msg.TransactionId, msg.RefundId);
						}
						Messenger.Default.Send<string, Reception.AccountsProcessView.RefundManageWindow>("Close");
					}), new object[0]);
					return;
				}
				RefundResult = msg.Msg;
			}
		}
		/// <summary>
		/// By default it prints type 2 for RelaCode. Print state "1" prints type 1 for OrderNo.
		/// Print state "3" prints type 4 for CustomAccNo, with a template chosen by DayNight 0 or
		/// 1; any other DayNight keeps the default. Both callers run this only when IsPrint is
		/// true.
		/// </summary>
		private void PrintRefund(string payno, string refundno)
		{
			string templateCode = null;
			string orderNo = null;
			orderNo = AccountsOrders.RelaCode;
			int printType = 2;
			if (_printstate == "1")
			{
				printType = 1;
				orderNo = AccountsOrders.OrderNo;
			}
			else if (_printstate == "3")
			{
				if (AccountsOrders.DayNight == 0)
				{
					printType = 4;
					orderNo = AccountsOrders.CustomAccNo;
					templateCode = "DWTKD";
				}
				else if (AccountsOrders.DayNight == 1)
				{
					printType = 4;
					orderNo = AccountsOrders.CustomAccNo;
					templateCode = "ZJTKD";
				}
			}
			RefundPrintModelS refundDataSource = ServiceConnect.HotelConnect.GetRefundDataSource(orderNo, AccountsOrders.Hotelcode, templateCode, printType, 0L, false);
			refundDataSource.Remark = Remark;
			refundDataSource.CollectionId = payno;
			refundDataSource.RefundId = refundno;
			// The amount text is the number followed by whatever MoneyToString.GetCnString returns
			// for the same amount.
			refundDataSource.Money = ActualRefundMoney.Value.ToString() + MoneyToString.GetCnString(ActualRefundMoney.Value.ToString());
			refundDataSource.PayWay = (IsAli ? "支付宝退款" : "微信退款");
			if (IsPrint)
			{
				refundDataSource.CanPrint = 1;
			}
			CommonPrintNew.Print<RefundPrintModelS>(refundDataSource, new RefundRenderer());
		}
		/// <summary>
		/// The four method flags are independent. When more than one is true, SaveAccounts' order
		/// decides: cash, then bank, then Alipay, then WeChat.
		/// </summary>
		public bool IsCash
		{
			get
			{
				return _isCash;
			}
			set
			{
				_isCash = value;
				base.RaisePropertyChanged("IsCash");
			}
		}
		public bool IsBank
		{
			get
			{
				return _isBank;
			}
			set
			{
				_isBank = value;
				base.RaisePropertyChanged("IsBank");
			}
		}
		public bool IsAli
		{
			get
			{
				return _isAli;
			}
			set
			{
				_isAli = value;
				base.RaisePropertyChanged("IsAli");
			}
		}
		public bool IsWXin
		{
			get
			{
				return _isWXin;
			}
			set
			{
				_isWXin = value;
				base.RaisePropertyChanged("IsWXin");
			}
		}
		public string RefundResult
		{
			get
			{
				return _RefundResult;
			}
			set
			{
				_RefundResult = value;
				base.RaisePropertyChanged("RefundResult");
			}
		}
		/// <summary>
		/// The amount the user edits. The refresh methods, the online commands and every read of
		/// SelectAccountItems overwrite it.
		/// </summary>
		public decimal? RefundMoney
		{
			get
			{
				return _refundMoney;
			}
			set
			{
				_refundMoney = value;
				base.RaisePropertyChanged("RefundMoney");
			}
		}
		public double? WinHeight
		{
			get
			{
				return _WinHeight;
			}
			set
			{
				_WinHeight = value;
				base.RaisePropertyChanged("WinHeight");
			}
		}
		public string Remark
		{
			get
			{
				return _remark;
			}
			set
			{
				_remark = value;
				base.RaisePropertyChanged("Remark");
			}
		}
		/// <summary>
		/// Created empty on demand. The constructor assigns the caller's order, so balance changes
		/// here change the caller's object.
		/// </summary>
		public AccountsOrder AccountsOrders
		{
			get
			{
				if (_accountsOrders == null)
				{
					_accountsOrders = new AccountsOrder();
				}
				return _accountsOrders;
			}
			set
			{
				_accountsOrders = value;
				base.RaisePropertyChanged("AccountsOrders");
			}
		}
		public Visibility AccountsVisibility
		{
			get
			{
				return _accountsVisibility;
			}
			set
			{
				_accountsVisibility = value;
				base.RaisePropertyChanged("AccountsVisibility");
			}
		}
		public Visibility UnitVisibility
		{
			get
			{
				return _unitVisibility;
			}
			set
			{
				_unitVisibility = value;
				base.RaisePropertyChanged("UnitVisibility");
			}
		}
		public Visibility IsPrintVisibility
		{
			get
			{
				return _isPrintVisibility;
			}
			set
			{
				_isPrintVisibility = value;
				base.RaisePropertyChanged("IsPrintVisibility");
			}
		}
		public bool IsPrint
		{
			get
			{
				return _isPrint;
			}
			set
			{
				_isPrint = value;
				base.RaisePropertyChanged("IsPrint");
			}
		}
		public ObservableCollection<RefundAccounts> AccountList
		{
			get
			{
				if (_AccountList == null)
				{
					_AccountList = new ObservableCollection<RefundAccounts>();
				}
				return _AccountList;
			}
			set
			{
				_AccountList = value;
				base.RaisePropertyChanged("AccountList");
			}
		}
		/// <summary>
		/// Each read recomputes RefundMoney as the smaller of CanRefund and Ye and sets
		/// CanRefundMoney. For example, CanRefund 380 with Ye 250 gives 250 and 380. A read also
		/// sets SelectRefundAccounts, and the setter does neither.
		/// </summary>
		public RefundAccounts SelectAccountItems
		{
			get
			{
				if (_SelectAccountItems != null && _SelectAccountItems.CanRefund.HasValue)
				{
					RefundMoney = ((_SelectAccountItems.CanRefund >= AccountsOrders.Ye) ? AccountsOrders.Ye : _SelectAccountItems.CanRefund);
					RefundMoney = new decimal?(Math.Round(RefundMoney.Value, 2));
					CanRefundMoney = new decimal?(Math.Round(_SelectAccountItems.CanRefund.Value, 2));
				}
				SelectRefundAccounts = _SelectAccountItems;
				return _SelectAccountItems;
			}
			set
			{
				_SelectAccountItems = value;
				base.RaisePropertyChanged("SelectAccountItems");
			}
		}
		public ObservableCollection<Accounts> AddAccountsList
		{
			get
			{
				return _AddAccountsList;
			}
			set
			{
				_AddAccountsList = value;
				base.RaisePropertyChanged("AddAccountsList");
			}
		}
		/// <summary>
		/// Created empty on demand; online unit refunds are inserted here from the worker thread.
		/// </summary>
		public ObservableCollection<THUnitAccount> UnitAddAccountsList
		{
			get
			{
				if (_addUnitAccounts == null)
				{
					_addUnitAccounts = new ObservableCollection<THUnitAccount>();
				}
				return _addUnitAccounts;
			}
			set
			{
				_addUnitAccounts = value;
				base.RaisePropertyChanged("UnitAddAccountsList");
			}
		}
	}
}
