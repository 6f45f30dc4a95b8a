/*
 * Filters, lists, totals and exports charge records for units. The constructor runs Init, which
 * fills the pick lists and default selections, and then Refresh(1). Refresh turns the current
 * selections into a Hashtable of filters with StruAccountPara, fetches one page through
 * ServiceConnect.SearchUnitGuaQueryForList, and fills the three money totals. The last filter
 * table is kept in unitAcc, and the Excel export reads it again page by page. So an export uses
 * the filters of the last search, not what is on screen now.
 */
using ALMERO.Common;
using ALMERO.SvcModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.ServerConnect;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MELREVIO.UnitManagement.ViewModel {
	/// <summary>
	/// Bound properties raise change notice by name through RaisePropertyChanged. Commands are
	/// built lazily on first read of their property.
	/// </summary>
	public class QueryGuaVM : BaseViewModel {
		/// <summary>
		/// True when the stock user has no HotelCode. The view then shows a hotel list and filters
		/// by the chosen hotel. Otherwise it shows the sources of the user's own hotel.
		/// </summary>
		public bool IsFromLink;
		/// <summary>
		/// Taken from the stock user's BusinessSource, or 1 when that is null. Only value 1 adds
		/// the check-in period, guest name and room number filters.
		/// </summary>
		public short Platform;
		/// <summary>
		/// Holds the filter table from the most recent Refresh, which CreateExportDataSoure reuses.
		/// </summary>
		private Hashtable unitAcc;

		public QueryGuaVM() {
			IsFromLink = string.IsNullOrWhiteSpace(MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode);
			Platform = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource != null ? (short)MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource : (short)1;
			unitAcc = new Hashtable();
			// Init must run before Refresh, because StruAccountPara reads CycleItem,
			// SelectClassify and the selected hotel or source that Init sets.
			Init();
			Refresh(1);
		}

		private void Init() {
		    IsShowDateTime = Visibility.Collapsed;
			IsShowInTime = Visibility.Collapsed;
		    var date = DateTime.Now;
			// The first day of the current month at midnight. EndTime becomes that day plus one
			// month minus one day, which is the 30th in a 30-day month.
			var defaultDate = new DateTime(date.Year, date.Month, 1);
			BeginTime = defaultDate;
			EndTime = defaultDate.AddMonths(1).AddDays(-1);
			InTime1 = defaultDate;
			InTime2 = EndTime;
			// Single throws if "本月" is missing from CycleList or appears twice. The default list
			// has it once.
			CycleItem = CycleList.Where(x => x == "本月").Single();
			if (!IsFromLink) {
				// Loads the sources of the user's hotel. It then puts a "全部" entry with a null
				// Code first, so the default selection adds no SiteCode filter.
				BusinessSourceList = ServiceConnect.SearchHotelAndSiteForList(new BusinessSourceModel { Hotel = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });
				BusinessSourceList.Insert(0, new BusinessSourceModel { Name = "全部", Code = null });
				BusinessSourceItem = BusinessSourceList.First();
			} else {
				// Keeps only rows whose Hotel equals their Code, so the list holds one row per
				// hotel.
				var tempList = ServiceConnect.SearchHotelAndSiteForList(new BusinessSourceModel()).Where(x => x.Hotel == x.Code);
				HotelList = tempList.ToObservableCollection<BusinessSourceModel>();
				HotelList.Insert(0, new BusinessSourceModel { Name = "全部", Code = null });
				// Index 0 is the "全部" entry, so by default the HotelCode filter sent is null.
				BusinessHotelItem = HotelList[0];
			}
			// Unit categories of type Constants.DWLX, with a "全部" entry whose TypeCode is null put
			// first.
			ClassifyList = ServiceConnect.SearchYUSubjectionClassify(new YUSubjectionClassify { SubjectType = Constants.DWLX }, false);
			ClassifyList.Insert(0, new YUSubjectionClassify { TypeCode = null, TypeName = "全部" });
			SelectClassify = ClassifyList.First();
			// Outside Platform 1, IntimeItem stays null, and StruAccountPara skips the check-in
			// filter in that case.
			if (Platform == 1) {
				IntimeItem = IntimeList.Where(x => x == "本月").Single();
			}
		}

		/// <summary>
		/// Builds the filter table sent to the query service. Hashtable.Add throws on a repeated
		/// key, and each branch adds every key at most once. A period choice that matches no case
		/// adds no date keys at all.
		/// </summary>
		private Hashtable StruAccountPara() {
			Hashtable hs = new Hashtable();
			//日期选择
			var now = DateTime.Now;
			switch (CycleItem) {
				case "本月":
					// AddDays(1 - Day) moves back to the 1st of the month. Formatting with
					// ToShortDateString and parsing again drops the time. For example, the 17th at
					// 15:30 becomes the 1st at 00:00. The end is midnight of the next month's 1st
					// minus one second, which is 23:59:59 on the last day.
					DateTime beginTimeValue = DateTime.Parse(now.AddDays(1 - now.Day).ToShortDateString());
					hs.Add("BeginTime", beginTimeValue);
					hs.Add("EndTime", DateTime.Parse(beginTimeValue.AddMonths(1).ToShortDateString()).AddSeconds(-1));
					break;
				case "上月":
					// The format string writes the 1st of the current month. One month back is the
					// start of last month, and the end is that month's last second.
					DateTime tempDate = DateTime.Parse(now.ToString("yyyy-MM-01"));
					DateTime _halfNeedMonthBeginTime = tempDate.AddMonths(-1);
					hs.Add("BeginTime", _halfNeedMonthBeginTime);
					hs.Add("EndTime", DateTime.Parse(_halfNeedMonthBeginTime.AddMonths(1).ToShortDateString()).AddSeconds(-1));
					break;
				// EndTime is moved to midnight of the following day, minus one second, so its
				// whole day is included. BeginTime is sent as it is.
				case "自定义":
					hs.Add("BeginTime", BeginTime);
					hs.Add("EndTime", DateTime.Parse((EndTime.AddDays(1)).ToShortDateString()).AddSeconds(-1));
					break;
				case "今天":
					hs.Add("BeginTime", DateTime.Parse(now.ToShortDateString()));
					hs.Add("EndTime", DateTime.Parse(now.AddDays(1).ToShortDateString()).AddSeconds(-1));
					break;
				// Runs from yesterday 00:00 to today 00:00 minus one second, which is 23:59:59
				// yesterday.
				case "昨天":
					hs.Add("BeginTime", DateTime.Parse(now.AddDays(-1).ToShortDateString()));
					hs.Add("EndTime", DateTime.Parse(now.ToShortDateString()).AddSeconds(-1));
					break;
			}

			//入住时间
			if (Platform == 1) {
				// "全部" matches no case, so no InTime keys are added and check-in time is not
				// filtered.
				switch (IntimeItem) {
					case "本月":
						DateTime beginTimeValue = DateTime.Parse(now.AddDays(1 - now.Day).ToShortDateString());
						hs.Add("InTime1", beginTimeValue);
						hs.Add("InTime2", DateTime.Parse(beginTimeValue.AddMonths(1).ToShortDateString()).AddSeconds(-1));
						break;
					case "上月":
						DateTime tempDate = DateTime.Parse(now.ToString("yyyy-MM-01"));
						DateTime _halfNeedMonthBeginTime = tempDate.AddMonths(-1);
						hs.Add("InTime1", _halfNeedMonthBeginTime);
						hs.Add("InTime2", DateTime.Parse(_halfNeedMonthBeginTime.AddMonths(1).ToShortDateString()).AddSeconds(-1));
						break;
					case "自定义":
						hs.Add("InTime1", InTime1);
						hs.Add("InTime2", DateTime.Parse((InTime2.AddDays(1)).ToShortDateString()).AddSeconds(-1));
						break;
					case "今天":
						hs.Add("InTime1", DateTime.Parse(now.ToShortDateString()));
						hs.Add("InTime2", DateTime.Parse(now.AddDays(1).ToShortDateString()).AddSeconds(-1));
						break;
					case "昨天":
						hs.Add("InTime1", DateTime.Parse(now.AddDays(-1).ToShortDateString()));
						hs.Add("InTime2", DateTime.Parse(now.ToShortDateString()).AddSeconds(-1));
						break;
				}
				// Name and room filters are added only when the text is not empty, and only on
				// Platform 1.
				if (!string.IsNullOrEmpty(NameText)) hs.Add("Name", NameText);
				if (!string.IsNullOrEmpty(RoomText)) hs.Add("RoomNo", RoomText);
			}

			//状态筛选
			switch (SelectState) {
				// "全部" falls through both cases, so no IsSettle key is added and both states are
				// returned.
				case "已结":
					hs.Add("IsSettle", 1);
					break;
				case "未结":
					hs.Add("IsSettle", 0);
					break;
			}

			//酒店
			if (IsFromLink)
				hs.Add("HotelCode", BusinessHotelItem.Code);
			else {
				// The "全部" source has a null Code, so no SiteCode is sent. HotelCode is always the
				// user's own hotel in this branch.
				if (BusinessSourceItem.Code != null)
        			hs.Add("SiteCode", BusinessSourceItem.Code);
				hs.Add("HotelCode", MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode);
			}
			//协议单位账号
			hs.Add("CustomAcc", ProUnit.ArchivesNo);
			// CustomType and BusinessType are fixed for every query. CustomAcc is the ArchivesNo
			// of the chosen unit, which is null until a unit is picked.
			hs.Add("CustomType", 0);
			hs.Add("BusinessType", Constants.JS_GZ_DW);

			//协议单位名称
			hs.Add("UnitName", SelectText);

			//单位分类
			hs.Add("ClassifyCode", SelectClassify.TypeCode);

			// UnitName and ClassifyCode are always present, and null when no unit or category is
			// chosen.
			return hs;
		}

		/// <summary>
		/// 根据条件刷新列表
		/// </summary>
		/// <param name="pageIndex"></param>
		/// <param name="refreshSum"></param>
		public void Refresh(int pageIndex, bool refreshSum = true) {
			// IsBusy is set before the load starts. The second delegate given to LoadData clears
			// it once the work delegate is done.
			IsBusy = true;
			new AsyncLoadData().LoadData(
				() => {
					// unitAcc is rebuilt on each refresh, so later exports follow the newest
					// search.
					unitAcc = StruAccountPara(); //组合查询条件
					Page = ServiceConnect.SearchUnitGuaQueryForList(unitAcc, new PageUtil(1) { PageIndex = pageIndex, Pagesize = Constants.PageSize });
					GuaAccountList = Page.List;
					// Passing refreshSum as false keeps the earlier totals, for example when only
					// the page changes.
					if (refreshSum)
						GetSum(unitAcc);
				},
				() => {
					IsBusy = false;
				});

		}

		/// <summary>
		/// 根据条件统计挂账金额
		/// </summary>
		/// <param name="unitAcc"></param>
		private void GetSum(Hashtable unitAcc) {
			// If the page holds every matching row, the totals come from the page itself. With 12
			// matches and a page size of 20, Count and TotalCount are both 12, so nothing is
			// fetched again. With 45 matches, 20 ≠ 45, so the query runs again with a null
			// PageUtil and the returned list is summed.
			if (Page.List.Count == Page.PageUtil.TotalCount) {//判断是否全部属于同一页
				SumGuaMoney = Page.List.Sum(x => x.Money);
				// IsSettle 1 counts as settled and 0 as unsettled. A row with any other value
				// counts only toward SumGuaMoney.
				SumYjMoney = Page.List.Where(x => x.IsSettle == 1).Sum(x => x.Money);
				SumWjMoney = Page.List.Where(x => x.IsSettle == 0).Sum(x => x.Money);
			} else {
				DataPage<UnitGuaQueryModel> tempPage = ServiceConnect.SearchUnitGuaQueryForList(unitAcc, null);
				SumGuaMoney = tempPage.List.Sum(x => x.Money);
				SumYjMoney = tempPage.List.Where(x => x.IsSettle == 1).Sum(x => x.Money);
				SumWjMoney = tempPage.List.Where(x => x.IsSettle == 0).Sum(x => x.Money);
			}
		}


		/// <summary>
		/// Filled lazily by SelectCommand.
		/// </summary>
		private MELREVIO.Shared.BaseModel.RelayCommand _SelectCom;

		/// <summary>
		/// Filled lazily by ExportComm.
		/// </summary>
		public MELREVIO.Shared.BaseModel.RelayCommand _ExportComm;

		/// <summary>
		/// 弹出选择客户窗体
		/// </summary>
		public ICommand SelectCommand {
			get {
				return _SelectCom ?? (_SelectCom = new MELREVIO.Shared.BaseModel.RelayCommand((param) => {
					SelectMethod();
				}));
			}
		}

		/// <summary>
		/// 选择客户
		/// </summary>
		private void SelectMethod() {
			// Opens the customer picker as a modal dialog, with State 2 and UseType 0. The result
			// is read only after it closes.
			SelectCustomer custom = new SelectCustomer(new GuestState { State = 2, StateList = { 2 }, UseType = 0 });

			custom.ShowDialog();
			if (custom != null && custom._Customer != null) {
				CheckInCustomer _cusInfo = custom._Customer;
				// Choosing a unit only sets ProUnit and its text. The new account number takes
				// effect on the next search.
				ProUnit = new SelectProtocolUnitModel { Name = _cusInfo.CustormerName, ArchivesNo = _cusInfo.ArchivesNo, AttachAmount = _cusInfo.AttachAmount };
				SelectText = ProUnit.Name;
			}

		}

		public ICommand ExportComm {
			get {
				return _ExportComm ?? (_ExportComm = new MELREVIO.Shared.BaseModel.RelayCommand((param) => {
					exportMethod();
				}));
			}
		}


		private void exportMethod() {
			ExportData();
		}

		private void ExportData() {
			// Exports under the title "单位账务查询". CreateDic gives the columns, CreateExportDataSoure
			// gives the rows page by page, and DataTransformFunc formats each cell. The callback
			// tells the user that the export runs in the background.
			ExportToExcel.ExcelPartial<UnitGuaQueryModel, List<UnitGuaQueryModel>>(
				"单位账务查询",
				CreateDic(),
				CreateExportDataSoure,
				DataTransformFunc,
				() => {
					MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowInformationBox("正在后台导出中，请稍后");
				},
				null,
				1000,
				10000
				);
		}

		/// <summary>
		/// Turns IsSettle 0 into "未结" and 1 into "已结". Any other IsSettle value becomes null.
		/// Values of all other columns pass through unchanged.
		/// </summary>
		private object DataTransformFunc(string name, object value) {
			object obj = null;
			if (name == "IsSettle") {
				// Convert.ToInt16 turns a null value into 0, so a null IsSettle exports as "未结".
				// Non-numeric text throws.
				if (Convert.ToInt16(value) == 0) {
					obj = "未结";
				} else if (Convert.ToInt16(value) == 1) {
					obj = "已结";
				}
			} else {
				obj = value;
			}


			return obj;
		}
		
		/// <summary>
		/// Maps model property names to column headers. The HotelName column is added only when
		/// IsFromLink is true, because only then can rows come from several hotels.
		/// </summary>
		private Dictionary<string, string> CreateDic() {
			Dictionary<string, string> nameValueDict = new Dictionary<string, string>();

	    if (IsFromLink)
        nameValueDict.Add("HotelName", "消费酒店");
      nameValueDict.Add("UnitName", "挂账单位");
			nameValueDict.Add("ClassifyName", "单位类别");
			nameValueDict.Add("IntTme", "入住时间");
			nameValueDict.Add("OutTime", "离店时间");
			nameValueDict.Add("ConsumeTime", "消费时间");
			nameValueDict.Add("CustomerName", "姓名");
			nameValueDict.Add("RoomNo", "房号/编号");
			nameValueDict.Add("RoomType", "房型");
			nameValueDict.Add("Money", "挂账金额");
			nameValueDict.Add("OrderNo", "账单号");
			nameValueDict.Add("IsSettle", "结账状态");
			nameValueDict.Add("CreaterName", "操作人");
			nameValueDict.Add("SiteName", "来源");
			nameValueDict.Add("Ota", "OTA号");
			return nameValueDict;
		}

		/// <summary>
		/// exeCount is used as the page index, with 1000 rows per page, and the filters are those
		/// kept in unitAcc.
		/// </summary>
		private List<UnitGuaQueryModel> CreateExportDataSoure(int exeCount) {

			return 	ServiceConnect.SearchUnitGuaQueryForList(unitAcc, new PageUtil(1) { PageIndex = exeCount, Pagesize = 1000 }).List.ToList();
		}

		private RelayCommand _ClearComm;

		public ICommand ClearComm {
			get {
				return _ClearComm ?? (_ClearComm = new MELREVIO.Shared.BaseModel.RelayCommand((param) => {
					ClearMethod();
				}));
			}
		}

		/// <summary>
		/// 清空选择
		/// </summary>
		public void ClearMethod() {
			// Clears the chosen unit, so the next search sends the empty model's ArchivesNo as
			// CustomAcc. It does not refresh the list.
			SelectText = null;
			ProUnit = new SelectProtocolUnitModel();
		}

		private RelayCommand _SearchComm;
		public ICommand SearchComm {
			get {
				return _SearchComm ?? (_SearchComm = new MELREVIO.Shared.BaseModel.RelayCommand((param) => {
					SearchMethod();
				}));
			}
		}

		/// <summary>
		/// A new search always starts at page 1 and recalculates the totals.
		/// </summary>
		public void SearchMethod() {
			Refresh(1);
		}




		#region 绑定属性
		private ObservableCollection<BusinessSourceModel> _HotelList;
		/// <summary>
		/// The getter creates an empty collection, so it never returns null.
		/// </summary>
		public ObservableCollection<BusinessSourceModel> HotelList {
			get {
				if (_HotelList == null) {
					_HotelList = new ObservableCollection<BusinessSourceModel>();
				}
				return _HotelList;
			}

			set {
				_HotelList = value;
				RaisePropertyChanged("HotelList");
			}
		}

		private BusinessSourceModel _BusinessHotelItem;
		/// <summary>
		/// Created empty on first read, so StruAccountPara can read Code in link mode before
		/// anything is chosen.
		/// </summary>
		public BusinessSourceModel BusinessHotelItem {
			get {
				if (_BusinessHotelItem == null) {
					_BusinessHotelItem = new BusinessSourceModel();
				}

				return _BusinessHotelItem;
			}
			set {
				_BusinessHotelItem = value;
				RaisePropertyChanged("BusinessHotelItem");
			}
		}



		private ObservableCollection<string> stateList;
		/// <summary>
		/// 状态选择集合
		/// </summary>
		public ObservableCollection<string> StateList {
			get {
				if (stateList == null) {
					stateList = new ObservableCollection<string>();
					stateList.Add("全部");
					stateList.Add("未结");
					stateList.Add("已结");
				}
				return stateList;
			}

			set {
				stateList = value;
				RaisePropertyChanged("StateList");
			}
		}

		private string selectState;
		/// <summary>
		/// 选择状态
		/// </summary>
		public string SelectState {
			get {
				if (selectState == null) {
					selectState = StateList.First();
				}
				return selectState;
			}
			set {
				selectState = value;
				RaisePropertyChanged("SelectState");
			}
		}

		private Visibility _IsShowDateTime;
		/// <summary>
		/// Init sets it to Collapsed.
		/// </summary>
		public Visibility IsShowDateTime {
			get {
				return _IsShowDateTime;
			}

			set {
				_IsShowDateTime = value;
				RaisePropertyChanged("IsShowDateTime");
			}
		}

		private Visibility _IsShowInTime;
		/// <summary>
		/// Init sets it to Collapsed, the same as IsShowDateTime.
		/// </summary>
		public Visibility IsShowInTime {
			get {
				return _IsShowInTime;
			}

			set {
				_IsShowInTime = value;
				RaisePropertyChanged("IsShowInTime");
			}
		}

		private ObservableCollection<string> _CycleList;
		/// <summary>
		/// 账务周期集合
		/// </summary>
		public ObservableCollection<string> CycleList {
			get {
				if (_CycleList == null) {
					_CycleList = new ObservableCollection<string>();
					_CycleList.Add("今天");
					_CycleList.Add("昨天");
					_CycleList.Add("本月");
					_CycleList.Add("上月");
					_CycleList.Add("自定义");
				}
				return _CycleList;
			}

			set {
				_CycleList = value;
				RaisePropertyChanged("CycleList");
			}
		}

		private string _CycleItem;
		/// <summary>
		/// 选择账务周期
		/// </summary>
		public string CycleItem {
			get {
				return _CycleItem;
			}

			set {
				_CycleItem = value;
				RaisePropertyChanged("CycleItem");
			}
		}

		private DateTime _BeginTime;
		/// <summary>
		/// 账务周期筛选:开始时间
		/// </summary>
		public DateTime BeginTime {
			get {
				return _BeginTime;
			}

			set {
				_BeginTime = value;
				RaisePropertyChanged("BeginTime");
			}
		}

		private DateTime _EndTime;
		/// <summary>
		/// 账务周期筛选:结束时间
		/// </summary>
		public DateTime EndTime {
			get {
				return _EndTime;
			}

			set {
				_EndTime = value;
				RaisePropertyChanged("EndTime");
			}
		}

		private ObservableCollection<string> _IntimeList;
		/// <summary>
		/// 入住时间集合
		/// </summary>
		public ObservableCollection<string> IntimeList {
			get {
				if (_IntimeList == null) {
					_IntimeList = new ObservableCollection<string>();
					_IntimeList.Add("全部");
					_IntimeList.Add("今天");
					_IntimeList.Add("昨天");
					_IntimeList.Add("本月");
					_IntimeList.Add("上月");
					_IntimeList.Add("自定义");
				}
				return _IntimeList;
			}

			set {
				_IntimeList = value;
				RaisePropertyChanged("IntimeList");
			}
		}

		private string _IntimeItem;
		/// <summary>
		/// 选择入住时间
		/// </summary>
		public string IntimeItem {
			get {
				return _IntimeItem;
			}

			set {
				_IntimeItem = value;
				RaisePropertyChanged("IntimeItem");
			}
		}

		private DateTime _InTime1;
		/// <summary>
		/// 入住时间筛选:开始时间
		/// </summary>
		public DateTime InTime1 {
			get {
				return _InTime1;
			}
			set {
				_InTime1 = value;
				RaisePropertyChanged("InTime1");
			}
		}

		private DateTime _InTime2;
		/// <summary>
		/// 入住时间筛选:结束时间
		/// </summary>
		public DateTime InTime2 {
			get {
				return _InTime2;
			}
			set {
				_InTime2 = value;
				RaisePropertyChanged("InTime2");
			}
		}

		private string _SelectText;
		/// <summary>
		/// 选择单位
		/// </summary>
		public string SelectText {
			get {
				return _SelectText;
			}
			set {
				_SelectText = value;
				RaisePropertyChanged("SelectText");
			}
		}

		private string _RoomText;
		/// <summary>
		/// 选择房号
		/// </summary>
		public string RoomText {
			get {
				return _RoomText;
			}
			set {
				_RoomText = value;
				RaisePropertyChanged("RoomText");
			}
		}

		private string _NameText;
		/// <summary>
		/// 选择姓名
		/// </summary>
		public string NameText {
			get {
				return _NameText;
			}
			set {
				_NameText = value;
				RaisePropertyChanged("NameText");
			}
		}

		private SelectProtocolUnitModel _ProUnit;
		/// <summary>
		/// 选择单位
		/// </summary>
		public SelectProtocolUnitModel ProUnit {
			get {
				if (_ProUnit == null) {
					_ProUnit = new SelectProtocolUnitModel();
				}
				return _ProUnit;
			}

			set {
				_ProUnit = value;
				RaisePropertyChanged("ProUnit");
			}
		}

		private ObservableCollection<BusinessSourceModel> _BusinessSourceList;
		/// <summary>
		/// 消费来源列表
		/// </summary>
		public ObservableCollection<BusinessSourceModel> BusinessSourceList {
			get {
				if (_BusinessSourceList == null) {
					_BusinessSourceList = new ObservableCollection<BusinessSourceModel>();
				}
				return _BusinessSourceList;
			}

			set {
				_BusinessSourceList = value;
				RaisePropertyChanged("BusinessSourceList");
			}
		}

		private BusinessSourceModel _BusinessSourceItem;
		/// <summary>
		/// 选择来源
		/// </summary>
		public BusinessSourceModel BusinessSourceItem {
			get {
				if (_BusinessSourceItem == null) {
					_BusinessSourceItem = new BusinessSourceModel();
				}
				return _BusinessSourceItem;
			}

			set {
				_BusinessSourceItem = value;
				RaisePropertyChanged("BusinessSourceItem");
			}
		}



		private bool _IsBusy;
		/// <summary>
		/// 正在加载数据
		/// </summary>
		public bool IsBusy {
			get {
				return _IsBusy;
			}

			set {
				if (_IsBusy != value) {
					_IsBusy = value;
					RaisePropertyChanged("IsBusy");
				}
			}
		}

		private HUnitAccount _selectGuaAccount;
		public HUnitAccount SelectGuaAccount {
			get {
				if (_selectGuaAccount == null)
					_selectGuaAccount = new HUnitAccount();
				return _selectGuaAccount;
			}

			set {
				_selectGuaAccount = value;
				RaisePropertyChanged("SelectGuaAccount");
			}
		}

		private ObservableCollection<UnitGuaQueryModel> _guaAccountList = null;
		/// <summary>
		/// 挂账明细
		/// </summary>
		public ObservableCollection<UnitGuaQueryModel> GuaAccountList {
			get {
				if (_guaAccountList == null)
					_guaAccountList = new ObservableCollection<UnitGuaQueryModel>();
				return _guaAccountList;
			}

			set {
				_guaAccountList = value;
				RaisePropertyChanged("GuaAccountList");
			}
		}



		private decimal? _SumGuaMoney;
		/// <summary>
		/// 挂账总金额
		/// </summary>
		public decimal? SumGuaMoney {
			get {
				return _SumGuaMoney;
			}
			set {
				_SumGuaMoney = value;
				RaisePropertyChanged("SumGuaMoney");
			}
		}

		private decimal? _SumYjMoney;
		/// <summary>
		/// 已结总金额
		/// </summary>
		public decimal? SumYjMoney {
			get {
				return _SumYjMoney;
			}
			set {
				_SumYjMoney = value;
				RaisePropertyChanged("SumYjMoney");
			}
		}

		private decimal? _SumWjMoney;
		/// <summary>
		/// 未结总金额
		/// </summary>
		public decimal? SumWjMoney {
			get {
				return _SumWjMoney;
			}
			set {
				_SumWjMoney = value;
				RaisePropertyChanged("SumWjMoney");
			}
		}

		private DataPage<UnitGuaQueryModel> _page = null;
		/// <summary>
		/// GetSum compares Page.List.Count with Page.PageUtil.TotalCount on the page the service
		/// returns.
		/// </summary>
		public DataPage<UnitGuaQueryModel> Page {
			get {
				if (_page == null)
					_page = new DataPage<UnitGuaQueryModel>();
				return _page;
			}

			set {
				_page = value;
				RaisePropertyChanged("Page");
			}
		}


		private ObservableCollection<YUSubjectionClassify> _ClassifyList;
		/// <summary>
		/// 单位类别
		/// </summary>
		public ObservableCollection<YUSubjectionClassify> ClassifyList {
			get {
				if (_ClassifyList == null) {
					_ClassifyList = new ObservableCollection<YUSubjectionClassify>();
				}
				return _ClassifyList;
			}

			set {
				_ClassifyList = value;
				RaisePropertyChanged("ClassifyList");
			}
		}

		private YUSubjectionClassify _SelectClassify;
		/// <summary>
		/// 选择的单位类型
		/// </summary>
		public YUSubjectionClassify SelectClassify {
			get {
				return _SelectClassify;
			}
			set {
				_SelectClassify = value;
				RaisePropertyChanged("SelectClassify"); ;
			}
		}


		#endregion

	}
}
