/*
 * Backs a paged screen of cooking methods (DishCookingModel) for the current hotel. The user can
 * search by cook number, switch a state filter, add, edit, flip an item's state and open a detail
 * view. The constructor runs init to load the user's sites and the sort options, then Refresh
 * loads the first page with State 0. Every reload builds a fresh filter model whose State is 0
 * when CheckState is false and null when it is true. Refresh adds the hotel, site-code string and
 * CookKey before calling the paged service. Search and the toggle go back to Constants.PageIndex,
 * while add, edit and state changes reload Page.PageUtil.PageIndex, so the user stays on the same
 * page.
 */
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ChildWindow;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using RelayCommand = MELREVIO.Shared.BaseModel.RelayCommand;

namespace ALMERO.SysConfig.ViewModel
{
    public class DishCookingManageViewVM : BaseViewModel
    {
        #region  商品做法
        /// <summary>
        /// 切换按钮动作
        /// </summary>
        private RelayCommand _stateCheckCommand;
        /// <summary>
        /// 新增按钮动作
        /// </summary>
        private RelayCommand _addCommand;
        /// <summary>
        /// 修改状态
        /// </summary>
        private RelayCommand _modifyStateCommand;
        /// <summary>
        /// 修改动作
        /// </summary>
        private RelayCommand _modifyCommand;
        /// <summary>
        /// 查看做法
        /// </summary>
        private RelayCommand _showCookDetailCommand;

        private ObservableCollection<DishCookingModel> _dishCookList;
        private DishCookingModel _dishCookItem;
        /// <summary>
        /// Bound to the state toggle; it is read each time a reload builds its filter model.
        /// </summary>
        private bool _CheckState;
        private string _cookKey;
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        private List<string> _siteCodeList;
        private ObservableCollection<TypeName> _sortList;
        /// <summary>
        /// Holds the last service result; its PageUtil.PageIndex is reused by reloads that keep the
        /// current page.
        /// </summary>
        private DataPage<DishCookingModel> _page;
        private DataPage<DishCookingModel> _exportPage;

        public DishCookingManageViewVM()
        {
            // init must run before Refresh, because the site selection and site codes it sets feed
            // StrSiteCode.
            init();
            Refresh(new DishCookingModel() { State = 0 }, Constants.PageIndex);
        }

        /// <summary>
        /// Plain auto-property: setting it raises no PropertyChanged, unlike the other bindable
        /// properties here.
        /// </summary>
        public bool IsBusy
        {
            set;
            get;
        }

        #region  方法

        /// <summary>
        /// Writes HotelCode, WhereSietCode and CookNumber into the caller's model, overwriting any
        /// values there, and asks for one page of Constants.PageSize rows at pageindex.
        /// </summary>
        public void Refresh(DishCookingModel dishCookingModel, int pageindex)
        {
            try
            {
                IsBusy = true;
                AsyncLoadData asy = new AsyncLoadData();
                // The first delegate runs the query and publishes Page and DishCookList; the
                // second clears IsBusy. StrSiteCode and CookKey are read inside the first
                // delegate, not when Refresh is entered.
                asy.LoadData(() =>
                {
                    dishCookingModel.HotelCode = User.GetUser().HotelCode;
                    dishCookingModel.WhereSietCode = StrSiteCode();
                    dishCookingModel.CookNumber = CookKey;
                    Page = ServiceConnect.SysConnect.SelectYFDishCookForList(dishCookingModel, new PageUtil(1) { PageIndex = pageindex, Pagesize = Constants.PageSize });
                    // DishCookList is taken from Page.List, so both describe the same page.
                    DishCookList = Page.List;
                }, () =>
                {
                    IsBusy = false;
                });

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the quoted, comma-joined site filter. With the null-coded placeholder selected,
        /// it uses all of SiteCodeList with quotes doubled, so A1 and O'K give 'A1','O''K'.
        /// Otherwise it uses only the selected code, e.g. 'B2'. An empty SiteCodeList yields ''.
        /// </summary>
        private string StrSiteCode()
        {
            string strSiteCode = "";
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                strSiteCode = "'" + string.Join("','", SiteCodeList.Select(x => x == null ? x : x.Replace("'", "''"))) + "'";
            }
            else
            {
                strSiteCode = "'" + SelectBusinessSiteInfo.SiteCode.Replace("'", "''") + "'";
            }
            return strSiteCode;
        }

        private void init()
        {
            try
            {

                // Sites are filtered by the user id as business code, the FOODBIDDD type, State 1
                // and the user's hotel. A null reply leaves the getter returning an empty
                // collection.
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)BusinessTypeEnum.FOODBIDDD,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });

                // Codes are collected before the placeholder below is inserted, so it is not in
                // SiteCodeList.
                BusinessSiteInfoList.ToList().ForEach(x =>
                {
                    SiteCodeList.Add(x.SiteCode);
                });

                // Selecting the null-coded first entry makes StrSiteCode use every collected code.
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
                SelectBusinessSiteInfo = BusinessSiteInfoList.First();


                // The single sort option's Id matches the model's CookNumber property name.
                SortList.Add(new TypeName()
                {
                    Name = "做法编码",
                    Id = "CookNumber"
                });
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region  查询

        /// <summary>
        /// A new command object is built on every read, unlike the cached commands below. It passes
        /// the command parameter to DishSearchCom.
        /// </summary>
        public RelayCommand<object> DishSearchCommand
        {
            get
            {
                return new RelayCommand<object>(new Action<object>(DishSearchCom));
            }
        }

        public void DishSearchCom(object obj)
        {
            // A non-string parameter becomes null, which clears the cook-number filter for this
            // and all later reloads.
            CookKey = obj as string;

            Refresh(new DishCookingModel() { State = CheckState == false ? 0 : (int?)null }, Constants.PageIndex);
        }

        #endregion

        public ICommand stateCheckCommand
        {
            get
            {
                return _stateCheckCommand ?? (_stateCheckCommand = new RelayCommand(parm => stateCheckCommandMethod()));
            }
        }

        public void stateCheckCommandMethod()
        {
            // Runs when the toggle is used, reloading from Constants.PageIndex with the current
            // CheckState.
            Refresh(new DishCookingModel() { State = CheckState == false ? 0 : (int?)null }, Constants.PageIndex);
        }

        public ICommand AddCommand
        {
            get
            {
                return _addCommand ?? (_addCommand = new RelayCommand(param => AddCom()));
            }
        }

        public void AddCom()
        {
            AddDishCookView view = new AddDishCookView(new DishCookingModel(), true);
            view.ShowDialog();
            if (view.result)
            {
                // Reloads only after a true dialog result, and stays on the page stored in
                // Page.PageUtil.
                Refresh(new DishCookingModel() { State = CheckState == false ? 0 : (int?)null }, Page.PageUtil.PageIndex);
            }
        }

        public ICommand ModifyStateCommand
        {
            get
            {
                return _modifyStateCommand ?? (_modifyStateCommand = new RelayCommand(param => ModifyStateCom()));
            }
        }

        public void ModifyStateCom()
        {
            try
            {
                // A new model carries only Id, the flipped State, a null CookDishAmount and
                // Modifier; other fields stay at their defaults.
                DishCookingModel dish = new DishCookingModel();
                dish.Id = DishCookItem.Id;
                // XOR with 1 flips the lowest bit: 1 becomes 0, 0 becomes 1, and 2 would become 3.
                // A null State stays null.
                dish.State = DishCookItem.State == null ? (int?)null : (int)DishCookItem.State ^ 1;
                dish.CookDishAmount = null;

                string result = "";
                dish.Modifier = User.GetUser().UserId;
                result = ServiceConnect.SysConnect.ModifyDishCookState(dish);
                // ERROR2 is tested first with EndsWith, then exact matches to SUCCESS and Failure.
                // Any other reply shows nothing and does not reload. Only success reloads, on the
                // current page.
                if (result.EndsWith(Constants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(result);
                }
                else if (result.Equals(Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(result);
                    Refresh(new DishCookingModel() { State = CheckState == false ? 0 : (int?)null }, Page.PageUtil.PageIndex);
                }
                else if (result.Equals(Constants.Failure))
                {
                    NotificationShow.ShowErrorBox(result);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public ICommand ModifyCommand
        {
            get
            {
                return _modifyCommand ?? (_modifyCommand = new RelayCommand(param => ModifyCom()));
            }
        }

        public void ModifyCom()
        {
            // The selected item itself goes to the dialog with false for edit mode.
            AddDishCookView view = new AddDishCookView(DishCookItem, false);
            view.ShowDialog();
            if (view.result)
            {
                Refresh(new DishCookingModel() { State = CheckState == false ? 0 : (int?)null }, Page.PageUtil.PageIndex);
            }
        }

        public ICommand ShowCookDetailCommand
        {
            get
            {
                return _showCookDetailCommand ?? (_showCookDetailCommand = new RelayCommand(parm => ShowCookDetailCommandTherod()));
            }
        }

        public void ShowCookDetailCommandTherod()
        {
            // Opens a modal detail view of the selected item; nothing is reloaded after it closes.
            DishCookDetailView view = new DishCookDetailView(DishCookItem);
            view.ShowDialog();
        }

        public ObservableCollection<DishCookingModel> DishCookList
        {
            get { return _dishCookList ?? (_dishCookList = new ObservableCollection<DishCookingModel>()); }
            set
            {
                _dishCookList = value;
                RaisePropertyChanged("DishCookList");
            }
        }

        public DishCookingModel DishCookItem
        {
            // With no selection, the getter creates an empty DishCookingModel, so the commands act
            // on that empty model.
            get { return _dishCookItem ?? (_dishCookItem = new DishCookingModel()); }
            set
            {
                _dishCookItem = value;
                RaisePropertyChanged("DishCookItem");
            }
        }

        public bool CheckState
        {
            get { return _CheckState; }
            set
            {
                _CheckState = value;
                RaisePropertyChanged("CheckState");
            }
        }

        /// <summary>
        /// Set only by search; the value stays in effect for every later reload, including add,
        /// edit and state changes.
        /// </summary>
        public string CookKey
        {
            get { return _cookKey; }
            set
            {
                _cookKey = value;
                RaisePropertyChanged("CookKey");
            }
        }

        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        public List<string> SiteCodeList
        {
            // This getter assigns through the setter, so the first read raises a SiteCodeList
            // change notice.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }

        public ObservableCollection<TypeName> SortList
        {
            get { return _sortList ?? (_sortList = new ObservableCollection<TypeName>()); }
            set
            {
                _sortList = value;
                RaisePropertyChanged("SortList");
            }
        }

        public DataPage<DishCookingModel> Page
        {
            get { return _page ?? (_page = new DataPage<DishCookingModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public DataPage<DishCookingModel> ExportPage
        {
            get { return _exportPage ?? (_exportPage = new DataPage<DishCookingModel>()); }
            set
            {
                _exportPage = value;
                RaisePropertyChanged("ExportPage");
            }
        }
        #endregion

    }
}
