/*
 * Holds the data behind one unit's settlement detail screen, identified by an archive number,
 * across five tabs: unsettled charges, settled charges, receipts, advance receipts and account
 * books. Each tab has its own list and footer totals. RefreshItem stores the tab index in
 * SelectedItemID and sets IsBusyThis, whose setter starts a BackgroundWorker that calls the
 * Refresh method for that index. Each Refresh method queries ServiceConnect, replaces stored user
 * ids with names from AllUsers, publishes the list and recomputes its totals. AllUsers is loaded
 * in the constructor, so names can be mapped before any refresh or export runs. ExportData reads
 * the same tab index: the two charge tabs are fetched again page by page, and the other three
 * export the lists already in memory.
 */
using ALMERO.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.ExportModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.Model;
using MELREVIO.UnitManagement.ServerConnect;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace MELREVIO.UnitManagement.ViewModel
{
    /// <summary>
	/// 单位结算中散客明细记录
	/// </summary>
    public class AccHandleDetailVM : BaseViewModel
	{
		/// <summary>
		/// Archive number of the unit being shown. The constructor sets it, and every query and
		/// export uses it as the CustomAcc or ArchivesNo filter.
		/// </summary>
		string ArchivesNo = string.Empty;


		/// <summary>
		/// 单位结算挂账列表
		/// </summary>
		private DataPage<SettleModel> _settledmediaccountPage;
		/// <summary>
		/// The getter creates an empty page on first read, so RefreshSettled can read its PageUtil
		/// before the first query. The setter replaces the whole page and raises change
		/// notification, which is how a refresh publishes new rows.
		/// </summary>
		public DataPage<SettleModel> SettledMediAccountListPage
		{
			get
			{
				if (this._settledmediaccountPage == null)
				{
					this._settledmediaccountPage = new DataPage<SettleModel>();
				}
				return this._settledmediaccountPage;
			}
			set
			{
				this._settledmediaccountPage = value;
				this.RaisePropertyChanged("SettledMediAccountListPage");
			}
		}

		/// <summary>
		/// 单位结算挂账列表
		/// </summary>
		private DataPage<SettleModel> _unSettledmediaccountPage;
		/// <summary>
		/// Same create-on-first-read pattern as the settled page. RefreshUnSettled reads the
		/// current PageIndex from here, so a refresh stays on the page the user is viewing.
		/// </summary>
		public DataPage<SettleModel> UnSettledMediAccountListPage
		{
			get
			{
				if (this._unSettledmediaccountPage == null)
				{
					this._unSettledmediaccountPage = new DataPage<SettleModel>();
				}
				return this._unSettledmediaccountPage;
			}
			set
			{
				this._unSettledmediaccountPage = value;
				this.RaisePropertyChanged("UnSettledMediAccountListPage");
			}
		}
		/// <summary>
		/// 单位结算收款列表
		/// </summary>
		private ObservableCollection<THUnitAccount> _gatheringAccountList;
		/// <summary>
		/// Never returns null. RefreshGathering replaces the collection as a whole instead of
		/// editing it, so the setter's notification is what updates bindings. ExportData case 2
		/// exports whatever was last assigned.
		/// </summary>
		public ObservableCollection<THUnitAccount> GatheringAccountList
		{
			get
			{
				if (_gatheringAccountList == null)
				{
					_gatheringAccountList = new ObservableCollection<THUnitAccount>();
				}
				return _gatheringAccountList;
			}
			set
			{
				_gatheringAccountList = value;
				RaisePropertyChanged("GatheringAccountList");
			}
		}
		/// <summary>
		/// 预收款列表
		/// </summary>
		private ObservableCollection<THUnitAccount> _advancecount;
		/// <summary>
		/// Filled only by RefreshAdvance, which replaces the whole collection; ExportData case 3
		/// reads it as loaded.
		/// </summary>
		public ObservableCollection<THUnitAccount> AdvanceAccountList
		{
			get
			{
				if (_advancecount == null)
				{
					_advancecount = new ObservableCollection<THUnitAccount>();
				}
				return _advancecount;
			}
			set
			{
				_advancecount = value;
				RaisePropertyChanged("AdvanceAccountList");
			}
		}
		/// <summary>
		/// 单位结算账套列表
		/// </summary>
		private ObservableCollection<THAccountBook> _accSetManageList;
		public ObservableCollection<THAccountBook> AccSetManageList
		{
			get
			{
				// The null-coalescing assignment gives the same create-on-first-read behaviour as
				// the other lists.
				return _accSetManageList ?? (_accSetManageList = new ObservableCollection<THAccountBook>());
			}
			set
			{
				_accSetManageList = value;
				RaisePropertyChanged("AccSetManageList");
			}
		}

		/// <summary>
		/// Rows per page requested by the two charge-tab refreshes. The exports pass their own page
		/// size instead.
		/// </summary>
		public int pageSize = Constants.PageSize;//页面显示多少行

        #region 刷新界面设置

        /// <summary>
        /// 是否执行刷新操作
        /// </summary>
        private bool _IsBusy = false;
        /// <summary>
        /// Setting true triggers a refresh. The setter only acts when the value changes, so setting
        /// true again while a refresh is running starts nothing. Each refresh gets a new
        /// BackgroundWorker, whose handlers are detached again on completion.
        /// </summary>
        public bool IsBusyThis
        {
            get { return _IsBusy; }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    this.RaisePropertyChanged("IsBusyThis");
                    // Only the change from false to true starts work. Setting false, which the
                    // completion handler does, only raises notification.
                    if (_IsBusy)
                    {
                        BackgroundWorker bw = new BackgroundWorker();
						bw.DoWork += OnBackgroundWorkerDoWork;
						bw.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
						bw.RunWorkerAsync();
                    }
                }
            }
        }
		/// <summary>
		/// Runs when DoWork has finished. It detaches both handlers from the worker and clears
		/// IsBusyThis so the next RefreshItem can start work. Only then does it rethrow any
		/// exception the refresh raised.
		/// </summary>
		private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			BackgroundWorker worker = (sender as BackgroundWorker);
			worker.DoWork -= OnBackgroundWorkerDoWork;
			worker.RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
			// This must come before the rethrow. Otherwise a failed refresh would leave the flag
			// true, and because the setter ignores unchanged values, every later refresh would be
			// blocked.
			IsBusyThis = false;
			if (e.Error != null)
			{
				throw e.Error;
			}
		}
		/// <summary>
		/// Runs on a thread-pool thread and reads SelectedItemID at that moment: 0 unsettled, 1
		/// settled, 2 receipts, 3 advance receipts, 4 account books. Any other value does nothing,
		/// and the worker simply completes.
		/// </summary>
		private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			switch (SelectedItemID)
			{
				case 0:
					RefreshUnSettled();
					break;
				case 1:
					RefreshSettled();
					break;
				case 2:
					RefreshGathering();
					break;
				case 3:
					RefreshAdvance();
					break;
				case 4:
					RefreshAccount();
					break;
			}
		}


        /// <summary>
        /// 刷新界面提示信息
        /// </summary>
        private string _BusyContent = Constants.TOOLTIPSLEEP;
        /// <summary>
        /// Busy message text. It starts as Constants.TOOLTIPSLEEP, and this class never changes it.
        /// </summary>
        public string BusyContentThis
        {
            get { return _BusyContent; }
            set
            {
                _BusyContent = value;
                this.RaisePropertyChanged("BusyContentThis");
            }
        }

		/// <summary>
		/// 选择需要刷新的Item
		/// </summary>
		/// <param name="p"></param>
		public void RefreshItem(int p)
		{
			// The index must be stored before IsBusyThis is set, because setting the flag starts
			// the worker that reads SelectedItemID. If a refresh is already running, the call only
			// changes the index and no new refresh starts.
			SelectedItemID = p;
			IsBusyThis = true;
		} 


		/// <summary>
        /// 绑定选中的Tab
        /// </summary>
        private int _SelectedItemID = 0;
        /// <summary>
        /// Tab index shared by the refresh dispatcher and ExportData, so an export always targets
        /// the tab most recently selected here.
        /// </summary>
        public int SelectedItemID
        {
            get {  return _SelectedItemID;  }
            set
            {
                _SelectedItemID = value;
                this.RaisePropertyChanged("SelectedItemID");
            }
        }

		/// <summary>
		/// Used to turn stored user ids (OprName, Creater, SettleMen) into display names. Init
		/// replaces this list, and every refresh and both charge exports read it.
		/// </summary>
		List<THUser> AllUsers = new List<THUser>();

        #endregion

		#region 显示是过账退款界面隐藏（true显示/false隐藏）
		private bool isPrcessModify;
		/// <summary> 显示是过账退款界面隐藏（true显示/false隐藏）
		/// </summary>
		public bool IsPrcessModify
		{
			get
			{
				return isPrcessModify;
			}

			set
			{
				isPrcessModify = value;
				RaisePropertyChanged("IsPrcessModify");
			}
		}
		#endregion


		#region 底部显示统计项

		#region 未结算消费
		private int unSettleTotalNum;
		/// <summary>
		/// 未结算消费条数
		/// </summary>
		public int UnSettleTotalNum
		{
			get { return unSettleTotalNum; }
			set { unSettleTotalNum = value; RaisePropertyChanged("UnSettleTotalNum"); }
		}

		/// <summary>
		/// Held as a string because the refresh methods store the decimal sum already converted
		/// with ToString(). The other tabs keep decimal totals.
		/// </summary>
		private string unSettleTotalMoney;
		/// <summary>
		/// 未结算消费总金额
		/// </summary>
		public string UnSettleTotalMoney
		{
			get { return unSettleTotalMoney; }
			set { unSettleTotalMoney = value; RaisePropertyChanged("UnSettleTotalMoney"); }
		}
		#endregion

		#region 已结算消费
		private int settleTotalNum;
		/// <summary>
		/// 已结算消费条数
		/// </summary>
		public int SettleTotalNum
		{
			get { return settleTotalNum; }
			set { settleTotalNum = value; RaisePropertyChanged("SettleTotalNum"); }
		}

		private string settleTotalMoney;
		/// <summary>
		/// 已结算消费总金额
		/// </summary>
		public string SettleTotalMoney
		{
			get { return settleTotalMoney; }
			set { settleTotalMoney = value; RaisePropertyChanged("SettleTotalMoney"); }
		}
		#endregion

		#region 收款
		private int receiveTotalNum;
		/// <summary>
		/// 单位结算收款页签--------总条数
		/// </summary>
		public int ReceiveTotalNum
		{
			get { return receiveTotalNum; }
			set { receiveTotalNum = value; RaisePropertyChanged("ReceiveTotalNum"); }
		}

		private decimal receiveTotalMoney;
		/// <summary>
		/// 单位结算收款页签--------总费用
		/// </summary>
		public decimal ReceiveTotalMoney
		{
			get { return receiveTotalMoney; }
			set { receiveTotalMoney = value; RaisePropertyChanged("ReceiveTotalMoney"); }
		}
		#endregion

		#region 预收款
		private int preTotalNum;
		/// <summary>
		/// 单位结算预收款页签--------总条数
		/// </summary>
		public int PreTotalNum
		{
			get { return preTotalNum; }
			set { preTotalNum = value; RaisePropertyChanged("PreTotalNum"); }
		}

		private decimal preTotalMoney;
		/// <summary>
		/// 单位结算预收款页签--------总费用
		/// </summary>
		public decimal PreTotalMoney
		{
			get { return preTotalMoney; }
			set { preTotalMoney = value; RaisePropertyChanged("PreTotalMoney"); }
		}
		#endregion

		#region 账套
		private int bookTotalNum;
		/// <summary>
		/// 单位账套页签--------总条数
		/// </summary>
		public int BookTotalNum
		{
			get { return bookTotalNum; }
			set { bookTotalNum = value; RaisePropertyChanged("BookTotalNum"); }
		}

		private decimal bookGuaMoney;
		/// <summary>
		/// 单位账套页签--------挂账总额
		/// </summary>
		public decimal BookGuaMoney
		{
			get { return bookGuaMoney; }
			set { bookGuaMoney = value; RaisePropertyChanged("BookGuaMoney"); }
		}

		private decimal bookSettleMoney;
		/// <summary>
		/// 单位账套页签--------结算总额
		/// </summary>
		public decimal BookSettleMoney
		{
			get { return bookSettleMoney; }
			set { bookSettleMoney = value; RaisePropertyChanged("BookSettleMoney"); }
		}

		#endregion
		#endregion

		/// <summary>
		/// 导出
		/// </summary>
		private RelayCommand _ExecExportComm;
		public ICommand ExecExportComm
		{
			get
			{
				// Created on first read and cached, so bindings keep the same command instance.
				// The command parameter is ignored; the tab comes from SelectedItemID.
				return _ExecExportComm ?? (_ExecExportComm = new RelayCommand(param =>
				{
					ExportData();
				}));
			}
		}
		/// <summary>
		/// 导出
		/// </summary>
		private void ExportData()
		{
			// Cases 0 and 1 pass a page callback to ExportPage so the export can pull the server
			// result page by page. Cases 2 to 4 export the rows held in memory, which their
			// refresh methods load without paging.
			switch (SelectedItemID)
			{
				case 0:
					ExportExcel<UnSettleUnitAccount> export0 = new ExportExcel<UnSettleUnitAccount>();
					export0.ExportPage("未结算消费", new ExportExcel<UnSettleUnitAccount>.GetListPage(GetAccountWJSList));
					break;
				case 1:
					ExportExcel<SettleUnitAccount> export1 = new ExportExcel<SettleUnitAccount>();
					export1.ExportPage("已结算消费", new ExportExcel<SettleUnitAccount>.GetListPage(GetAccountYJSList));
					break;
				case 2:
					List<SKUnitAccount> exportSKUnitAccounts = new List<SKUnitAccount>();
					foreach (var item in GatheringAccountList)
					{
						// Receipt rows must have SettleTime and Money set, because Nullable.Value
						// throws InvalidOperationException on a null.
						exportSKUnitAccounts.Add(new SKUnitAccount()
						{
							SettleTime = item.SettleTime.Value,
							BusinessDetail = item.BusinessDetail,
							Money = item.Money.Value,
							Creater = item.Creater
						});
					}
					ExportExcel<SKUnitAccount> export2 = new ExportExcel<SKUnitAccount>();
					export2.Export("收款", exportSKUnitAccounts);
					break;
				case 3:
					List<YSKUnitAccount> exportYSKUnitAccounts = new List<YSKUnitAccount>();
					foreach (var item in AdvanceAccountList)
					{
						exportYSKUnitAccounts.Add(new YSKUnitAccount()
						{
							Time = item.Time.Value,
							BusinessDetail = item.BusinessDetail,
							Money = item.Money.Value,
							Creater = item.Creater
						});
					}
					ExportExcel<YSKUnitAccount> export3 = new ExportExcel<YSKUnitAccount>();
					export3.Export("预收款", exportYSKUnitAccounts);
					break;
				case 4:
					List<ZTUnitAccount> exportZTUnitAccount = new List<ZTUnitAccount>();
					foreach (var item in AccSetManageList)
					{
						// Uses GetValueOrDefault, so missing amounts export as 0 and a missing
						// SettleTime as DateTime.MinValue. State "1" maps to settled; every other
						// value, including null, maps to unsettled.
						exportZTUnitAccount.Add(new ZTUnitAccount()
						{
							AccountBookName = item.AccountBookName,
							GuaMoeny =  item.GuaMoeny.GetValueOrDefault(),
							CheckMoney =  item.CheckMoney.GetValueOrDefault(),
							State = item.State == "0" ? "未结" : (item.State == "1" ? "已结" : "未结"),
							Creater = item.Creater,
							SettleMen = item.SettleMen,
							SettleTime = item.SettleTime.GetValueOrDefault()
						});
					}
					ExportExcel<ZTUnitAccount> export4 = new ExportExcel<ZTUnitAccount>();
					export4.Export("账套", exportZTUnitAccount);
					break;
			}
		}

		/// <summary>
		/// 构造导出数据源（未结算消费）
		/// </summary>
		/// <param name="pageindex">页码</param>
		/// <param name="pagesize">每页大小</param>
		/// <param name="totalcount">总条数</param>
		/// <returns>构造好的数据源</returns>
		public List<UnSettleUnitAccount> GetAccountWJSList(int pageindex, int pagesize, out int totalcount)
		{
			// Page callback for ExportPage. It builds the same IsSettle = 0 filter as
			// RefreshUnSettled but uses the page index and size the exporter asks for. It returns
			// the server's TotalCount through the out parameter so the exporter knows the full
			// size.
			List<UnSettleUnitAccount> exportdata = new List<UnSettleUnitAccount>();

			THUnitAccount unitAccount = new THUnitAccount() { CustomAcc = ArchivesNo, IsSettle = 0, BusinessType = "YW-JS-GZ-DW" };
			if (!string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
			{
				unitAccount.HotelCode = StockUsers.GetStockUser().HotelCode;  //该字段不用
			}

			DataPage<SettleModel> unSettledMediAccountListPage = ServiceConnect.SelectUnitAccountPage(unitAccount, new PageUtil(pageindex) { Pagesize = pagesize });

			foreach (var result in unSettledMediAccountListPage.List)
			{
				// An OprName of "System" is kept as is. Any other value must match a UserId in
				// AllUsers, or First throws. Unlike the on-screen refresh, RoomNo is not rebuilt
				// from BusinessDetail and OrderNo here.
				UnSettleUnitAccount item = new UnSettleUnitAccount()
				{
					ConsumeTime = result.ConsumeTime.Value,
					RoomNo = result.RoomNo,
					Name = result.Name,
					Money = result.Money.Value,
					OprName = result.OprName == "System" ? result.OprName : AllUsers.Where(y => y.UserId == result.OprName).First().Name
				};
				exportdata.Add(item);
			}
			totalcount = unSettledMediAccountListPage.PageUtil.TotalCount;
			return exportdata;
		}

		/// <summary>
		///构造导出数据源（已结算消费）
		/// </summary>
		/// <param name="pageindex">页码</param>
		/// <param name="pagesize">每页大小</param>
		/// <param name="totalcount">总条数</param>
		/// <returns>构造好的数据源</returns>
		public List<SettleUnitAccount> GetAccountYJSList(int pageindex, int pagesize, out int totalcount)
		{
			// Same as the unsettled export, but with IsSettle = 1. It also copies SettleTime,
			// whose Value must be present.
			List<SettleUnitAccount> exportdata = new List<SettleUnitAccount>();

			THUnitAccount unitAccount = new THUnitAccount() { CustomAcc = ArchivesNo, IsSettle = 1, BusinessType = "YW-JS-GZ-DW" };
			if (!string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
			{
				unitAccount.HotelCode = StockUsers.GetStockUser().HotelCode;  //该字段不用
			}

			DataPage<SettleModel> unSettledMediAccountListPage = ServiceConnect.SelectUnitAccountPage(unitAccount, new PageUtil(pageindex) { Pagesize = pagesize });

			foreach (var result in unSettledMediAccountListPage.List)
			{
				SettleUnitAccount item = new SettleUnitAccount()
				{
					ConsumeTime = result.ConsumeTime.Value,
					SettleTime = result.SettleTime.Value,
					RoomNo = result.RoomNo,
					Name = result.Name,
					Money = result.Money.Value,
					OprName = result.OprName == "System" ? result.OprName : AllUsers.Where(y => y.UserId == result.OprName).First().Name
				};
				exportdata.Add(item);
			}
			totalcount = unSettledMediAccountListPage.PageUtil.TotalCount;
			return exportdata;
		}



		/// <summary>
		/// Init runs synchronously here, so AllUsers is filled before any refresh or export maps
		/// names. No tab data loads until RefreshItem is called.
		/// </summary>
		public AccHandleDetailVM(string archivesNo, bool isPrcessModify)
		{
			this.ArchivesNo = archivesNo;
			this.IsPrcessModify = isPrcessModify;
			Init();
		}


		#region 获取初始化信息
		private void Init()
		{
			// Replaces the initial empty list with the list the server returns for an empty THUser
			// filter.
			AllUsers = ServiceConnect.SearchHUserAll(new THUser());
		}
        #endregion


        #region 查询界面
        /// <summary>
        /// Called from the worker thread. It queries one page of unsettled unit-ledger charges for
        /// this archive, keeps the current page index, rewrites display fields, then computes the
        /// footer totals.
        /// </summary>
        public void RefreshUnSettled()
        {
			ObservableCollection<SettleModel> unSettleds = new ObservableCollection<SettleModel>();
			THUnitAccount unitAccount = new THUnitAccount() { CustomAcc = ArchivesNo, IsSettle = 0,BusinessType= "YW-JS-GZ-DW" };
			if (!string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
			{
				unitAccount.HotelCode = StockUsers.GetStockUser().HotelCode;  //该字段不用
			}
			// Requests again the page currently shown. The lazy getter ensures the page object
			// exists, and a null PageUtil before the first query falls back to page 1.
			int pageInedex = UnSettledMediAccountListPage.PageUtil == null ? 1 : this.UnSettledMediAccountListPage.PageUtil.PageIndex;

			// The object initializer runs after the constructor, so PageIndex ends up as
			// pageInedex whatever the constructor argument set.
			this.UnSettledMediAccountListPage = ServiceConnect.SelectUnitAccountPage(unitAccount, new PageUtil(1) {PageIndex = pageInedex,Pagesize=pageSize });
			foreach (var item in UnSettledMediAccountListPage.List)
			{
				// Rows with a Source show BusinessDetail followed by OrderNo in the room column.
				// For example, BusinessDetail "A" and OrderNo "12" give "A12".
				if (!string.IsNullOrEmpty(item.Source))
				{
					item.RoomNo = item.BusinessDetail + item.OrderNo;
				}
				// Edits the rows in place before the totals are taken. Every OprName other than
				// "System" must exist in AllUsers, or First throws.
				item.OprName = item.OprName == "System" ? item.OprName : AllUsers.Where(y => y.UserId == item.OprName).First().Name;
			}
			//统计
			if (UnSettledMediAccountListPage.List.Count == UnSettledMediAccountListPage.PageUtil.TotalCount)
			{
				UnSettleTotalNum = this.UnSettledMediAccountListPage.List.Count;
				// Null amounts count as 0, and the sum is stored as text.
				UnSettleTotalMoney = this.UnSettledMediAccountListPage.List.Sum(x => x.Money ?? 0).ToString();
			}
			else
			{

				ObservableCollection<THUnitAccount> result = ServiceConnect.LS_SearchHUnitAccount(unitAccount);
				UnSettleTotalNum = result.Count;
				UnSettleTotalMoney = result.Sum(x => x.Money ?? 0).ToString();
			}
			    
		}
		/// <summary>
		/// Same as RefreshUnSettled but with IsSettle = 1; it fills the settled page and the
		/// SettleTotal footer.
		/// </summary>
		public void RefreshSettled()
		{
			ObservableCollection<SettleModel> unSettleds = new ObservableCollection<SettleModel>();
			THUnitAccount unitAccount = new THUnitAccount() { CustomAcc = ArchivesNo, IsSettle = 1,BusinessType= "YW-JS-GZ-DW" };
			if (!string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
			{
				unitAccount.HotelCode = StockUsers.GetStockUser().HotelCode;  //该字段不用
			}
			int pageInedex = SettledMediAccountListPage.PageUtil == null ? 1 : this.SettledMediAccountListPage.PageUtil.PageIndex;

			SettledMediAccountListPage = ServiceConnect.SelectUnitAccountPage(unitAccount, new PageUtil(1) { PageIndex = pageInedex, Pagesize=pageSize });
			foreach (var item in SettledMediAccountListPage.List)
			{
				if (!string.IsNullOrEmpty(item.Source))
				{
					item.RoomNo = item.BusinessDetail + item.OrderNo;
				}
				item.OprName = item.OprName == "System" ? item.OprName : AllUsers.Where(y => y.UserId == item.OprName).First().Name;
			}

			//统计
			if (SettledMediAccountListPage.List.Count == SettledMediAccountListPage.PageUtil.TotalCount)
			{
				SettleTotalNum = this.SettledMediAccountListPage.List.Count;
				SettleTotalMoney = this.SettledMediAccountListPage.List.Sum(x => x.Money ?? 0).ToString();
			}
			else
			{
				ObservableCollection<THUnitAccount> result = ServiceConnect.LS_SearchHUnitAccount(unitAccount);
				SettleTotalNum = result.Count;
				SettleTotalMoney = result.Sum(x => x.Money ?? 0).ToString();
			}
		}

		/// <summary>
		/// Loads all ledger rows for this archive and the operator's hotel without paging, keeps
		/// the receipt-type rows, labels them, maps creators to names and sets the receipt totals.
		/// </summary>
		public void RefreshGathering()
		{
			ObservableCollection<THUnitAccount> accountList = ServiceConnect.LS_SearchHUnitAccount(new THUnitAccount() { CustomAcc = ArchivesNo, HotelCode = StockUsers.GetStockUser().HotelCode });
			var UnitUnitAccountList = ServiceConnect.SearchHHotelList(new THHotel());

			// Substring match, so every type containing "YW-DWJS" is kept. The type checks below
			// only set labels; they filter nothing.
			accountList = accountList.Where(x => x.BusinessType.Contains("YW-DWJS")).ToObservableCollection();

			foreach (var result in accountList)
			{
				// Cash, bank card, advance, cheque, waived and member-card receipts get a fixed
				// Chinese label. WeChat, Alipay and custom YW-JS-ZDY types keep the BusinessDetail
				// they arrived with.
				if (result.BusinessType.Equals("YW-DWJS-SK-XJ") || result.BusinessType.Equals("YW-DWJS-SK-YHK") || result.BusinessType.Equals("YW-DWJS-YSK") || result.BusinessType.Equals("YW-DWJS-ZP") || result.BusinessType.Equals("YW-DWJS-MD")
				   || result.BusinessType.Equals("YW-DWJS-HYK") || result.BusinessType.Equals("YW-DWJS-SK-AliPay") || result.BusinessType.Equals("YW-DWJS-SK-WeChatPay") || result.BusinessType.Contains("YW-JS-ZDY"))
				{
					if (result.BusinessType.Equals("YW-DWJS-SK-XJ"))
					{
						result.BusinessDetail = "单位结算-现金";
					}
					else if (result.BusinessType.Equals("YW-DWJS-SK-YHK"))
					{
						result.BusinessDetail = "单位结算-银行卡";
					}
					else if (result.BusinessType.Equals("YW-DWJS-YSK"))
					{
						result.BusinessDetail = "单位结算-预收款";
					}
					else if (result.BusinessType.Equals("YW-DWJS-ZP"))
					{
						result.BusinessDetail = "单位结算-支票";
					}
					else if (result.BusinessType.Equals("YW-DWJS-MD"))
					{
						result.BusinessDetail = "单位结算-免单";
					}
					else if (result.BusinessType.Equals("YW-DWJS-HYK"))
					{
						result.BusinessDetail = "单位结算-会员卡";
					}
					else if (result.BusinessType.Equals("YW-DWJS-SK-WeChatPay"))
					{
						result.BusinessDetail = result.BusinessDetail;
					}
					else if (result.BusinessType.Equals("YW-DWJS-SK-AliPay"))
					{
						result.BusinessDetail = result.BusinessDetail;
					}
					else if (result.BusinessType.Contains("YW-JS-ZDY"))
					{
						result.BusinessDetail = result.BusinessDetail;
					}
				}
			}

			// Creater values other than null and "System" are replaced by the matching user's
			// Name, in place, before the list is published. Each such id must exist in AllUsers,
			// or First throws.
			accountList.Where(x => x.Creater != "System" && x.Creater != null).ToList().ForEach(x => x.Creater = this.AllUsers.Where(y => y.UserId == x.Creater).First().Name);

			// Assigning the collection raises change notification. The count and sum use the same
			// filtered list, with null Money counted as 0.
			GatheringAccountList = accountList;
			ReceiveTotalNum = accountList.Count;
			ReceiveTotalMoney = accountList.Sum(x => x.Money ?? 0);
		}


		/// <summary>
		/// Same flow as RefreshGathering, but keeps rows whose BusinessType contains "YW-DWYSK". It
		/// labels cash, bank card, cheque, Alipay and WeChat advance payments; other matching types
		/// keep their original detail.
		/// </summary>
		public void RefreshAdvance()
		{
			ObservableCollection<THUnitAccount> accountList = ServiceConnect.LS_SearchHUnitAccount(new THUnitAccount() { CustomAcc = ArchivesNo, HotelCode = StockUsers.GetStockUser().HotelCode });
			var UnitUnitAccountList = ServiceConnect.SearchHHotelList(new THHotel());
			accountList = accountList.Where(x => x.BusinessType.Contains("YW-DWYSK")).ToObservableCollection();
			foreach (var result in accountList)
			{
				if (result.BusinessType.Equals("YW-DWYSK-XJ") || result.BusinessType.Equals("YW-DWYSK-YHK") || result.BusinessType.Equals("YW-DWYSK-ZP") || result.BusinessType.Equals("YW-DWYSK-AliPay")
					|| result.BusinessType.Equals("YW-DWYSK-WXinPay"))
				{
					if (result.BusinessType.Equals("YW-DWYSK-XJ"))
					{
						result.BusinessDetail = "预收款-现金";
					}
					else if (result.BusinessType.Equals("YW-DWYSK-YHK"))
					{
						result.BusinessDetail = "预收款-银行卡";
					}
					else if (result.BusinessType.Equals("YW-DWYSK-ZP"))
					{
						result.BusinessDetail = "预收款-支票";
					}
					else if (result.BusinessType.Equals("YW-DWYSK-AliPay"))
					{
						result.BusinessDetail = "预收款-支付宝";
					}
					else if (result.BusinessType.Equals("YW-DWYSK-WXinPay"))
					{
						result.BusinessDetail = "预收款-微信";
					}
				}
			}
			accountList.Where(x => x.Creater != "System" && x.Creater != null).ToList().ForEach(x => x.Creater = this.AllUsers.Where(y => y.UserId == x.Creater).First().Name);

			AdvanceAccountList = accountList;
			PreTotalNum = accountList.Count;
			PreTotalMoney = accountList.Sum(x => x.Money ?? 0);
		}


		/// <summary>
		/// Loads this archive's account books for the operator's hotel with CustomeType 1. It maps
		/// both Creater and SettleMen ids to names, then sums hung (GuaMoeny) and settled
		/// (CheckMoney) amounts, with nulls counted as 0.
		/// </summary>
		public void RefreshAccount()
		{
			try
			{
				ObservableCollection<THAccountBook> accountList = new ObservableCollection<THAccountBook>();

				accountList = ServiceConnect.SearchHAccountBook(new THAccountBook() { HotelCode = StockUsers.GetStockUser().HotelCode, ArchivesNo = this.ArchivesNo, CustomeType = 1 }).ToObservableCollection();
				accountList.Where(x => x.Creater != "System" && x.Creater != null).ToList().ForEach(x => x.Creater = this.AllUsers.Where(y => y.UserId == x.Creater).First().Name);
				// SettleMen is mapped separately from Creater, because a book may have a creator
				// but no settler yet; null values are skipped.
				accountList.Where(x => x.SettleMen != "System" && x.SettleMen != null).ToList().ForEach(x => x.SettleMen = this.AllUsers.Where(y => y.UserId == x.SettleMen).First().Name);
				AccSetManageList = accountList;
				BookTotalNum = accountList.Count;
				BookGuaMoney = accountList.Sum(x => x.GuaMoeny ?? 0);
				BookSettleMoney = accountList.Sum(x => x.CheckMoney ?? 0);
			}
			catch (Exception)
			{
				throw;
			}

		}
		#endregion
	}
}
