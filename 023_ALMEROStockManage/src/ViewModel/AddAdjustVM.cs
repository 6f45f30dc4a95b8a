/*
 * Backs a WPF window for creating, editing or viewing a stock adjustment: a warehouse, an
 * adjustment type, a time and a list of goods lines with amounts. The constructor fills the
 * warehouse and type pick lists, then loads an existing adjustment's lines for any operate type
 * other than 0. The add, remove and merge steps keep GoodsNum and TotalMoney in step with
 * AdjustDetailList. Save and confirm both go through Valiate and SaveMethod, which copy the picks
 * onto AddAdjust and send header and lines to StockConnect. After a confirmed save, a printout is
 * made, and the window is asked to close through a messenger message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common.Utils;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.StockPrint;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.View;
using SelectGoodsView = ALMERO.StockManage.ChildWindow.SelectGoodsView;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using StockModels.PrintModel;

namespace ALMERO.StockManage.ViewModel
{
	public class AddAdjustVM : BaseViewModel
	{
		/// <summary>
		/// Constructor's type argument; 2 makes the window read-only, and SaveMethod compares it
		/// against OperateType.Add and OperateType.Edit to pick the operation code.
		/// </summary>
		private int operateType;
		private RelayCommand _DetailCommand;
		private RelayCommand _OperationCommand;
		private RelayCommand _AddGoods;
		private RelayCommand _removeCommand;
		private RelayCommand _SaveCommand;
		private RelayCommand _ConfirmCommand;

		private bool _IsEnable;
		private Visibility _isShowDetail;
		private Visibility _IsShowDetailBtn = Visibility.Collapsed;
		/// <summary>
		/// Visibility's default value is Visible, so this field, _AddBtnShow and _isShowDetail
		/// start visible unless the constructor changes them.
		/// </summary>
		private Visibility _IsShowOkBtn;
		private Visibility _isShowRecords = Visibility.Collapsed;

		private Visibility _AddBtnShow;
		private ObservableCollection<WarehouseModel> _AdjustWarehouseList;
		private WarehouseModel _SelectedWarehouse;
		private AdjustType _selectedAdjustType;
		private ObservableCollection<AdjustType> _adjustTypeList;
		private DateTime? _SelectAdjustTime;
		private AdjustModel _addAdjust;
		private AdjustDetailModel _selectAdjustDetail;
		private ObservableCollection<AdjustDetailModel> _adjustDetailList;
		private int _GoodsNum;
		private long? _TotalMoney = 0;
		private ObservableCollection<YWOperateRecordModel> _operaterRecordList;
		/// <summary>
		/// Valiate rejects a save when this text is blank; no shown code changes it from "1".
		/// </summary>
		public string amountText = "1";
		public AddAdjustVM(AdjustModel adjustModel, int type)
		{
			operateType = type;
			IsEnable = true;
			// Type 2 turns off editing, shows the detail button and hides the confirm and add
			// buttons.
			if (type == 2)
			{
				IsEnable = false;
				IsShowDetailBtn = Visibility.Visible;
				IsShowOkBtn = Visibility.Collapsed;
				AddBtnShow = Visibility.Collapsed;
			}
			// AddAdjust must be set before Refresh, which reads it, and Init must run first
			// because Refresh searches the lists Init builds.
			AddAdjust = adjustModel;
			Init();
			Refresh();
		}

		private void Init()
		{
			SelectAdjustTime = DateTime.Now;
			WarehouseModel model = new WarehouseModel() { HotelCode = StockUsers.GetStockUser().HotelCode };
			// In read-only mode disabled warehouses stay in the list, so Refresh can still find
			// the warehouse of an older adjustment whose warehouse has since been disabled.
			if (operateType != 2)//不等于2才过滤启用仓库
			{
				model.WarehouseState = 1;//只查启用仓库
			}
			var list = StockConnect.SearchManagerWarehouseByUsidForList(model, StockUsers.GetStockUser().UserId);
			// The placeholder at index 0 has a null WarehouseCode; addGoods, ConfirmComm and
			// Valiate treat a null code as "no warehouse chosen".
			list.Insert(0, new WarehouseModel { WarehouseName = "请选择",WarehouseCode = null });
			AdjustWarehouseList = list.ToObservableCollection();

			ObservableCollection<AdjustType> temList = new ObservableCollection<AdjustType>();
			temList.Add(new AdjustType { Code = null, TypeName = "请选择" });
			// One entry per AdjustTypeEnum member, with Code set to the member's numeric value,
			// after a placeholder whose Code is null.
			foreach (var item in Enum.GetNames(typeof(AdjustTypeEnum)).ToList())
			{
				AdjustType type = new AdjustType();
				type.Code = (int)Enum.Parse(typeof(AdjustTypeEnum), item);
				type.TypeName = item;
				temList.Add(type);
			}
			AdjustTypeList = temList;
			SelectedAdjustType = AdjustTypeList.First();
		}

		private void Refresh()
		{
			if (operateType != 0)
			{
				SelectAdjustTime = AddAdjust.AdjustTime;
				// First throws if the stored warehouse code is not in the loaded list.
				// SelectedWarehouse is set before the lines are loaded because its setter clears
				// AdjustDetailList.
				SelectedWarehouse = AdjustWarehouseList.Where(x => x.WarehouseCode == AddAdjust.AdjustWarehouseCode).First();
				SelectedAdjustType = AdjustTypeList.Where(x => x.Code == AddAdjust.AdjustType).First();
				AdjustDetailList = StockConnect.SelectAdjustDetailForList(new AdjustDetailModel { AdjustNo = AddAdjust.AdjustNo });
				GoodsNum = AdjustDetailList.Count();
				TotalMoney = AdjustDetailList.Sum(x => x.TotalMoney);
				foreach (AdjustDetailModel item in AdjustDetailList)
				{
					// Each stored line's unit code must be in its UnitList, or First throws.
					item.SelectUnit=item.UnitList.Where(cc => cc.UnitCode == item.UnitCode).First();
					item.MainUnitName = item.UnitList.Where(x => x.IsMainCode == 1).FirstOrDefault()?.UnitName;
					// Null ratio or amount counts as 0; for example, ratio 12 and amount 3 give 36
					// main units.
					item.MainUnitAmount = (item.SelectUnit.Ratio ?? 0) * (item.Amount ?? 0);
				}
			}
			else
			{
				// New adjustments start on the first entry whose Id equals the placeholder's Id.
				SelectedWarehouse = AdjustWarehouseList.FirstOrDefault(x => x.Id == AdjustWarehouseList[0].Id);
			}
		}


		#region 按钮
		/// <summary>
		/// Each command is created on first read and reused after that.
		/// </summary>
		public ICommand DetailCommand
		{
			get
			{
				if (_DetailCommand == null)
				{
					_DetailCommand = new RelayCommand(param => DetailComm());
				}
				return _DetailCommand;
			}
		}

		/// <summary>
		/// Shows the detail pane and hides the operation-record pane; OperationComm does the
		/// opposite.
		/// </summary>
		public void DetailComm()
		{
			IsShowDetail = Visibility.Visible;
			IsShowRecords = Visibility.Collapsed;
		}

		public ICommand OperationCommand
		{
			get
			{
				if (_OperationCommand == null)
				{
					_OperationCommand = new RelayCommand(param => OperationComm());
				}
				return _OperationCommand;
			}
		}

		public void OperationComm()
		{
			IsShowDetail = Visibility.Collapsed;
			IsShowRecords = Visibility.Visible;
			// Records are fetched again on each switch, keyed by the adjustment number.
			OperaterRecordList = StockConnect.SearchOperateRecordForList(new YWOperateRecordModel { RecordNo = AddAdjust.AdjustNo });
		}

		public ICommand AddGoodsCommand
		{
			get
			{
				if (_AddGoods == null)
				{
					_AddGoods = new RelayCommand(param => addGoods());
				}

				return _AddGoods;
			}
		}

		public void addGoods()
		{
			string waregouseCode = null;
			int state = 1;
			// Both a warehouse and a type must be chosen before the goods picker opens.
			if (SelectedWarehouse.WarehouseCode == null)
			{
				NotificationShow.ShowWarningBox("调整仓库不能为空！");
				return;
			}
			if (SelectedAdjustType.Code == null)
			{
				NotificationShow.ShowWarningBox("调整类型不允许为空！");
				return;
			}

			// For outbound types the picker gets the warehouse code and the outGoods state. For
			// other types the code stays null and the state stays 1.
			if (SelectedAdjustType.Code== (int)StockTypeEnum.OtherOutStock || SelectedAdjustType.Code == (int)StockTypeEnum.BreakageOutStock || SelectedAdjustType.Code == (int)StockTypeEnum.OtherOutStock)
			{
				waregouseCode = SelectedWarehouse.WarehouseCode;
				state = (int)GoodsSelectStateEnum.outGoods;
			}
			SelectGoodsView view = new SelectGoodsView(waregouseCode, false, state);
			view.ShowDialog();
			// Lines are added only when the picker's view model reports State 1 after the dialog
			// closes.
			if (view._vm.State == 1)
			{
				ObservableCollection<GoodsCategoryInfoUnitModel> temp = view._vm.GoodsInfoUnitList;
				var UnitRelaList = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
				foreach (GoodsCategoryInfoUnitModel item in temp)
				{
					AdjustDetailModel model = new AdjustDetailModel();
					model.UnitList = UnitRelaList.Where(x => x.GoodsCode == item.GoodsCode).ToList();
					model.GoodsName = item.GoodsName;
					model.GoodsCode = item.GoodsCode;
					// Uses the unit flagged IsStockCode if there is one, else the main unit. First
					// throws if the goods has neither.
					model.SelectUnit = model.UnitList.Where(cc => cc.IsStockCode.Value == 1).FirstOrDefault() ?? model.UnitList.Where(cc => cc.IsMainCode == 1).First();
					model.Amount = 100;
					// The ?? applies to the product: an amount of 100 with ratio 6 gives 600, and
					// a null ratio gives 0.
					model.MainUnitAmount = model.Amount * model.SelectUnit.Ratio ?? 0;
					model.MainUnitName = model.SelectUnit?.UnitName;

					AdjustDetailList.Add(model);
					GoodsNum += 1;
					// Lifted addition makes TotalMoney null if either side is null.
					TotalMoney += model.TotalMoney;
				}
			}
		}

		public ICommand RemoveCommand
		{
			get
			{
				if (_removeCommand == null)
				{
					_removeCommand = new RelayCommand(param => RemoveCom());
				}
				return _removeCommand;
			}
		}

		public void RemoveCom()
		{
			// Counts and totals are recomputed from the list, so they stay correct even when
			// nothing was removed.
			AdjustDetailList.Remove(SelectAdjustDetail);
			GoodsNum = AdjustDetailList.Count;
			TotalMoney = AdjustDetailList.Sum(x => x.TotalMoney);
		}

		public ICommand SaveCommand
		{
			get
			{
				if (_SaveCommand == null)
				{
					_SaveCommand = new RelayCommand(param => SaveComm());
				}
				return _SaveCommand;
			}
		}

		public void SaveComm()
		{
			// Saves without auditing; falg is false, and SaveMethod does not read it.
			SaveMethod((int)StockStateEnum.Save, false);
		}

		public ICommand ConfirmCommand
		{
			get
			{
				if (_ConfirmCommand == null)
				{
					_ConfirmCommand = new RelayCommand(param => ConfirmComm());
				}
				return _ConfirmCommand;
			}
		}

		public void ConfirmComm()
		{
			// Business source 1 and business source 2 each need their own permission code. A user
			// without it must pass the VerifyAuthority dialog, owned by the main window, or
			// confirm stops here. Other sources skip the check.
			if (StockUsers.GetStockUser().BusinessSource == 1)
			{//中餐
				if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0081))
				{
					VerifyAuthority verifyAuthority = new VerifyAuthority(new string[] { StockConstants.TSQX0081 }, StockUsers.GetStockUser().HotelCode);
					verifyAuthority.Owner = Application.Current.MainWindow;
					verifyAuthority.ShowDialog();
					if (!verifyAuthority.IsSuccess)
					{
						return;
					}
				}
			}
			else if (StockUsers.GetStockUser().BusinessSource == 2)
			{//产业
				if (!StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0042))
				{
					VerifyAuthority verifyAuthority = new VerifyAuthority(new string[] { StockConstants.CYTSQX0042 }, StockUsers.GetStockUser().HotelCode);
					verifyAuthority.Owner = Application.Current.MainWindow;
					verifyAuthority.ShowDialog();
					if (!verifyAuthority.IsSuccess)
					{
						return;
					}
				}
			}

			if (SelectedWarehouse.WarehouseCode == null)
			{
				NotificationShow.ShowWarningBox("调整仓库不允许为空！");
				return;
			}
			// Outbound types are checked against remaining stock in the chosen warehouse before
			// saving.
			if (SelectedAdjustType.Code == (int)StockTypeEnum.OtherOutStock || SelectedAdjustType.Code == (int)StockTypeEnum.BreakageOutStock || SelectedAdjustType.Code == (int)StockTypeEnum.OtherOutStock)
			{
				var stocReocdModel = StockConnect.SearchStockRecordForList(new YWStockRecordModel { HotelCode = StockUsers.GetStockUser().HotelCode, ChangeWarehouseCode = SelectedWarehouse.WarehouseCode, WhereSurplusNumber = 0 });
				var UnitRelaList = StockConnect.SearchGoodsUnitRelaForList(new GoodsUnitRelaModel());
				foreach (AdjustDetailModel item in AdjustDetailList)
				{
					int SurplusNumber = 0;
					int? MainUnitAmount = 0;
					// The remaining quantity for one goods code is the sum of SurplusNumber over
					// its stock records.
					SurplusNumber =(int) stocReocdModel.Where(x => x.GoodsCode == item.GoodsCode).Sum(y => y.SurplusNumber);
					// Every line with the same goods code counts toward the stock check, whatever
					// its unit. For example, 2 boxes at ratio 12 plus 5 pieces at ratio 1 make 29,
					// which fails against a remaining 20.
					AdjustDetailList.Where(x => x.GoodsCode == item.GoodsCode).ToList().ForEach(x =>
					{
						// The ratio comes from the freshly loaded unit relations, not from the
						// line's SelectUnit, and First throws if the pairing is missing.
						int? ratio = UnitRelaList.Where(y => y.GoodsCode == x.GoodsCode && y.UnitCode == x.SelectUnit.UnitCode).First().Ratio;
						MainUnitAmount = MainUnitAmount + (x.Amount ?? 0) * ratio;
					});
					if (MainUnitAmount.Value > SurplusNumber)
					{
						NotificationShow.ShowWarningBox(item.GoodsName + "库存不足！");
						// This return leaves ConfirmComm entirely, so nothing is saved.
						return;
					}
				}
			}
			// Confirm saves with the audit state and the flag set to true.
			SaveMethod((int)StockStateEnum.Audit,true);
		}
		#endregion
		#region 属性
		public bool IsEnable
		{
			get { return _IsEnable; }
			set
			{
				_IsEnable = value;
				RaisePropertyChanged("IsEnabled");
			}
		}
		public Visibility IsShowDetail
		{
			get { return _isShowDetail; }
			set
			{
				_isShowDetail = value;
				RaisePropertyChanged("IsShowDetail");
			}
		}
		public Visibility IsShowDetailBtn
		{
			get { return _IsShowDetailBtn; }
			set
			{
				_IsShowDetailBtn = value;
				RaisePropertyChanged("IsShowDetailBtn");
			}
		}

		public Visibility IsShowOkBtn
		{
			get { return _IsShowOkBtn; }
			set
			{
				_IsShowOkBtn = value;
				RaisePropertyChanged("IsShowOkBtn");
			}
		}

		public Visibility IsShowRecords
		{
			get { return _isShowRecords; }
			set
			{
				_isShowRecords = value;
				RaisePropertyChanged("IsShowRecords");
			}
		}
		public Visibility AddBtnShow
		{
			get { return _AddBtnShow; }
			set
			{
				_AddBtnShow = value;
				RaisePropertyChanged("AddBtnShow");
			}
		}
		public ObservableCollection<WarehouseModel> AdjustWarehouseList
		{
			get
			{
				// The list getters create an empty collection when none is set, so addGoods and
				// the SelectedWarehouse setter can use them without null checks.
				if (_AdjustWarehouseList == null)
				{
					_AdjustWarehouseList = new ObservableCollection<WarehouseModel>();
				}
				return _AdjustWarehouseList;
			}
			set
			{
				_AdjustWarehouseList = value;
				RaisePropertyChanged("AdjustWarehouseList");
			}
		}
		public WarehouseModel SelectedWarehouse
		{
			get { return _SelectedWarehouse; }
			set
			{
				// Changing the warehouse discards all entered lines and resets the count and
				// total, because stock checks depend on the warehouse.
				AdjustDetailList.Clear();
				GoodsNum = 0;
				TotalMoney = 0;
				_SelectedWarehouse = value;
				RaisePropertyChanged("SelectedWarehouse");
			}
		}
		public AdjustType SelectedAdjustType
		{
			get { return _selectedAdjustType; }
			set
			{
				_selectedAdjustType = value;
				RaisePropertyChanged("SelectedAdjustType");
			}
		}
		public ObservableCollection<AdjustType> AdjustTypeList
		{
			get
			{
				if (_adjustTypeList == null)
				{
					_adjustTypeList = new ObservableCollection<AdjustType>();
				}
				return _adjustTypeList;
			}
			set
			{
				_adjustTypeList = value;
				RaisePropertyChanged("AdjustTypeList");
			}
		}

		public DateTime? SelectAdjustTime
		{
			get { return _SelectAdjustTime; }
			set
			{
				_SelectAdjustTime = value;
				RaisePropertyChanged("SelectAdjustTime");
			}
		}

		public AdjustModel AddAdjust
		{
			get
			{
				if (_addAdjust == null)
				{
					// With no model passed in, a new adjustment starts in state 0.
					_addAdjust = new AdjustModel() { AdjustState = 0 };
				}
				return _addAdjust;
			}
			set
			{
				_addAdjust = value;
				RaisePropertyChanged("AddAdjust");
			}
		}

		public AdjustDetailModel SelectAdjustDetail
		{
			get
			{
				if (_selectAdjustDetail == null)
				{
					// When nothing is selected this returns a fresh empty line that is not in
					// AdjustDetailList, so RemoveCom then removes nothing.
					_selectAdjustDetail = new AdjustDetailModel();
				}
				return _selectAdjustDetail;
			}
			set
			{
				_selectAdjustDetail = value;
				RaisePropertyChanged("SelectAdjustDetail");
			}

		}

		public ObservableCollection<AdjustDetailModel> AdjustDetailList
		{
			get
			{
				if (_adjustDetailList == null)
				{
					_adjustDetailList = new ObservableCollection<AdjustDetailModel>();
				}
				return _adjustDetailList;
			}
			set
			{
				_adjustDetailList = value;
				RaisePropertyChanged("AdjustDetailList");
			}
		}
		public int GoodsNum
		{
			get { return _GoodsNum; }
			set
			{
				_GoodsNum = value;
				RaisePropertyChanged("GoodsNum");
			}
		}

		public long? TotalMoney
		{
			get { return _TotalMoney; }
			set
			{
				_TotalMoney = value;
				RaisePropertyChanged("TotalMoney");
			}
		}
		public ObservableCollection<YWOperateRecordModel> OperaterRecordList
		{
			get
			{
				// No lazy creation here; this stays null until OperationComm runs.
				return _operaterRecordList;
			}
			set
			{
				_operaterRecordList = value;
				RaisePropertyChanged("OperaterRecordList");
			}
		}
		#endregion

		#region 方法
		/// <summary>
		/// Checks run in order and the first failure shows a warning and returns false. A confirmed
		/// duplicate merge changes AdjustDetailList in place before returning true.
		/// </summary>
		private bool Valiate()
		{
			if (SelectedWarehouse.WarehouseCode == null)
			{
				NotificationShow.ShowWarningBox("调整仓库不允许为空！");
				return false;
			}
			if (SelectAdjustTime == null)
			{
				NotificationShow.ShowWarningBox("调整时间不允许为空！");
				return false;
			}
			if (SelectedAdjustType.Code == null)
			{
				NotificationShow.ShowWarningBox("调整类型不允许为空！");
				return false;
			}
			if (!AdjustDetailList.Any())
			{
				NotificationShow.ShowWarningBox("请添加货品！");
				return false;
			}
			// Every amount must be positive.
			if (AdjustDetailList.Where(x => x.Amount <= 0).ToList().Any())
			{
				NotificationShow.ShowWarningBox("请输入正确的数量！");
				return false;
			}
			// Only the inbound types check prices, and a price of zero is allowed.
			if (SelectedAdjustType.Code == (int)StockTypeEnum.OverflowInStock || SelectedAdjustType.Code == (int)StockTypeEnum.OtherInStock)
			{
				if (AdjustDetailList.Where(x => x.AdjustPrice < 0).ToList().Any())
				{
					NotificationShow.ShowWarningBox("请输入正确的单价！");
					return false;
				}
			}
			if (string.IsNullOrWhiteSpace(amountText))
			{
				NotificationShow.ShowWarningBox("数量不能为空！");
				return false;
			}
			// Finds lines that share goods name, goods code and unit code, so the same goods in
			// two different units is not a duplicate.
			var selectGroup = from p in AdjustDetailList
							  group p by new
							  {
								  p.GoodsName,
								  p.GoodsCode,
								  p.SelectUnit.UnitCode
							  }
								 into g
							  where g.Count() > 1
							  select new
							  {
								  g.Key
							  };
			if (selectGroup != null && selectGroup.Count() > 0)
			{
				string arrstr = "";
				foreach (var item in selectGroup)
				{
					arrstr += item.Key.GoodsName + "、";
				}
				arrstr = arrstr.TrimEnd('、');
				// Declining the merge returns false and cancels the save.
				bool? isrbtnresult = UMessageBox.Show("提示", "货品：" + arrstr + "重复，是否自动合并？");
				if (isrbtnresult == true)
				{
					foreach (var item in selectGroup)
					{
						// The first matching line keeps the summed amount and money, and the rest
						// are removed; for example, amounts 3 and 4 become one line of 7.
						// TotalMoney needs no recompute because the sums are kept.
						List<AdjustDetailModel> findgroup = AdjustDetailList.Where(x => x.GoodsCode == item.Key.GoodsCode && x.SelectUnit.UnitCode == item.Key.UnitCode).ToList();
						int? sum = findgroup.Sum(x => x.Amount);
						findgroup.FirstOrDefault().Amount = sum;
						findgroup.FirstOrDefault().TotalMoney = findgroup.Sum(x => x.TotalMoney);
						for (int i = 1; i < findgroup.Count(); i++)
						{
							AdjustDetailList.Remove(findgroup[i]);
						}
					}
					GoodsNum = AdjustDetailList.Count();
				}
				else
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Runs only after Valiate passes. It copies the picks and the current user's codes onto
		/// AddAdjust, picks the operation code, sends header and lines in one call, then prints and
		/// closes on success.
		/// </summary>
		private void SaveMethod(int type,bool falg)
		{
			if (Valiate())
			{
				AddAdjust.AdjustWarehouseCode = SelectedWarehouse.WarehouseCode;
				AddAdjust.AdjustType = SelectedAdjustType.Code;
				AddAdjust.AdjustTime = SelectAdjustTime;
				// Starts as the save state; the audit branch below overrides it and records the
				// auditor.
				AddAdjust.AdjustState = (int)AdjustStateEnum.Save;
				AddAdjust.TotalItems = GoodsNum;
				AddAdjust.TotalMoney = TotalMoney;
				AddAdjust.SiteCode = StockUsers.GetStockUser().SiteCode;
				AddAdjust.HotelCode = StockUsers.GetStockUser().HotelCode;
				AddAdjust.BusinessSource = StockUsers.GetStockUser().BusinessSource;

				int WindowStatus = 0;
				if (type == (int)AdjustStateEnum.Audit)
				{
					AddAdjust.AdjustState = (int)AdjustStateEnum.Audit;
					AddAdjust.Auditor = StockUsers.GetStockUser().UserId;
				}
				// Add and Edit pick the add or modify operation code, or OofO when auditing. Any
				// other operateType sends 0 and sets neither creator nor modifier.
				if (operateType == (int)OperateType.Add)
				{
					WindowStatus = ((type == (int)AdjustStateEnum.Audit) ? (int)SystemOperationEnum.OofO : (int)SystemOperationEnum.Add);
					AddAdjust.Creater = StockUsers.GetStockUser().UserId;
				}
				else if (operateType == (int)OperateType.Edit)
				{
					WindowStatus = ((type == (int)AdjustStateEnum.Audit) ? (int)SystemOperationEnum.OofO : (int)SystemOperationEnum.Mod);
					AddAdjust.Modifier = StockUsers.GetStockUser().UserId;
				}
				var returnResult = StockConnect.SaveAdjustAndDetail(AddAdjust, AdjustDetailList.ToList(), WindowStatus);
				if (returnResult.Result)
				{
					// Printing happens only for an audited save, after the server call succeeds.
					if (type == (int)AdjustStateEnum.Audit)
					{
						if (AddAdjust.AdjustType == (int)StockTypeEnum.OverflowInStock || AddAdjust.AdjustType == (int)StockTypeEnum.OtherInStock)
						{
							//报溢入库，盘点入库
							GoodsAdjustPrintModel goodsAdjustModel = StockConnect.GetAdjustPrintData(returnResult.Id, "", AddAdjust.HotelCode);
							goodsAdjustModel.InvoiceName = "入库单";
							if (AddAdjust.AdjustType == (int)StockTypeEnum.OverflowInStock)
							{
								goodsAdjustModel.InvoiceName = "报溢入库单";
							}
							else if (AddAdjust.AdjustType == (int)StockTypeEnum.OtherInStock)
							{
								goodsAdjustModel.InvoiceName = "其他入库单";
							}
							try
							{
								// A print exception is rethrown, so the success message and the
								// close message are skipped.
								StockRealPrint.FrontPrint<GoodsAdjustPrintModel>(goodsAdjustModel, "GoodsAdjustRenderer");
							}
							catch (Exception)
							{
								throw;
							}
						}
						else if (AddAdjust.AdjustType == (int)StockTypeEnum.BreakageOutStock ||
							AddAdjust.AdjustType == (int)StockTypeEnum.OtherOutStock)
						{
							//报损出库，盘点出库
							StockTypeEnum stockType = default(StockTypeEnum);
							// Maps the numeric type code to the enum the outbound print query
							// takes; any other code leaves the enum at its default.
							if (SelectedAdjustType.Code != null)
							{
								switch (SelectedAdjustType.Code)
								{
									case (int)StockTypeEnum.BreakageOutStock:
										stockType = StockTypeEnum.BreakageOutStock;
										break;
									case (int)StockTypeEnum.OtherOutStock:
										stockType = StockTypeEnum.OtherOutStock;
										break;
								}
							}
							// Outbound print data is fetched by the returned adjustment number
							// together with the current hotel and user.
							GoodsAdjustPrintModel goodsAdjustOutModel = StockConnect.GetAdjustPrintData(new AdjustModel() { AdjustNo= returnResult.No }, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, stockType); 
							try
							{
								StockRealPrint.FrontPrint<GoodsAdjustPrintModel>(goodsAdjustOutModel, "GoodsAdjustRenderer");
							}
							catch (Exception)
							{
								throw;
							}
						}
					}
					
					NotificationShow.ShowSuccessBox(StockConstants.SUCCESS);
					// The close message is sent only when the save succeeded, so a failed save
					// keeps the entered lines.
					Messenger.Default.Send<string>("CloseAddAdjust");
				}
				else
					NotificationShow.ShowErrorBox(StockConstants.Failure);
			}
		}
		#endregion
	}
}
