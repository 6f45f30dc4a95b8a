/*
 * Backs the discount-setting list: it loads the user's business sites into a site filter, then
 * queries discounts page by page, filtered by site, discount type, date range and whether disabled
 * rows are included. Each command is created lazily once and calls one method; add and modify open
 * AddDiscountView and reload afterwards, state toggling and delete send the selected row's Id with
 * a new State to UpdateDiscountState, and search reloads page 1. Refresh reads the filter
 * properties at load time and writes the whole query into the DiscountModel it is given, so
 * callers only supply a fresh model and a page index. Init must have filled SiteCodeList first,
 * because the all-sites filter is built from it.
 */
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
namespace MELREVIO.MarketingManagement.ViewModel
{
    public class DiscountSetManagementViewVM : BaseViewModel
    {
        /// <summary>
        /// A plain field: Refresh sets and clears it, but it raises no change notification and
        /// nothing outside the class can read it.
        /// </summary>
        bool IsBusy;

        /// <summary>
        /// 新增命令
        /// </summary>
        private RelayCommand _addCommand;
        public RelayCommand AddCommand
        {
            get
            {
                // The command parameter is ignored; the delegate is created on first read and
                // reused afterwards.
                return _addCommand ?? (_addCommand = new RelayCommand((param) => AddCommandMethod()));
            }
        }

        public void AddCommandMethod()
        {
            // An empty model with the true flag opens the dialog for a new record, in contrast to
            // the selected row with false in ModifyCommandMehtod.
            AddDiscountView AddDiscountView_Frm = new AddDiscountView(new DiscountModel(), true);
            AddDiscountView_Frm.ShowDialog();
            // Reloads page 1 once ShowDialog returns; Refresh overwrites HotelCode with the same
            // user hotel code anyway.
            Refresh(new DiscountModel() { HotelCode = StockUsers.GetStockUser().HotelCode }, 1);
        }

        private RelayCommand _SaveCommand;

        /// <summary>
        /// 修改命令
        /// </summary>
        private RelayCommand _modifyCommand;
        public RelayCommand ModifyCommand
        {
            get
            {
                return _modifyCommand ?? (_modifyCommand = new RelayCommand((param) => ModifyCommandMehtod()));
            }
        }

        public void ModifyCommandMehtod()
        {
            // SelectedDiscountItem is never null because its getter creates a placeholder, so the
            // dialog opens even when no row is selected.
            AddDiscountView AddDiscountView_Frm = new AddDiscountView(SelectedDiscountItem, false);
            AddDiscountView_Frm.ShowDialog();
            // Stays on the page that was showing, read from the current Page's PageUtil.
            Refresh(new DiscountModel() { HotelCode = StockUsers.GetStockUser().HotelCode }, Page.PageUtil.PageIndex);
        }
        /// <summary>
        /// 修改状态命令
        /// </summary>
        private RelayCommand _modifyStateCommand;
        public RelayCommand ModifyStateCommand
        {
            get
            {
                return _modifyStateCommand ?? (_modifyStateCommand = new RelayCommand(
                    (param) =>
                    {
                        ModifyStateCom();
                    }));
            }
        }
        public void ModifyStateCom()
        {
            try
            {
                // Returns quietly when the selected row has no Id.
                if (SelectedDiscountItem.Id == null)
                {
                    return;
                }
                // The request holds only Id and the new State; XOR with 1 swaps 0 and 1, so 0
                // becomes 1 and 1 becomes 0, while a null State stays null.
                DiscountModel discountInfo = new DiscountModel()
                {
                    Id = SelectedDiscountItem.Id,
                    State = (SelectedDiscountItem.State ^ 1),
                };
                discountInfo.Modifier = StockUsers.GetStockUser().UserId;
                var result = MarketingConnect.UpdateDiscountState(discountInfo);
                // The service returns a message string; only text equal to
                // MarketingConstants.SUCCESS counts as success and is shown as such, any other
                // text is shown as a warning.
                if (result.Equals(MarketingConstants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(result);
                    Refresh(new DiscountModel(), Page.PageUtil.PageIndex);
                }
                else
                {
                    NotificationShow.ShowWarningBox(result);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private RelayCommand _stateCheckCommand;
        public ICommand stateCheckCommand
        {
            get { return _stateCheckCommand ?? (_stateCheckCommand = new RelayCommand((parm) => stateCheckCommandMethod())); }
        }

        public void stateCheckCommandMethod()
        {
            // Refresh reads CheckState, so reloading the current page applies the new setting
            // immediately.
            Refresh(new DiscountModel(), Page.PageUtil.PageIndex);
        }

        /// <summary>
        /// 删除命令
        /// </summary>
        private RelayCommand _deleteCommand;
        public RelayCommand DeleteCommand
        {
            get
            {
                return _deleteCommand ?? (_deleteCommand = new RelayCommand((param) => DeleteCommandMethod()));
            }
        }

        public void DeleteCommandMethod()
        {
            // Same early return as ModifyStateCom when there is no Id, checked before the user is
            // asked.
            if (SelectedDiscountItem.Id == null) return;

            // Any dialog result other than true, including null, cancels.
            if (UMessageBox.Show(MarketingConstants.TOOLTIPTITLE,MarketingConstants.TOOLTIPDEL) != true) return;
            // Deletion is sent as a state update with State -1 through the same service call the
            // enable/disable toggle uses.
            var delState = new DiscountModel()
            {
                Id = SelectedDiscountItem.Id,
                State = -1,
            };
            delState.Modifier = StockUsers.GetStockUser().UserId;
            var result = MarketingConnect.UpdateDiscountState(delState);
            if (result.Equals(MarketingConstants.SUCCESS))
            {
                NotificationShow.ShowSuccessBox(result);
                Refresh(new DiscountModel(), Page.PageUtil.PageIndex);
            }
            else
            {
                NotificationShow.ShowWarningBox(result);
            }
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        private RelayCommand _searchCommand;
        public RelayCommand SearchCommand
        {
            get
            {
                return _searchCommand ?? (_searchCommand = new RelayCommand((param) => SearchCommandMehtod()));
            }
        }

        public void SearchCommandMehtod()
        {
            // A new search always starts at page 1.
            Refresh(new DiscountModel(), 1);
        }
        #region 属性

        /// <summary>
        /// 是否查看禁用
        /// </summary>
        private bool _CheckState;
        /// <summary>
        /// When true, Refresh sends IsShowForbid 0 with no State; when false, IsShowForbid null
        /// with State 0.
        /// </summary>
        public bool CheckState
        {
            get { return _CheckState; }
            set
            {
                _CheckState = value;
                RaisePropertyChanged("CheckState");
            }
        }
        private DateTime? _beginTime;
        /// <summary>
        /// Left null, Refresh substitutes MarketingConstants.MinTime here, and EndTime likewise
        /// becomes MarketingConstants.MaxTime.
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set
            {
                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        private List<string> _dishcountTypeList;
        public List<string> DiscountTypeList
        {
            get { return _dishcountTypeList ?? (_dishcountTypeList = new List<string>()); }
            set
            {
                _dishcountTypeList = value;
                RaisePropertyChanged("DiscountTypeList");
            }
        }
        /// <summary>
        /// 所选类型
        /// </summary>
        private string _selectedDiscountType;
        public string SelectedDiscountType
        {
            get { return _selectedDiscountType; }
            set
            {
                _selectedDiscountType = value;
                RaisePropertyChanged("SelectedDiscountType");
            }
        }

        /// <summary>
        /// 查询的结果集
        /// </summary>
        private ObservableCollection<DiscountModel> _discountList;
        public ObservableCollection<DiscountModel> DiscountList
        {
            get { return _discountList ?? (_discountList = new ObservableCollection<DiscountModel>()); }
            set
            {
                _discountList = value;
                RaisePropertyChanged("DiscountList");
            }
        }


        /// <summary>
        /// 选中项
        /// </summary>
        private DiscountModel _selectedDiscountItem;
        public DiscountModel SelectedDiscountItem
        {
            // The placeholder keeps SelectedDiscountItem.Id readable in the command methods when
            // nothing is selected.
            get { return _selectedDiscountItem ?? (_selectedDiscountItem = new DiscountModel()); }
            set
            {
                _selectedDiscountItem = value;
                RaisePropertyChanged("SelectedDiscountItem");
            }
        }

        /// <summary>
        /// 营业点列表
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        /// <summary>
        /// 选中的营业点
        /// </summary>
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // After Init this points to the inserted first entry whose SiteCode is null, which
            // StrSiteCode treats as all permitted sites.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// 营业点编码list   针对除去无权限的切换枚举
        /// </summary>
        private List<string> _siteCodeList;
        public List<string> SiteCodeList
        {
            // The first read assigns through the setter, so it also raises a SiteCodeList change
            // notification.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }
        /// <summary>
        /// 排序列表
        /// </summary>
        private ObservableCollection<TypeName> _sortList;
        public ObservableCollection<TypeName> SortList
        {
            get { return _sortList ?? (_sortList = new ObservableCollection<TypeName>()); }
            set
            {
                _sortList = value;
                RaisePropertyChanged("SortList");
            }
        }
        /// <summary>
        /// 分页
        /// </summary>
        private DataPage<DiscountModel> _page;
        public DataPage<DiscountModel> Page
        {
            get
            {
                return _page ?? (_page = new DataPage<DiscountModel>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        private DataPage<DiscountModel> _exportPage;
        public DataPage<DiscountModel> ExportPage
        {
            get
            {
                return _exportPage ?? (_exportPage = new DataPage<DiscountModel>());
            }
            set
            {
                _exportPage = value;
                RaisePropertyChanged("ExportPage");
            }
        }

        #endregion
        /// <summary>
        /// 初始化构造函数
        /// </summary>
        public DiscountSetManagementViewVM()
        {
            // Init runs first so the site list and selection exist; the constructor itself runs no
            // discount query.
            Init();
            DiscountTypeList = new List<string>() { "全部", "全单折扣", "方案折扣" };
            // This text matches no case in TypeStrToInt, so the default type filter is null.
            this.SelectedDiscountType = "全部";
        }
        /// <summary>
        /// 页面初始化方法
        /// </summary>
        private void Init()
        {
            try
            {
                YUSubjectionBusiness subBusiness = new YUSubjectionBusiness();
                // Sites are looked up with the current user's UserId as BusinessCode, BusinessType
                // 1 and State 1, within the user's hotel.
                subBusiness.BusinessCode = StockUsers.GetStockUser().UserId;
                subBusiness.BusinessType = 1;
                subBusiness.HotelCode = StockUsers.GetStockUser().HotelCode;
                subBusiness.State = 1; //添加启用状态过滤
                BusinessSiteInfoList = MarketingConnect.SearchYUSubjectionBusinessForList(subBusiness);
                // Codes are copied before the placeholder is inserted, so SiteCodeList holds only
                // real site codes; each call appends, and only the constructor calls Init.
                BusinessSiteInfoList.ToList().ForEach(x =>
                {
                    SiteCodeList.Add(x.SiteCode);
                });
                // The placeholder at index 0 with a null SiteCode stands for all sites and becomes
                // the default selection.
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部" ,SiteCode=null });
                SelectBusinessSiteInfo = BusinessSiteInfoList.First();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 页面刷新
        /// </summary>
        /// <param name="pageindex">传入的参数</param>
        public void Refresh(DiscountModel discountModel, int pageindex)
        {
            try
            {
                // IsBusy is set here and cleared in the completion delegate.
                IsBusy = true;
                AsyncLoadData ld = new AsyncLoadData();
                ld.LoadData(() =>
                {
                    {
                        #region MyRegion

                        // Filter values are read when the loading delegate runs, not when Refresh
                        // is called, and are written into the caller's model, which is changed in
                        // place.
                        if (CheckState == true)
                        {
                            discountModel.IsShowForbid = 0;
                            discountModel.State = null;
                        }
                        else
                        {
                            discountModel.IsShowForbid = null;
                            discountModel.State = 0;
                        }
                        discountModel.HotelCode = StockUsers.GetStockUser().HotelCode;
                        // WhereSietCode takes the quoted code list from StrSiteCode and
                        // DiscountType the number from TypeStrToInt.
                        discountModel.WhereSietCode = StrSiteCode();
                        discountModel.DiscountType = TypeStrToInt();
                        discountModel.BeginTime = BeginTime == null ? MarketingConstants.MinTime : BeginTime;
                        discountModel.EndTime = EndTime == null ? MarketingConstants.MaxTime : EndTime;
                        // PageUtil is built with 1 and then PageIndex is overwritten with
                        // pageindex, using MarketingConstants.PageSize; the result replaces both
                        // Page and DiscountList.
                        Page = MarketingConnect.SelectDiscountForList(discountModel, new PageUtil(1) { PageIndex = pageindex, Pagesize = MarketingConstants.PageSize });
                        DiscountList = Page.List;
                        #endregion
                    }

                }, () =>
                {
                    //页面事件在此进行赋值
                    IsBusy = false;
                });
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string StrSiteCode()
        {
            // Returns codes wrapped in single quotes and joined by commas. With SiteCodeList
            // holding A01 and B02 and the all-sites entry selected, the result is 'A01','B02'; an
            // empty list gives '' and a selected site A01 gives 'A01'.
            string str = "";
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                str = "'" + string.Join("','", SiteCodeList) + "'";
            }
            else
            {
                str = "'" + SelectBusinessSiteInfo.SiteCode + "'";
            }
            return str;
        }


        // DiscountType: 折扣类型（0：全单折扣；1：方案折扣）

        private int? TypeStrToInt()
        {
            int? type = null;
            // Matches the selected text exactly: the second DiscountTypeList entry gives 0, the
            // third gives 1, and "全部", null or any other text gives null.
            switch (SelectedDiscountType)
            {
                case "全单折扣":
                    type = 0;
                    break;
                case "方案折扣":
                    type = 1;
                    break;
                default:
                    type = null;
                    break;
            }
            return type;
        }
    }
}
