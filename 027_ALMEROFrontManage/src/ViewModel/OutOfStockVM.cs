/*
 * Backs a screen for managing sold-out dishes for the current hotel and site. It holds three bound
 * collections: on-shelf dishes, dish types and sell-out records. Dish queries go through Search,
 * which reads SearchText and an optional type code. InitList rebuilds the type list, loads
 * sell-outs through AsyncLoadData and ends with Search. Every command that changes sell-outs (a
 * modal dialog, a single-dish delete, or a delete for the whole site) calls InitList afterwards so
 * the bound collections are replaced. A "RefreshDish" messenger string also triggers Search.
 */
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using RelayCommand = MELREVIO.Shared.BaseModel.RelayCommand;

namespace ALMERO.FrontManage.ViewModel
{
    public class OutOfStockVM : BaseViewModel
    {
        /// <summary>
        /// Read by Search as the dish name filter; setting it does not run a query by itself.
        /// </summary>
        private string _SearchText;
        private bool _IsBusy;
        public OutOfStockVM()
        {
            // InitList also ends with Search, so dishes are queried twice during construction.
            Search();
            InitList();
            // The handler ignores every string except "RefreshDish".
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "RefreshDish")
                {
                    Search();
                }
            });
        }
        private void InitList()
        {
            //获取所有分类
            ObservableCollection<DishTypeModel> typelist = new ObservableCollection<DishTypeModel>();
            // Added before the service results so it always sits at index 0; only TypeName is set,
            // so its other fields keep their defaults.
            typelist.Add(new DishTypeModel() { TypeName = "所有分类" });
            // Only types with IsDelete 0 for the user's site code are added.
            ALMERO.Services.ServiceConnect.SysConnect.SearchDishType(new DishTypeModel() { IsDelete = 0, SiteCode = Common.User.GetSiteCode().SiteCode }).ToList().ForEach(x =>
            {
                typelist.Add(x);
            });
            DishTypelList = typelist;

            //查询售罄的数据
            var asycExec = new AsyncLoadData();
            // SellOutList is assigned inside the doing delegate, and the done delegate clears
            // IsBusy.
            asycExec.LoadData(doing: () =>

                 SellOutList = ALMERO.Services.ServiceConnect.FrontConnect.SearchSellOutForList(new YUSellout()
                 {

                     CreateTime = DateTime.Now,
                     HotelCode = Common.User.GetSiteCode().HotelCode,
                     SiteCode = Common.User.GetSiteCode().SiteCode
                 }).ToObservableCollection()
                 , done: () =>
                 {
                     IsBusy = false;
                 }
                 );
            // Every caller of InitList therefore also reloads the dish list.
            Search();
        }
        //查询数据库
        public void Search(string code = null)
        {
            // For example, SearchText "x" with code null filters by name across all types. Results
            // are limited to dishes with IsDelete 0 and IsHitShelve 1 in the user's hotel and
            // site.
            var model = ALMERO.Services.ServiceConnect.SysConnect.SelectDishTable(new DishModel()
            {
                HotelCode = Common.User.GetSiteCode().HotelCode,
                SiteCode = Common.User.GetSiteCode().SiteCode,
                DishName = SearchText,
                DishTypeCode = code,
                IsDelete = 0,
                IsHitShelve = 1
            });
            // Replaces the collection instance instead of clearing it, so the DishList setter
            // raises the change notification.
            DishList = model.ToObservableCollection();
        }
        //对数据进行赋值，
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                // Raises the notification on every set, even when the value is unchanged.
                RaisePropertyChanged(nameof(SearchText));
            }
        }
        //数据绑定
        private ObservableCollection<SelectDishInfoModel> _DishList = new ObservableCollection<SelectDishInfoModel>();
        /// <summary>
        /// 带删除字段的菜类
        /// </summary>
        public ObservableCollection<SelectDishInfoModel> DishList
        {
            get { return _DishList; }
            set { _DishList = value; RaisePropertyChanged(nameof(DishList)); }
        }
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Skips the notification when the value has not changed.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged(nameof(IsBusy));
                }
            }
        }
        private ObservableCollection<YUSellout> _sellOutList;
        /// <summary>
        /// 售罄数据
        /// </summary>
        public ObservableCollection<YUSellout> SellOutList
        {
            get { return _sellOutList; }
            set
            {
                _sellOutList = value;
                RaisePropertyChanged(nameof(SellOutList));
            }
        }
        private ObservableCollection<DishTypeModel> _dishTypelList;
        /// <summary>
        /// 菜类名称
        /// </summary>
        public ObservableCollection<DishTypeModel> DishTypelList
        {
            get
            {
                // Created lazily so bindings never see null before InitList runs; this path raises
                // no notification.
                return _dishTypelList ?? (_dishTypelList = new ObservableCollection<DishTypeModel>());
            }
            set
            {
                _dishTypelList = value;
                RaisePropertyChanged(nameof(DishTypelList));
            }
        }

        #region 查询菜类
        private RelayCommand _SelectDishComm;
        public ICommand SelectDishComm
        {
            get
            {
                // The command is cached after the first read, and its parameter is ignored, so
                // Search always runs without a type code.
                return _SelectDishComm ?? (_SelectDishComm = new RelayCommand(param => this.SelectDishCom()));

            }
        }
        /// <summary>
        /// 查询菜品
        /// </summary>
        public void SelectDishCom()
        {
            Search();
        }
        /// <summary>
        /// Expression-bodied, so each read builds a new command instance.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> SetGQComm => new GalaSoft.MvvmLight.Command.RelayCommand<object>(clickMethod);
        private void clickMethod(object o)
        {
            // The as cast yields null for a non-string parameter instead of throwing.
            var win = new ChildView.SetGQView(o as string);
            // ShowDialog blocks until the dialog closes, so the InitList call after it picks up
            // the dialog's changes.
            win.ShowDialog();
            InitList();
        }
        #endregion

        #region 重新加载
        private RelayCommand _RefreshComm;
        public ICommand RefreshComm
        {
            get
            {
                return _RefreshComm ?? (_RefreshComm = new RelayCommand(param => this.ComfirmMethod()));

            }
        }
        private void ComfirmMethod()
        {
            InitList();
        }
        #endregion

        #region 取消
        private RelayCommand _CancleComm;
        public ICommand CancleComm
        {
            get
            {
                return _CancleComm ?? (_CancleComm = new RelayCommand(param => this.cancleMethod()));

            }
        }
        private void cancleMethod()
        {
            // No DishCode is set; the request carries only hotel, site and the full current
            // timestamp.
            ALMERO.Services.ServiceConnect.FrontConnect.DeleteSellOut(new YUSellout()
            {
                HotelCode = Common.User.GetSiteCode().HotelCode,
                SiteCode = Common.User.GetSiteCode().SiteCode,
                CreateTime = DateTime.Now
            });
            InitList();
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改售罄
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> UpdateSellOutCom => new GalaSoft.MvvmLight.Command.RelayCommand<object>(execUp);
        private void execUp(object o)
        {
            var win = new ChildView.SetGQView(o as string);
            win.ShowDialog();
            //刷新
            Search();
            // InitList also ends with Search, so dishes are loaded again after the types and
            // sell-outs.
            InitList();
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除售罄
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> DeleteSellOutCom => new GalaSoft.MvvmLight.Command.RelayCommand<object>(execDel);
        private void execDel(object o)
        {
            // A direct cast, so a non-string parameter throws InvalidCastException, while null
            // passes through.
            var code = (string)o;
            // CreateTime here is today's date at midnight, unlike the full timestamp sent by
            // cancleMethod.
            ALMERO.Services.ServiceConnect.FrontConnect.DeleteSellOut(new YUSellout()
            {
                DishCode = code,
                CreateTime = DateTime.Now.Date,
                HotelCode = Common.User.GetSiteCode().HotelCode,
                SiteCode = Common.User.GetSiteCode().SiteCode
            });
            //刷新
            Search();
            InitList();
        }
        #endregion
    }
}
