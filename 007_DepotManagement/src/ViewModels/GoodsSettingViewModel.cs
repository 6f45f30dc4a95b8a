/*
 * Drives a filterable, paged commodity grid with export to Excel, select-all check boxes, single
 * and batch on/off-shelf changes, and an edit dialog. The constructor first runs init, which fills
 * the category, sale-point and business-point drop-downs from the warehouse and hotel services.
 * init heads each list with an added catch-all entry and selects it. Refresh turns the current
 * selections into queryCondition, fetches one page and exposes its List as CommodityList. Export
 * reuses the saved queryCondition for an unpaged search, and each command that writes to the
 * service reloads the grid afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Depot;
using Model;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Common.Event;
using MELREVIO.Shared.Utils;

namespace DepotManagement.ViewModels
{
    public class GoodsSettingViewModel : BaseViewModel
    {
        #region 查询条件
        /// <summary>
        /// Rebuilt only inside Refresh, so an export uses the filters of the last refresh, not
        /// selections changed since then.
        /// </summary>
        MELREVIO.Server.Models.Depot.TWCommodity queryCondition;//查询条件临时保存，用作导出
        string _CommodityName;

        /// <summary>
        /// 名称
        /// </summary>
        public string CommodityName
        {
            get { return _CommodityName; }
            set
            {
                _CommodityName = value;
                this.RaisePropertyChanged("CommodityName");
            }
        }
        MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint _SelectBusinessPoint;

        public MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint SelectBusinessPoint
        {
            get { return _SelectBusinessPoint; }
            set
            {
                _SelectBusinessPoint = value;
                RaisePropertyChanged("SelectBusinessPoint");
            }
        }


        /// <summary>
        /// Filled by init with fixed entries rather than from a service. The getter creates an
        /// empty collection, so init can call Add on it directly.
        /// </summary>
        ObservableCollection<MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint> _BusinessPointList;
        /// <summary>
        /// 营业点
        /// </summary>
        public ObservableCollection<MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint> BusinessPointList
        {
            get
            {
                if (_BusinessPointList == null) _BusinessPointList = new ObservableCollection<MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint>();
                return _BusinessPointList;
            }
            set
            {
                _BusinessPointList = value;
                this.RaisePropertyChanged("BusinessPointList");
            }
        }

        THSettlement _SelectSalePoint;
        /// <summary>
        /// 选中销售点
        /// </summary>
        public THSettlement SelectSalePoint
        {
            get { return _SelectSalePoint; }
            set
            {
                _SelectSalePoint = value;
                RaisePropertyChanged("SelectSalePoint");
            }
        }

        ObservableCollection<THSettlement> _SalePointList;
        /// <summary>
        /// 销售点
        /// </summary>
        public ObservableCollection<THSettlement> SalePointList
        {
            get
            {
                if (_SalePointList == null) _SalePointList = new ObservableCollection<THSettlement>();
                return _SalePointList;
            }
            set
            {
                _SalePointList = value;
                this.RaisePropertyChanged("SalePointList");
            }
        }
        ObservableCollection<TWCommodityCategory> _CommodityCategoryList;

        /// <summary>
        /// 商品类别
        /// </summary>
        public ObservableCollection<TWCommodityCategory> CommodityCategoryList
        {
            get { return _CommodityCategoryList; }
            set
            {
                _CommodityCategoryList = value;
                this.RaisePropertyChanged("CommodityCategoryList");
            }
        }
        TWCommodityCategory _SelectedCommodityCategory;

        /// <summary>
        /// 选中类别
        /// </summary>
        public TWCommodityCategory SelectedCommodityCategory
        {
            get { return _SelectedCommodityCategory; }
            set
            {
                _SelectedCommodityCategory = value;
                this.RaisePropertyChanged("SelectedCommodityCategory");
            }
        }
        #endregion
        #region 公共变量
        /// <summary>
        /// Bound to the header check box. ExecSelectAll and ExecSelectItem keep it in step with the
        /// rows, and each refresh resets it to false.
        /// </summary>
        System.Nullable<bool> _IsAllChecked = false;
        /// <summary>
        /// 全选
        /// </summary>
        public System.Nullable<bool> IsAllChecked
        {
            get
            {
                return _IsAllChecked;
            }
            set
            {
                _IsAllChecked = value;
                this.RaisePropertyChanged("IsAllChecked");
            }
        }
        /// <summary>
        /// 1 means show commodities in any shelf state. Any other value, including the initial 0,
        /// limits the query to IsHitShelve 1.
        /// </summary>
        System.Nullable<short> _ChkChecked = 0;
        /// <summary>
        /// 是否有效
        /// </summary>
        public System.Nullable<short> ChkChecked
        {
            get
            {
                return _ChkChecked;
            }
            set
            {
                _ChkChecked = value;
                this.RaisePropertyChanged("ChkChecked");
            }
        }
        /// <summary>
        /// The getter never returns null, so Page itself can be read by commands before the first
        /// load finishes.
        /// </summary>
        DataPage<MELREVIO.Server.Models.Depot.TWCommodity> _page;
        /// <summary>
        /// 分页数据
        /// </summary>
        public DataPage<MELREVIO.Server.Models.Depot.TWCommodity> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<MELREVIO.Server.Models.Depot.TWCommodity>();
                }
                return _page;
            }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }
        ObservableCollection<MELREVIO.Server.Models.Depot.TWCommodity> _CommodityList;

        /// <summary>
        /// 商品列表
        /// </summary>
        public ObservableCollection<MELREVIO.Server.Models.Depot.TWCommodity> CommodityList
        {
            get { return _CommodityList; }
            set
            {
                _CommodityList = value;
                RaisePropertyChanged("CommodityList");
            }
        }
        MELREVIO.Server.Models.Depot.TWCommodity _SelectedCommodity;

        /// <summary>
        /// 选中
        /// </summary>
        public MELREVIO.Server.Models.Depot.TWCommodity SelectedCommodity
        {
            get { return _SelectedCommodity; }
            set
            {
                _SelectedCommodity = value;
                RaisePropertyChanged("SelectedCommodity");
            }
        }
        #endregion

        public GoodsSettingViewModel()
        {
            init();
            // CommodityList is not set at this point, so the first page always loads. This happens
            // after init has filled the selections that GetQueryCondition reads.
            if (this.CommodityList == null)
            {
                this.Refresh(Constants.PageIndex, Constants.Pagesize);
            }
        }
        void init()
        {
            // Only categories with IsDelete 0 are offered. The added entry with an empty
            // CategoryCode goes to index 0 and is selected, so the default query sends an empty
            // category code.
            CommodityCategoryList = ServiceConnect.WareHouseConnect.SearchWCommodityCategory(new TWCommodityCategory() { IsDelete = 0 });
            CommodityCategoryList.Insert(0, new TWCommodityCategory() { CategoryCode = "", CategoryName = "全部" });
            SelectedCommodityCategory = CommodityCategoryList[0];
            // The ParentCode filter is passed with its quotes as written. The catch-all sale point
            // inserted at index 0 sets only ParentCode and Name, so its Code keeps the
            // THSettlement default.
            SalePointList = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { ParentCode = "'YW-SR-XF'" });
            SalePointList.Insert(0, new THSettlement() { ParentCode = "", Name = "全部" });
            SelectSalePoint = SalePointList[0];
            // These first two business points are always listed; the empty code again stands for
            // all.
            BusinessPointList.Add(new MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint() { code = "", name = "全部" });
            BusinessPointList.Add(new MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint() { code = "YYD171220000000010002", name = "客房" });


            // The system constant with Code CK-QT must exist, because First throws on an empty
            // result. A FirstValue of "1" adds two more business points; any other value leaves
            // the list at two.
            var isopenCK_QT = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "CK-QT" }).First().FirstValue;
            if (isopenCK_QT == "1")
            {
                BusinessPointList.Add(new MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint() { code = "YYD171220000000010001", name = "客房及前厅" });
                BusinessPointList.Add(new MELREVIO.Client.Services.DepotModels.CommoditySetting.BusinessPoint() { code = "YYD171220000000010003", name = "前厅" });
            }
            SelectBusinessPoint = BusinessPointList[0];

        }
        void GetQueryCondition()
        {
            // Example: with ChkChecked 1 the query sends IsHitShelve null, and with 0 it sends 1.
            // CommodityName is passed as typed, and each drop-down contributes the code of its
            // selected entry.
            queryCondition = new TWCommodity() { CommodityName = this.CommodityName, CategoryCode = SelectedCommodityCategory.CategoryCode, SalePointCode = SelectSalePoint.Code, BusinessPointCode = SelectBusinessPoint.code, IsHitShelve = ChkChecked == 1 ? null : (short?)1, IsPreviousSet = 0 };//IsPreviousSet 0,查询出前厅未设置的商品
        }
        public void Refresh(int pageindex, int pagesize)
        {
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // queryCondition is rebuilt inside the load delegate, so it always matches the
                // page just fetched.
                GetQueryCondition();
                Page = ServiceConnect.WareHouseConnect.SearchWCommodityByPage(queryCondition, new PageUtil(pageindex) { Pagesize = pagesize });
                CommodityList = Page.List;
                // A new page starts with the header box cleared; each row's IsChecked comes from
                // the service data.
                IsAllChecked = false;
            }, () =>
            {
                IsBusy = false;
            });

        }
        /// <summary>
        /// 导出报表(后台未分页)
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }

        private bool CanExecExport(object o)
        {
            return true;
        }

        /// <summary>
        /// Export is unpaged: SearchWCommodityForList takes the saved queryCondition with no
        /// PageUtil, so every matching row is written, not only the visible page. Nothing is
        /// fetched unless SetSavePath returns true.
        /// </summary>
        private void ExecExport(object o)
        {
            var excelRpt = new ExportToExcelByNPOI<MELREVIO.Server.Models.Depot.TWCommodity, List<MELREVIO.Server.Models.Depot.TWCommodity>>();
            if (excelRpt.SetSavePath("商品设置"))
            {
                List<MELREVIO.Server.Models.Depot.TWCommodity> list = ServiceConnect.WareHouseConnect.SearchWCommodityForList(queryCondition);
                excelRpt.dataToExport = list;
                excelRpt.customExportData = CreateAccountDic();
                excelRpt.GenerateExcel(DataTransformFunc);
            }
        }
        /// <summary>
        /// Receives a property name and its value. Names not handled here pass their value through
        /// unchanged.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object rnValue = null;
            switch (name)
            {
                // Example: "1" becomes the yes text and "0" the no text; any other value leaves
                // rnValue null.
                case "IsHitShelve":
                    if (value.ToString() == "1")
                    {
                        rnValue = "是";
                    }
                    else if (value.ToString() == "0")
                    {
                        rnValue = "否";
                    }
                    break;
                // Unlike IsHitShelve, every value other than "1" becomes the no text.
                case "IsBargainingPrice":
                    if (value.ToString() == "1")
                    {
                        rnValue = "是";
                    }
                    else
                    {
                        rnValue = "否";
                    }
                    break;
                default:
                    rnValue = value;
                    break;
            }
            return rnValue;
        }
        /// <summary>
        /// 导出列名
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateAccountDic()
        {
            // Keys are TWCommodity property names and values are the header text. Both names
            // handled in DataTransformFunc appear here as keys.
            return new Dictionary<string, string>()
            {
                {"CommodityName","名称"},
                {"Spell","拼音码"},
                {"CategoryName","类别"},
                {"BusinessPointName","营业点"},
                {"SalePointName","销售点"},
                {"SalePrice","售价"},
                {"EmployeePrice","员工价"},
                {"GoodsName","货品"},
                {"WarehouseName","出库仓库"},
                {"CommodityUnitName","出库单位"},
                {"OutNumber","出库数量"},
                {"IsHitShelve","上架"},
                {"IsBargainingPrice","可议价"},
            };
        }

        /// <summary>
        /// 全选
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll);
            }
        }

        private bool CanExecSelectAll(object o)
        {
            return true;
        }

        private void ExecSelectAll(object o)
        {
            // The parameter goes through Convert.ToBoolean, so it must be a bool or a value
            // convertible to one, such as the string "True".
            bool sendall = Convert.ToBoolean(o);
            foreach (var item in CommodityList)
            {
                // IsAllChecked is assigned inside the loop, so with an empty CommodityList it
                // keeps its previous value.
                IsAllChecked = sendall;
                item.IsChecked = sendall;
            }
        }
        public DelegateCommand<object> SelectItemCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem);
            }
        }

        private bool CanExecSelectItem(object o)
        {
            return true;
        }

        private void ExecSelectItem(object o)
        {
            // The parameter is the row whose box just changed. IsChecked on it and on each scanned
            // row must be non-null, because .Value is read.
            if ((o as MELREVIO.Server.Models.Depot.TWCommodity).IsChecked.Value)
            {
                foreach (var item in CommodityList)
                {
                    // Example: three rows, and the clicked one is checked. If the second row is
                    // unchecked, the loop sets false and stops. Only when all three are checked
                    // does the loop end with true.
                    if (!item.IsChecked.Value)
                    {
                        IsAllChecked = false;
                        return;
                    }
                    else
                    {
                        IsAllChecked = true;
                    }
                }
            }
            else
            {
                // Unchecking any row clears the header box without scanning the list.
                IsAllChecked = false;
            }
        }
        /// <summary>
        /// 批量修改状态
        /// </summary>
        /// <param name="flag"></param>
        public void UpdateBatchSetting(short flag)
        {
            // Each request record carries only Id and the new IsHitShelve, so the batch update
            // sends no other fields. Only rows of the current page are considered.
            List<TWCommodity> selectCommodityList = new List<TWCommodity>();
            foreach (var item in CommodityList)
            {
                if (item.IsChecked.Value)
                {
                    TWCommodity wchange = new TWCommodity();
                    wchange.IsHitShelve = flag;
                    wchange.Id = item.Id;
                    selectCommodityList.Add(wchange);
                }
            }
            // With nothing checked, the user is asked to select commodities and no service call is
            // made.
            if (selectCommodityList.Count == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请选择商品" });
                return;
            }
            if (ServiceConnect.WareHouseConnect.UpdateTWCommodityBatch(selectCommodityList))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
            }
            // Unlike the single-row commands, this reloads the first page, not the page being
            // viewed.
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public DelegateCommand<object> UpdateCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecUpdate, CanExecUpdate);
            }
        }

        private bool CanExecUpdate(object o)
        {
            return true;
        }

        private void ExecUpdate(object o)
        {
            // The parameter must be a TWCommodity; its BusinessPointCode is checked before the
            // dialog opens.
            var tw = (o as MELREVIO.Server.Models.Depot.TWCommodity);
            var BusinessPointCode = tw.BusinessPointCode;
            // The CK-QT constant is read again on each edit, so a change made since init applies
            // here.
            var isopenQTFS = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "CK-QT" }).First().FirstValue;
            if (isopenQTFS == "0")
            {
                // When the constant is "0", only commodities whose business point is the one init
                // always lists second may be edited. Others get a message and the dialog does not
                // open. Any value other than "0" allows every commodity.
                if (!BusinessPointCode.Equals("YYD171220000000010002"))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该商品所属营业点已关闭，请在后台设置允许未在住客（前厅销售）独立销售商品再进行操作" });
                    return;
                }
            }
            // After the dialog returns, the current page reloads with the default page size.
            new ChildWindow.AddGoods(tw, false).ShowDialog();
            this.Refresh(Page.PageUtil.PageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 上架下架
        /// </summary>
        public DelegateCommand<object> PutOnOffCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecPutOnOff, CanExecPutOnOff);
            }
        }

        private bool CanExecPutOnOff(object o)
        {
            return true;
        }

        private void ExecPutOnOff(object o)
        {
            // Example: IsHitShelve 0 becomes 1, and 1 or any other value becomes 0. The request
            // carries only Id and that flag.
            var tw = (o as MELREVIO.Server.Models.Depot.TWCommodity);
            //上架为1
            TWCommodity commodity = new TWCommodity()
            {
                IsHitShelve = (tw.IsHitShelve == 0) ? (short)1 : (short)0,
                Id = tw.Id
            };
            // The service result only selects the message shown; the grid reloads in both cases.
            if (ServiceConnect.WareHouseConnect.UpdateWCommodity(commodity))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
            }
            this.Refresh(Page.PageUtil.PageIndex, Constants.Pagesize);

        }
    }
}
