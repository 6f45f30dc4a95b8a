/*
 * Drives a paged list of dish standard cost cards, filtered by restaurant site, dish name, dish
 * category and whether off-shelf dishes are shown. Construction loads the user's sites and the
 * categories for those sites, each list led by an "all" (全部) entry, then fetches page 1. Search,
 * edit and successful delete all end in Refresh(1), which queries the service on a background task
 * behind a busy overlay. The site filter reaches the service as the quoted, comma-separated string
 * that StrSiteCode builds.
 */
using ALMERO.Common;
using ALMERO.Common.Control;
using ALMERO.SvcModel.CostCard;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    public class StandardCostCardManagementModel : BaseViewModel
    {
        #region 属性

        /// <summary>
        /// Last page result from the service; StandardCostCardList is taken from its List.
        /// </summary>
        private DataPage<SvcModel.CostCard.StandardCostCardModel> _page;
        public DataPage<SvcModel.CostCard.StandardCostCardModel> Page
        {
            get { return _page ?? (_page = new DataPage<SvcModel.CostCard.StandardCostCardModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// Init must run before Refresh so the site and category selections exist.
        /// </summary>
        public StandardCostCardManagementModel()
        {
            Init();
            Refresh(1);
        }
        #endregion

        #region 命令

        /// <summary>
        /// 编辑
        /// </summary>
        public ICommand EditCommand
        {
            get
            {
                return _editCommand ??
                       (_editCommand = new RelayCommand<ALMERO.SvcModel.CostCard.StandardCostCardModel>(EditFunc));
            }
        }
        private ICommand _editCommand;

        /// <summary>
        /// 删除
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                return _deleteCommand ??
                       (_deleteCommand = new RelayCommand<ALMERO.SvcModel.CostCard.StandardCostCardModel>(DeleteFunc));
            }
        }
        private ICommand _deleteCommand;

        /// <summary>
        /// The parameter is ignored; each search restarts at page 1.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return _searchCommand ??
                       (_searchCommand = new RelayCommand<object>(SearchFunc));
            }
        }
        private ICommand _searchCommand;
        #endregion

        #region 初始化

        //餐厅选择
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;

        /// <summary>
        /// A null SiteCode here means the "all" entry. Changing the selection does not reload
        /// categories or cards by itself.
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");

            }
        }
        private YUSubjectionBusiness _selectBusinessSiteInfo;

        /// <summary>
        /// Codes of every site linked to the user, excluding "all"; StrSiteCode joins them when
        /// "all" is selected. The getter creates the list through the setter, so the first read
        /// raises a change notification.
        /// </summary>
        public List<string> SiteCodeList
        {
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }
        private List<string> _siteCodeList;
       
        public string DishNameTxt
        {
            get { return _dishNameTxt; }
            set
            {
                _dishNameTxt = value;
                RaisePropertyChanged("DishNameTxt");
            }
        }
        private string _dishNameTxt;

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Sites are those linked to the current user id with BusinessType 1 in the user's
            // hotel.
            BusinessSiteInfoList =
                ALMERO.Services.ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(
                    new YUSubjectionBusiness()
                    {
                        BusinessCode = ALMERO.Common.User.GetUser().UserId,
                        BusinessType = 1,
                        HotelCode = ALMERO.Common.User.GetUser().HotelCode
                    });
            // Codes are collected before "all" is inserted, so its null code never enters
            // SiteCodeList.
            BusinessSiteInfoList.ToList().ForEach(x =>
            {
                SiteCodeList.Add(x.SiteCode);
            });
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness()
            {
                SiteName = "全部",
                SiteCode = null
            });
            // "all" is selected before DishTypMethod runs because that method's query calls
            // StrSiteCode.
            SelectBusinessSiteInfo = BusinessSiteInfoList.First();


            DishTypMethod();

        }

        /// <summary>
        /// Runs the query on a new task so the caller returns at once. An unchecked IsChecked sends
        /// 1 as the off-shelf filter; a checked one sends null. The page size comes from
        /// Constants.PageSize.
        /// </summary>
        public void Refresh(int pageindex)
        {
            Task task = new Task(() =>
            {
                int? isShowHitShelveDish = null;
                if (!IsChecked)
                {
                    isShowHitShelveDish = 1;

                }
                // The flag is set inside the task and cleared in finally, so the overlay goes away
                // even when the query throws.
                IsBusy = true;
                try
                {
                Page = ALMERO.Services.ServiceConnect.SysConnect.SearchDishStandardCostCardDishItems(new ALMERO.SvcModel.CostCard.StandardCostCardModel
                {
                    HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                    WhereSietCode= StrSiteCode(),
                    DishName=DishNameTxt,
                    DishTypeCode=SelectDishType.TypeCode,
                    IsShowHitShelveDish= isShowHitShelveDish
                },
                           new SvcModel.PageSplit.PageUtil(1)
                           {
                               PageIndex = pageindex,
                               Pagesize = ALMERO.Common.Constants.PageSize
                           });
                StandardCostCardList = Page.List;
                }
                catch (Exception ex)
                {
                    // The warning box is raised through the dispatcher because the query runs off
                    // the UI thread.
                    Application.Current.Dispatcher.Invoke(new Action(() => NotificationShow.ShowWarningBox(ex.Message)));
                }
                finally
                {
                    IsBusy = false;
                }
            });
            task.Start();
        }

        /// <summary>
        /// Selected site "C" gives "'C'". "all" with site codes A and B gives "'A','B'", and with
        /// no sites at all it gives "''".
        /// </summary>
        private string StrSiteCode()
        {
            string strSiteCode = "";
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                strSiteCode = "'" + string.Join("','", SiteCodeList) + "'";
            }
            else
            {
                strSiteCode = "'" + SelectBusinessSiteInfo.SiteCode + "'";
            }
            return strSiteCode;
        }
        #endregion

        #region 方法
        /// <summary>
        /// Opens the editor modally for the selected StandarCostCardItem and reloads page 1 when it
        /// closes, whatever the outcome.
        /// </summary>
        private void EditFunc(ALMERO.SvcModel.CostCard.StandardCostCardModel model)
        {
            var parent = new ChildWindow.AddOrEditStandardCostCardView(StandarCostCardItem);
            parent.Owner = Application.Current.MainWindow;
            parent.ShowDialog();

            Refresh(1);
        }

        /// <summary>
        /// Asks for confirmation; the comparison with true treats a dismissed dialog as no. The
        /// service deletes by the selected item's DishCode, and only the exact reply "成功" (success)
        /// counts. Any other reply shows the warning that no standard cost card is set.
        /// </summary>
        private void DeleteFunc(ALMERO.SvcModel.CostCard.StandardCostCardModel model)
        {
            var result = UMessageBox.Show("删除提示", "确认要删除改成本卡信息吗？");
            if (result == true)
            {
                string res = ALMERO.Services.ServiceConnect.SysConnect.RemoveStandardCostCard(
                  new ALMERO.SvcModel.CostCard.StandardCostCardModel()
                  {
                      DishCode = StandarCostCardItem.DishCode
                  });
                if (res=="成功")
                {
                    NotificationShow.ShowSuccessBox("成功");
                    Refresh(1);
                }
                else
                {
                    NotificationShow.ShowWarningBox("没有设置标准成本卡");
                }
               
            }
        }

        private void SearchFunc(object o)
        {
            Refresh(1);
        }

        //菜品分类
       
        
        public void DishTypMethod()
        {
            DishTypeList = ALMERO.Services.ServiceConnect.SysConnect.SearchDishType(new ALMERO.SvcModel.Food.DishTypeModel
            {
                IsDelete = 0,
                HotelCode = User.GetUser().HotelCode,
                WhereSietCode= StrSiteCode()
            });
            DishTypeList.Insert(0, new ALMERO.SvcModel.Food.DishTypeModel
            {
                TypeName = "全部",
                TypeCode = null
            });
            SelectDishType = DishTypeList.First();
        }

        /// <summary>
        /// 菜品分类集合
        /// </summary>
        public ObservableCollection<ALMERO.SvcModel.Food.DishTypeModel> DishTypeList
        {
            get { return _dishTypeList ?? (_dishTypeList = new ObservableCollection<ALMERO.SvcModel.Food.DishTypeModel>()); }
            set
            {
                _dishTypeList = value;
                RaisePropertyChanged("DishTypeList");
            }
        }
        private ObservableCollection<ALMERO.SvcModel.Food.DishTypeModel> _dishTypeList;

        /// <summary>
        /// 选中的菜品分类
        /// </summary>
        public ALMERO.SvcModel.Food.DishTypeModel SelectDishType
        {
            // When nothing is selected, the getter returns an empty placeholder, so Refresh can
            // read TypeCode without a null check.
            get
            {
                return _selectDishType ?? (_selectDishType = new ALMERO.SvcModel.Food.DishTypeModel());
            }
            set
            {
                _selectDishType = value;
                RaisePropertyChanged("SelectDishType");
            }
        }
        private ALMERO.SvcModel.Food.DishTypeModel _selectDishType;

        /// <summary>
        /// 菜品集合
        /// </summary>
        public ObservableCollection<ALMERO.SvcModel.CostCard.StandardCostCardModel> StandardCostCardList
        {
            // Assigned from Page.List inside Refresh's background task.
            get { return _StandardCostCardList; }
            set
            {
                _StandardCostCardList = value;
                RaisePropertyChanged("StandardCostCardList");
            }
        }
        private ObservableCollection<ALMERO.SvcModel.CostCard.StandardCostCardModel> _StandardCostCardList;

        /// <summary>
        /// 菜品
        /// </summary>
        public ALMERO.SvcModel.CostCard.StandardCostCardModel StandarCostCardItem
        {
            // The selected row; both edit and delete act on it.
            get { return _StandarCostCardItem; }
            set
            {
                _StandarCostCardItem = value;
                RaisePropertyChanged("StandarCostCardItem");
            }
        }
        private ALMERO.SvcModel.CostCard.StandardCostCardModel _StandarCostCardItem;

        /// <summary>
        /// 遮罩层
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                _IsBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }
        private bool _IsBusy;

        /// <summary>
        /// 是否显示下架菜
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }
        private bool _isChecked;
        #endregion
    }
}
