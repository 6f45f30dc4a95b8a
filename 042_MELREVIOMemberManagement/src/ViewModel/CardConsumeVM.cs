// 补写：首次提交缺少会员卡充值记录 CardConsumeView 的视图模型 CardConsumeVM，按调用方（CardConsumeView：IsFromLink、platform、
// IsShowDateTime、ExcuteSearchCommand(页码, 每页条数, 是否重算)、MemberCardConsumeItem、UndoCharge、RePrintRechargeList，
// 收起更多条件时重置 TuMemberType/TuMemberTypeObc、CardNo、Name、BusinessHotelItem/HotelList、BusinessSourceItem/BusinessSourceList；
// BeInvoiced.Init(TMemberCardConsume) 以选中行开票）写出。查询走本模块 SysConnect.QueryTuMembeCardConsumeList（除此无人调用），
// 撤销充值走 SysConnect.SaveUndoCharge(单号, 操作员, 营业来源, 营业点)，重打照 RechargeActionViewModel 的充值单打印
// （MemberRealPrint.MemberPrint 的 "VipRechargeRenderer"，模板 VipRechargeDoc，单据类型 HYCZD）。
// 时间选项照 016 BreakfastManagementVM 的同一组（全部、当天、昨天、本周、上周、自定义），视图以第 6 项（下标 5）显示日期框。
// 不能知道的：原视图的列与查询条件的全部字段；这里按 TUMember 上同名的字段（卡号、姓名、会员类型、酒店、营业点、起止时间）查询。
// 视图的“查询”按钮走 SearchCommand（按当前条件从第一页查）；选“自定义”而起止日期都空时先填当天，免得立即查出不限日期的全部记录。
// 自定义日期框的可见性存为 bool（属性仍是代码后置所设的 Visibility），视图模型不带 WPF 的值类型字段。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using BusinessConstants = MELREVIO.CommonBusiness.BusinessConstants;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.MemberPrint;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// 会员卡充值记录
    /// </summary>
    public class CardConsumeVM : BaseViewModel
    {
        /// <summary>
        /// 营业来源：1 直营（酒店），2 加盟（餐饮）；为空按 1
        /// </summary>
        public short platform = StockUsers.GetStockUser().BusinessSource ?? (short)1;

        /// <summary>
        /// 当前用户无酒店编码（从连锁管理打开）时为 true：按酒店筛选并显示酒店列
        /// </summary>
        public bool IsFromLink = string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode);

        /// <summary>
        /// Backing field for Page. The getter creates an empty page on first read, so bindings
        /// never see null before the first query returns.
        /// </summary>
        private DataPage<TMemberCardConsume> _page;
        private TMemberCardConsume _memberCardConsumeItem;
        private ObservableCollection<TUMemberType> _tuMemberTypeObc;
        private TUMemberType _tuMemberType;
        private string _cardNo;
        private string _name;
        private ObservableCollection<HHotel> _hotelList;
        private HHotel _businessHotelItem;
        private ObservableCollection<BusinessSourceModel> _businessSourceList;
        private BusinessSourceModel _businessSourceItem;
        private ObservableCollection<string> _timeList;
        private string _selectedTime;
        private DateTime? _beginTime;
        private DateTime? _endTime;
        private bool _isShowDateTime;
        private bool _isBusy;
        private ICommand _searchCommand;

        public CardConsumeVM()
        {
            // “全部”没有类型编码，选它时不按会员类型筛选
            var types = new ObservableCollection<TUMemberType> { new TUMemberType { TypeName = "全部" } };
            // The member types from the service are appended after the "全部" entry, with "散客" left
            // out. This keeps index 0 as the entry that applies no type filter.
            SysConnect.SearchUMemberType(new TUMemberType()).Where(x => x.TypeName != "散客").ToList().ForEach(types.Add);
            TuMemberTypeObc = types;
            // Starts on "全部". Its TypeCode is empty, so BuildFilter sends no member type.
            TuMemberType = TuMemberTypeObc[0];

            if (IsFromLink)
            {
                // This list is used only when there is no hotel code. The leading "全部" entry has
                // no HotelCode, so choosing it leaves the hotel filter null.
                var hotels = new ObservableCollection<HHotel> { new HHotel { Name = "全部" } };
                HotelConnect.SearchHotelList(new HHotel()).ForEach(hotels.Add);
                HotelList = hotels;
                BusinessHotelItem = HotelList.First();
            }
            else
            {
                // Users with a hotel code choose from the hotel's sites instead of from hotels.
                BusinessSourceList = SysConnect.SearchHotelAndSiteForList(new BusinessSourceModel());
                // Preselects the current user's site. If no entry matches, the item is null and
                // BuildFilter sends no SiteCode.
                BusinessSourceItem = BusinessSourceList.FirstOrDefault(x => x.Code == StockUsers.GetStockUser().SiteCode);
            }

            // The order matters: the view shows the date boxes for index 5, which is date5, the
            // custom option handled in BuildFilter.
            TimeList = new ObservableCollection<string>
            {
                BusinessConstants.Alldate, BusinessConstants.date1, BusinessConstants.date2,
                BusinessConstants.date3, BusinessConstants.date4, BusinessConstants.date5
            };
            // The default is date1, the same-day range in BuildFilter. This is not date5, so the
            // setter fills in no dates.
            SelectedTime = BusinessConstants.date1;

            // The first page is loaded as soon as the view model is built.
            ExcuteSearchCommand(Constants.PageIndex, Constants.PageSize, true);
        }

        #region 方法

        /// <summary>
        /// 查询充值记录；服务每页都返回总数，needRefreshCount 只表明条件是否已变（视图翻页时传 false）
        /// </summary>
        public void ExcuteSearchCommand(int pageIndex, int pageSize, bool needRefreshCount)
        {
            // Marks the view busy. Only the completion callback clears it again.
            IsBusy = true;
            // The filter is built before the background work starts, so edits made in the view
            // during the query do not change it.
            var filter = BuildFilter();
            new AsyncLoadData().LoadData(() =>
            {
                // The server receives the page number and page size. A null List in the result
                // becomes an empty collection below.
                var result = SysConnect.QueryTuMembeCardConsumeList(filter, new PageUtil(pageIndex) { Pagesize = pageSize });
                // Page is replaced as a whole, so the grid and the pager update from one change
                // notification.
                Page = new DataPage<TMemberCardConsume>
                {
                    PageUtil = result.pageUtil,
                    List = new ObservableCollection<TMemberCardConsume>(result.List ?? new List<TMemberCardConsume>())
                };
            }, () =>
            {
                // Runs after the load, so the busy state ends however long the query took.
                IsBusy = false;
            });
        }

        /// <summary>
        /// 按界面条件组成查询对象
        /// </summary>
        private TUMember BuildFilter()
        {
            // Blank text fields become null, which means no condition. Other text is trimmed. The
            // "全部" type adds no type code.
            var filter = new TUMember
            {
                CardNo = string.IsNullOrWhiteSpace(CardNo) ? null : CardNo.Trim(),
                Name = string.IsNullOrWhiteSpace(Name) ? null : Name.Trim(),
                MemberType = TuMemberType?.TypeCode
            };
            if (IsFromLink)
            {
                // With no hotel code of its own, the user filters by the chosen hotel. "全部" gives
                // a null code.
                filter.HotelCode = BusinessHotelItem?.HotelCode;
            }
            else
            {
                // A user with a hotel code is always limited to that hotel and filtered by the
                // chosen site.
                filter.HotelCode = StockUsers.GetStockUser().HotelCode;
                filter.SiteCode = BusinessSourceItem?.Code;
            }

            // 起止时间为左闭右开：起为当天 0 点，止为次日 0 点
            DateTime today = DateTime.Now.Date;
            // Counts the days since Monday, with Monday as 0 and Sunday as 6. For Wednesday,
            // DayOfWeek is 3, so (3 + 6) % 7 = 2. For Sunday it is (0 + 6) % 7 = 6.
            int fromMonday = ((int)today.DayOfWeek + 6) % 7;
            if (SelectedTime == BusinessConstants.date1)
            {
                filter.WhereBeginTime = today;
                filter.WhereEndTime = today.AddDays(1);
            }
            else if (SelectedTime == BusinessConstants.date2)
            {
                filter.WhereBeginTime = today.AddDays(-1);
                filter.WhereEndTime = today;
            }
            else if (SelectedTime == BusinessConstants.date3)
            {
                // This week runs from Monday 0:00 to the next Monday 0:00. On a Wednesday,
                // fromMonday is 2: the range starts 2 days back and ends 5 days ahead.
                filter.WhereBeginTime = today.AddDays(-fromMonday);
                filter.WhereEndTime = today.AddDays(7 - fromMonday);
            }
            else if (SelectedTime == BusinessConstants.date4)
            {
                // Last week is the seven days just before this Monday. On a Wednesday the range is
                // from 9 days back to 2 days back.
                filter.WhereBeginTime = today.AddDays(-fromMonday - 7);
                filter.WhereEndTime = today.AddDays(-fromMonday);
            }
            else if (SelectedTime == BusinessConstants.date5)
            {
                filter.WhereBeginTime = BeginTime;
                // The chosen end date counts as a whole day, so it becomes 0:00 of the next day. A
                // null end date sets no upper bound. BeginTime is sent as chosen.
                filter.WhereEndTime = EndTime.HasValue ? EndTime.Value.Date.AddDays(1) : (DateTime?)null;
            }
            // Any selection matching none of the branches above leaves both time bounds unset.
            return filter;
        }

        /// <summary>
        /// 撤销充值
        /// </summary>
        public void UndoCharge(TMemberCardConsume model)
        {
            // Only an explicit confirmation goes on. Any other result of the dialog returns
            // without undoing.
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, "确定撤销卡号【" + model.CardNo + "】的这笔充值？") != true)
            {
                return;
            }
            var user = StockUsers.GetStockUser();
            // The undo is keyed by the record's order number and also sends the current operator,
            // platform and site.
            var result = SysConnect.SaveUndoCharge(model.OrderNo, user.UserId, platform, user.SiteCode);
            if (result == Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                // After a successful undo, the page the user is on is loaded again instead of
                // jumping back to the first page.
                ExcuteSearchCommand(Page.PageUtil.PageIndex, Constants.PageSize, false);
            }
            else
            {
                // An empty reply from the server is shown as the generic failure text.
                NotificationShow.ShowWarningBox(string.IsNullOrEmpty(result) ? Constants.Failure : result);
            }
        }

        /// <summary>
        /// 重打充值单
        /// </summary>
        public void RePrintRechargeList(TMemberCardConsume model)
        {
            var user = StockUsers.GetStockUser();
            // 酒店取单据数据源，餐饮按记录自行组单，与充值时的打印相同
            var printModel = platform == 1
                ? HotelConnect.GetVIPRechInDataSource(model.CardNo, user.HotelCode)
                : new VipRechargePrintModelS { HotelName = user.SiteName };
            // On both paths the remaining fields are overwritten from the selected record.
            printModel.CardID = model.CardNo;
            printModel.Name = model.MemberName;
            printModel.RechargeTime = model.ConsumeTime?.ToString("yyyy-MM-dd HH:mm:ss");
            // The "F" format gives two decimal places by default. For example, 100 becomes
            // "100.00".
            printModel.RechargeAmount = $"{model.Money:F}";
            printModel.PayName = model.ProjectName;
            printModel.Remark = model.Remark;
            printModel.DataID = new List<string> { model.OrderNo };
            printModel.InvoiceName = "会员充值单";
            printModel.DocName = "VipRechargeDoc";
            printModel.IsPintDescribe = "充值单";
            printModel.DocType = "HYCZD";
            printModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Marks this print as a reprint of an earlier recharge.
            printModel.IsLatePrint = true;
            // "VipRechargeRenderer" selects the renderer used to lay out the VipRechargeDoc
            // template.
            MemberRealPrint.MemberPrint<VipRechargePrintModelS>(printModel, "VipRechargeRenderer");
        }

        #endregion

        #region 属性

        /// <summary>
        /// 查询：按当前条件从第一页查
        /// </summary>
        public ICommand SearchCommand => _searchCommand ?? (_searchCommand = new GalaSoft.MvvmLight.Command.RelayCommand(() => ExcuteSearchCommand(Constants.PageIndex, Constants.PageSize, true)));

        public DataPage<TMemberCardConsume> Page
        {
            get { return _page ?? (_page = new DataPage<TMemberCardConsume>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        /// <summary>
        /// 选中的充值记录
        /// </summary>
        public TMemberCardConsume MemberCardConsumeItem
        {
            get { return _memberCardConsumeItem; }
            set { _memberCardConsumeItem = value; RaisePropertyChanged("MemberCardConsumeItem"); }
        }

        public ObservableCollection<TUMemberType> TuMemberTypeObc
        {
            get { return _tuMemberTypeObc; }
            set { _tuMemberTypeObc = value; RaisePropertyChanged("TuMemberTypeObc"); }
        }

        public TUMemberType TuMemberType
        {
            get { return _tuMemberType; }
            set { _tuMemberType = value; RaisePropertyChanged("TuMemberType"); }
        }

        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; RaisePropertyChanged("CardNo"); }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        public ObservableCollection<HHotel> HotelList
        {
            get { return _hotelList ?? (_hotelList = new ObservableCollection<HHotel>()); }
            set { _hotelList = value; RaisePropertyChanged("HotelList"); }
        }

        public HHotel BusinessHotelItem
        {
            get { return _businessHotelItem; }
            set { _businessHotelItem = value; RaisePropertyChanged("BusinessHotelItem"); }
        }

        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get { return _businessSourceList ?? (_businessSourceList = new ObservableCollection<BusinessSourceModel>()); }
            set { _businessSourceList = value; RaisePropertyChanged("BusinessSourceList"); }
        }

        public BusinessSourceModel BusinessSourceItem
        {
            get { return _businessSourceItem; }
            set { _businessSourceItem = value; RaisePropertyChanged("BusinessSourceItem"); }
        }

        public ObservableCollection<string> TimeList
        {
            get { return _timeList; }
            set { _timeList = value; RaisePropertyChanged("TimeList"); }
        }

        public string SelectedTime
        {
            get { return _selectedTime; }
            set
            {
                // The value is stored and announced first. The date defaults below then run on top
                // of it.
                _selectedTime = value;
                RaisePropertyChanged("SelectedTime");
                // 自定义而未填日期：先按当天
                if (value == BusinessConstants.date5 && BeginTime == null && EndTime == null)
                {
                    BeginTime = EndTime = DateTime.Now.Date;
                }
            }
        }

        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        /// <summary>
        /// 自定义时间时显示日期框
        /// </summary>
        public Visibility IsShowDateTime
        {
            // Stored as a bool. Visible maps to true. Hidden and Collapsed both map to false and
            // read back as Collapsed.
            get { return _isShowDateTime ? Visibility.Visible : Visibility.Collapsed; }
            set { _isShowDateTime = value == Visibility.Visible; RaisePropertyChanged("IsShowDateTime"); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged("IsBusy"); }
        }

        #endregion
    }
}
