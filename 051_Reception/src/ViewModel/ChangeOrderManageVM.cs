/*
 * Drives a change-order management screen: it offers period and operator filters, queries change
 * orders page by page and reloads after a new one is added. The constructor calls Refresh, which
 * fills the period choices and the operator list, selects the defaults and runs Search. Search
 * turns the selected period into a creation-time range and builds a THChangeOrder filter from the
 * operator and check-in name. It loads the result into Page and ChangeOrderList through
 * AsyncLoadData while IsBusy is set. Both commands end in Search, starting again from the
 * configured first page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common.Command;
using Model;
using System.Windows.Input;
using Reception.ChangeOrderView;
using Common.ViewModelBase;
using Common;
using MELREVIO.Server.Models.Utils;
using System.Windows;
using Model.Common;
using Model.HotelModels;
namespace Reception.ViewModel
{
    /// <summary>
    /// 功  能: 换单管理逻辑类实现.
    /// </summary>
    public class ChangeOrderManageVm : BaseViewModel, INotifyPropertyChanged
    {
        #region 字段

        /// <summary>
        /// 添加换单命令.
        /// </summary>
        private RelayCommand _AddCommand;
        /// <summary>
        /// 查询命令.
        /// </summary>
        private RelayCommand _SearchCommand;
        /// <summary>
        /// 操作员.
        /// </summary>
        private string opartor;
        /// <summary>
        /// 换单时间字段.
        /// </summary>
        private ObservableCollection<RecordDate> _changeOrderTime;
        /// <summary>
        /// 选中的换单时间字段.
        /// </summary>
        private RecordDate _selectedChangeOrderTime;
        /// <summary>
        /// 更多/收起文本字段.
        /// </summary>
        private string _isremark = "更多>>";
        /// <summary>
        /// 是否换单字段.
        /// </summary>
        private bool _isChangeOrder = false;
        /// <summary>
        /// 入住人.
        /// </summary>
        private string _checkInName;
        /// <summary>
        /// 操作员列表.
        /// </summary>
        private ObservableCollection<THUser> _UserList;
        /// <summary>
        /// 换单管理列表.
        /// </summary>
        private ObservableCollection<THChangeOrder> _ChangeOrderList;
        /// <summary>
        /// 选中的换单管理模型.
        /// </summary>
        private THChangeOrder _SelectedChangeOrderItem;
        /// <summary>
        /// 选中的操作员.
        /// </summary>
        private THUser _selectUserItem = new THUser();
        /// <summary>
        /// 请求数据模型.
        /// </summary>
        private DataPage<THChangeOrder> _page;
        #endregion 结束--字段

        #region 构造函数
        /// <summary>
        /// 初始化ChangeOrderManageVm类的新实例.
        /// </summary>
        public ChangeOrderManageVm()
        {
            // Refresh fills the filter choices and runs the first search, so the list is loaded as
            // soon as the view model exists; its user query is a direct service call made during
            // construction.
            Refresh();
        } 
        #endregion

        #region 命令
        /// <summary>
        /// 添加命令.
        /// </summary>
        public ICommand AddCommand
        {

            get
            {
                // The command is created on first read and cached in the field, so every binding
                // gets the same instance; the command parameter is ignored.
                return _AddCommand ??
                    (_AddCommand = new RelayCommand(
                        param =>
                        {
                            _AddCom();
                        }));
            }
        }
        /// <summary>
        /// 添加命令的执行.
        /// </summary>
        private void _AddCom()
        {
            // ShowDialog blocks until the add window closes, so the list is reloaded only after
            // the dialog is gone, starting again from Constants.PageIndex.
            AddChangeOrder window = new AddChangeOrder();
            window.ShowDialog();
            this.Search(Constants.PageIndex, Constants.Pagesize);
        }


        /// <summary>
        /// 搜索命令.
        /// </summary>
        public ICommand SearchCommand
        {

            get
            {
                return _SearchCommand ??
                    (_SearchCommand = new RelayCommand(
                        param =>
                        {
                            _SearchCom();
                        }));
            }
        }
        /// <summary>
        /// 搜索命令的执行.
        /// </summary>
        private void _SearchCom()
        {
            // Searching always restarts from Constants.PageIndex and Constants.Pagesize rather
            // than from the page currently shown.
            this.Search(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 搜索方法.
        /// </summary>
        /// <param name="pageindex">页号.</param>
        /// <param name="pagesize">每页数量.</param>
        public void Search(int pageindex, int pagesize)
        {
            // The default range runs from today's midnight to the next midnight. The branches
            // below only move or clear it, so the Orderdate16 branch and any selection matching
            // none of the constants keep this range.
            DateTime? begintime = DateTime.Now.Date;
            DateTime? endtime = begintime.Value.AddHours(24);
            // IsBusy is set before the load starts and is cleared only by the second delegate
            // handed to LoadData.
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
                {
                    // The range is chosen inside the work delegate, so it reads
                    // SelectedChangeOrderTime when the load runs; begintime and endtime are
                    // captured locals that the branches overwrite.
                    if (SelectedChangeOrderTime.Date == Constants.Orderdate7)
                    {
                        // Null bounds send no creation-time limit at all.
                        begintime = null;
                        endtime = null;
                    }
                    else if (SelectedChangeOrderTime.Date == Constants.Orderdate16)
                    {

                    }
                    else if (SelectedChangeOrderTime.Date == Constants.Orderdate2)
                    {
                        // Shifts both bounds back one day: today 00:00 to tomorrow 00:00 becomes
                        // yesterday 00:00 to today 00:00.
                        begintime = begintime.Value.AddDays(-1);
                        endtime = endtime.Value.AddDays(-1);
                    }
                    else if (SelectedChangeOrderTime.Date == Constants.Orderdate13)
                    {
                        // dayOffset counts days since Monday, because DayOfWeek numbers Sunday as
                        // 0. A Wednesday (3) gives (3+6)%7 = 2 and a Sunday (0) gives 6, so
                        // begintime becomes this week's Monday and endtime the following Monday.
                        int dayOffset = (System.Convert.ToInt32(begintime.Value.DayOfWeek) + 6) % 7;
                        begintime = begintime.Value.AddDays(-dayOffset);
                        endtime = begintime.Value.AddDays(7);
                    }
                    else if (SelectedChangeOrderTime.Date == Constants.Orderdate15)
                    {
                        // Uses the same Monday offset plus seven more days, giving last week's
                        // Monday up to this week's Monday; on a Wednesday begintime moves back 2 +
                        // 7 = 9 days.
                        int dayOffset = (System.Convert.ToInt32(begintime.Value.DayOfWeek) + 6) % 7;
                        begintime = begintime.Value.AddDays(-dayOffset - 7);
                        endtime = begintime.Value.AddDays(7);
                    }
                    // The "全部" placeholder that Refresh puts first in UserList means no operator
                    // filter, so it is sent as a null Creater; any other choice filters by that
                    // user's Name.
                    opartor = SelectUserItem.Name == "全部" ? null : SelectUserItem.Name;
                    // The filters travel as a THChangeOrder probe holding the creator, the
                    // check-in name as typed and the two time bounds. Paging comes from the
                    // arguments, not from the current Page.
                    Page = ServiceConnect.HotelConnect.SearchHChangeOrder(new THChangeOrder { Creater = opartor, CheckName = CheckInName, CreateTime1 = begintime, CreateTime2 = endtime }, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                    // The shown list is replaced by the page's List, and ChangeOrderList's setter
                    // raises the change notification for the view.
                    ChangeOrderList = Page.List;
                }, () =>
                {
                    IsBusy = false;
                });
        } 
        #endregion 结束--命令

        #region 方法
        /// <summary>
        /// 刷新.
        /// </summary>
        public void Refresh()
        {
            // Clearing first keeps repeated Refresh calls from duplicating the period choices and
            // users.
            ChangeOrderTime.Clear();
            UserList.Clear();
            // Items are added in the order they are shown, and Orderdate16 is then picked as the
            // default selection.
            ChangeOrderTime.Add(new RecordDate{ Date = Constants.Orderdate16 });
            ChangeOrderTime.Add(new RecordDate { Date = Constants.Orderdate2 });
            ChangeOrderTime.Add(new RecordDate { Date = Constants.Orderdate15 });
            ChangeOrderTime.Add(new RecordDate { Date = Constants.Orderdate13 });
            ChangeOrderTime.Add(new RecordDate { Date = Constants.Orderdate7 });
            SelectedChangeOrderTime = ChangeOrderTime.FirstOrDefault(p => p.Date == Constants.Orderdate16);
            // A placeholder user named "全部" always sits at index 0; Search recognises it by that
            // name and drops the operator filter.
            UserList.Add(new THUser { Name = "全部"});
            // Only users matching the logged-in hotel's code, from User.GetHotel().HotelCode,
            // follow the placeholder.
            foreach (var item in ServiceConnect.WareHouseConnect.SearchHUser(new THUser { HotelCode = User.GetHotel().HotelCode}))
            {
                UserList.Add(item);
            }
            // Selecting the placeholder before searching gives an unfiltered first load for the
            // default period.
            SelectUserItem = UserList.First();
            this.Search(Constants.PageIndex, Constants.Pagesize);
        } 
        #endregion 结束--方法

        #region 属性
        /// <summary>
        /// 获取或设置换单时间属性字段值.
        /// </summary>
        public ObservableCollection<RecordDate> ChangeOrderTime
        {
            // Lazy creation keeps Refresh's Clear and Add calls from hitting null. Replacing the
            // whole collection goes through the setter's notification, while added items rely on
            // the collection's own events.
            get { return _changeOrderTime ?? (_changeOrderTime=new ObservableCollection<RecordDate>()); }
            set { _changeOrderTime = value; RaisePropertyChanged("ChangeOrderTime"); }
        }

        /// <summary>
        /// 获取或设置换单时间当前选中项属性字段值.
        /// </summary>
        public RecordDate SelectedChangeOrderTime
        {
            // When nothing is selected, a fresh empty RecordDate is stored and returned, so Search
            // never reads Date from null.
            get { return _selectedChangeOrderTime ?? (_selectedChangeOrderTime = new RecordDate()); }
            set { _selectedChangeOrderTime = value; RaisePropertyChanged("SelectedChangeOrderTime"); }
        }

        /// <summary>
        /// 获取或设置更多!=更多<<属性字段值.
        /// </summary>
        public string IsRemark
        {
            get { return _isremark; }

            set { _isremark = value; RaisePropertyChanged("IsRemark"); }

        }

        /// <summary>
        /// 获取或设置是换单属性字段值.
        /// </summary>
        public bool IsChangeOrder
        {
            get { return _isChangeOrder; }
            set { _isChangeOrder = value; RaisePropertyChanged("IsChangeOrder"); }
        }

        /// <summary>
        /// 获取或设置入住人属性字段值.
        /// </summary>
        public string CheckInName
        {
            get { return _checkInName; }
            set { _checkInName = value; RaisePropertyChanged("CheckInName"); }
        }

        /// <summary>
        /// 获取或设置操作员列表属性字段值.
        /// </summary>
        public ObservableCollection<THUser> UserList
        {
            get { return _UserList ?? (_UserList = new ObservableCollection<THUser>()); }
            set { _UserList = value; RaisePropertyChanged("UserList"); }
        }

        /// <summary>
        /// 获取或设置当前选中操作员属性字段值.
        /// </summary>
        public THUser SelectUserItem
        {
            // Unlike the list properties this getter has no fallback; the field starts as an empty
            // THUser until Refresh selects the placeholder.
            get { return _selectUserItem; }
            set { _selectUserItem = value; RaisePropertyChanged("SelectUserItem"); }
        }

        /// <summary>
        /// 获取或设置换单列表属性字段值.
        /// </summary>
        public ObservableCollection<THChangeOrder> ChangeOrderList
        {
            get { return _ChangeOrderList ?? (_ChangeOrderList = new ObservableCollection<THChangeOrder>()); }
            set { _ChangeOrderList = value; RaisePropertyChanged("ChangeOrderList"); }
        }

        /// <summary>
        /// 获取或设置选中换单属性字段值.
        /// </summary>
        public THChangeOrder SelectedChangeOrderItem
        {
            // Returns and stores an empty THChangeOrder instead of null when no row is selected.
            get { return _SelectedChangeOrderItem ?? (_SelectedChangeOrderItem = new THChangeOrder()); }
            set { _SelectedChangeOrderItem = value; RaisePropertyChanged("SelectedChangeOrderItem"); }
        }
        /// <summary>
        /// 获取或设置请求数据模型属性字段值.
        /// </summary>
        public DataPage<THChangeOrder> Page
        {
            // Until the first search finishes, Page is an empty DataPage rather than null.
            get { return _page ?? (_page = new DataPage<THChangeOrder>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        } 
        #endregion 结束--属性
    }
}
