/*
 * Drives a dialog that creates or edits a point exchange rule, where members spend a point amount
 * on a gift or a coupon. The constructor blocks on Init, which loads the hotel list when the
 * current user has no hotel code, loads an existing rule when an id is given, and builds the
 * selectable member types. The selector command fills ItemCode and ItemName from a gift or coupon
 * picker chosen by SelectedExchangeType. SaveCommand packs the fields into an MPointExchangeRule
 * and sends it to the add or the update call depending on ID, taking hotel code, site code and
 * business source from the chosen hotel or from the current user by the same IsFromLink flag.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.CommonWindows.View;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ALMERO.Common;

namespace MELREVIO.MemberManagement.ViewModel
{
    class AddOrEditPointExchangeRuleViewModel : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// Computed once per instance from the current user's HotelCode: blank or whitespace gives
        /// true, which switches Init, SaveFunc and the selector to use HotelList and
        /// BusinessHotelItem instead of the user's own hotel code.
        /// </summary>
        public bool IsFromLink = string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode)?true:false;
        /// <summary>
        /// Overwritten in the constructor, where it becomes true only when an id was passed.
        /// </summary>
        public bool IsEdit = true;
        private string _title, _itemCode, _itemName;
        private DateTime? _beginTime;
        private DateTime? _endTime;
        private string _name;
        private int _point;
        private short _selectedExchangeType;
        private List<MemberTypeWrapper> _memberTypes;
        private RelayCommand _saveCommand;

        /// <summary>
        /// Pairs a member type with a check state so the view can bind one checkbox per type;
        /// SaveFunc sends the Items whose IsSelected is true.
        /// </summary>
        public class MemberTypeWrapper : BaseViewModel
        {
            private bool _isSelected;
            private MemberTypeModel _item;

            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    _isSelected = value;
                    RaisePropertyChanged("IsSelected");
                }
            }

            public MemberTypeModel Item
            {
                get { return _item; }
                set
                {
                    _item = value;
                    RaisePropertyChanged("Item");
                }
            }
        }

        private RelayCommand _cancelCommand;
        private RelayCommand _showSelectorDialogCommand;
        /// <summary>
        /// Closed by CloseFunc and used as owner of the picker dialogs; falls back to the
        /// application's main window when none is passed.
        /// </summary>
        private readonly Window _hostWindow;
        private bool _isUIBusy;

        public AddOrEditPointExchangeRuleViewModel(long? id, Window hostWindow = null)
        {
            _hostWindow = hostWindow ?? Application.Current.MainWindow;
            Title = id.HasValue == false ? "新增积分兑换规则" : "修改积分兑换规则";
            IsEdit = id.HasValue ? true : false;
            // Blocks until the background load finishes, so all properties are filled when the
            // constructor returns; an exception thrown inside Init, such as a missing record,
            // surfaces here wrapped in an AggregateException.
            Init(id).Wait();
        }


        /// <summary>
        /// Runs the whole load on a task-pool task; IsUIBusy is true for its duration and is reset
        /// only when no step throws.
        /// </summary>
        public Task Init(long? id)
        {
           return Task.Factory.StartNew(() =>
            {
                IsUIBusy = true;
                //连锁情况下取门店列表进行关联
                if (IsFromLink)
                {
                    HotelList = HotelConnect.SearchHotelListObc(new HHotel());
                }
                if (id.HasValue)
                {
                    // Looks the rule up by ID; SingleOrDefault gives null for no match, handled
                    // below, and throws if more than one row comes back.
                    var result = MemberConnect.SearchMPointExchangeRuleForList(new MPointExchangeRule() { ID = id }).SingleOrDefault();
                    if (result == null)
                    {
                        throw new InvalidOperationException("找不到对应id的记录");
                    }
                    ID = id;
                    ActivityID = result.ActivityID;
                    BeginTime = result.BeginTime;
                    EndTime = result.EndTime;
                    // Set before ItemCode and ItemName because the SelectedExchangeType setter
                    // clears both; reversing the order would blank the loaded item. Value on the
                    // nullable ExchangeType and NeedPoint throws if the record lacks them.
                    SelectedExchangeType = result.ExchangeType.Value;
                    Point = result.NeedPoint.Value;
                    ItemCode = result.ItemCode;
                    ItemName = result.ItemName;
                    // A null Amount loads as 0.
                    ItemAmount = result.Amount ?? 0;
                    // Trim throws when the stored Name is null.
                    Name = result.Name.Trim();
                    //连锁情况下所属门店
                    if (IsFromLink)
                    {
                        // Matches the rule's hotel by HotelCode; no match yields null, which the
                        // BusinessHotelItem getter then replaces with an empty HHotel.
                        BusinessHotelItem = HotelList.Where(x => x.HotelCode == result.HotelCode).FirstOrDefault();
                    }
                }
                else
                {
                    // New rules start with the value of the first entry enumerated from
                    // ExchangeTypesDefinition, and this assignment also clears ItemCode and
                    // ItemName.
                    SelectedExchangeType = ExchangeTypes.First().Value;
                    //连锁情况下默认选择第一个门店
                    if (IsFromLink)
                    {
                        // Indexing the first hotel throws if the hotel list came back empty.
                        BusinessHotelItem = HotelList[0];
                    }
                } var list = MemberConnect.SearchMemberTypeForList(new MemberTypeModel { });
                // Stays null for a new rule; for an edit it holds the relations with ReleteType 6
                // whose RelateCode is the rule id as text.
                var related = (List<YMSalesRelate>)null;
                if (id.HasValue) related = MemberConnect.SearchYmSalesRelatesForList(new YMSalesRelate()
                {
                    RelateCode = id.Value.ToString(),
                    ReleteType = 6,
                });
                // Each member type is checked when some relation's RelateNo equals its TypeCode,
                // and the type named 散客 is dropped from the list, so SaveFunc can never link it.
                MemberTypes = list.Select(x => new MemberTypeWrapper()
                {
                    Item = x,
                    IsSelected = related.Value(u => u.Any(v => v.RelateNo == x.TypeCode))
                }).Where(x => x.Item.TypeName != "散客").ToList();

                IsUIBusy = false;
            });
        }

        /// <summary>
        /// Shared map from display name to exchange type code; codes 0 and 1 are the cases
        /// ShowSelectorDialogFunc handles with the gift and coupon pickers.
        /// </summary>
        public static Dictionary<string, short> ExchangeTypesDefinition = new Dictionary<string, short>
                                                                         {
                                                                             {"礼品", 0},
                                                                             {"优惠券", 1}
                                                                         };

        #region Commands

        public RelayCommand SaveCommand
        {
            // Commands are created lazily on first access and reused afterwards.
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(SaveFunc)); }
        }

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(CloseFunc)); }
        }

        public RelayCommand ShowSelectorDialogCommand
        {
            get { return _showSelectorDialogCommand ?? (_showSelectorDialogCommand = new RelayCommand(ShowSelectorDialogFunc)); }
        }

        #endregion

        #region automatic properties

        /// <summary>
        /// Set from outside through the validation handler interface; SaveFunc does nothing while
        /// it is false.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// True only after a successful save, so it can be read once the window has closed to tell
        /// a save from a cancel.
        /// </summary>
        public bool Result { get; private set; }

        public bool IsUIBusy
        {
            get { return _isUIBusy; }
            set
            {
                _isUIBusy = value;
                RaisePropertyChanged("IsUIBusy");
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        public long? ID { get; set; }

        public long? ActivityID { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set
            {

                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime? EndTime
        {
            get { return _endTime; }
            set
            {

                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public Dictionary<string, short> ExchangeTypes
        {
            get { return ExchangeTypesDefinition; }
        }

        /// <summary>
        /// Changing the type discards the chosen item, since a gift code and a coupon batch number
        /// are different kinds of code.
        /// </summary>
        public short SelectedExchangeType
        {
            get { return _selectedExchangeType; }
            set
            {
                _selectedExchangeType = value;
                RaisePropertyChanged("SelectedExchangeType");
                ItemCode = null;
                ItemName = null;
            }
        }

        public int Point
        {
            get { return _point; }
            set
            {
                _point = value;
                RaisePropertyChanged("Point");
            }
        }

        public string ItemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                RaisePropertyChanged("ItemName");
            }
        }

        public string ItemCode
        {
            get { return _itemCode; }
            set
            {
                _itemCode = value;
                RaisePropertyChanged("ItemCode");
            }
        }

        /// <summary>
        /// Raises no change notification; loaded from the record's Amount and sent back as Amount
        /// on save.
        /// </summary>
        public int ItemAmount { get; set; }

        public List<MemberTypeWrapper> MemberTypes
        {
            get { return _memberTypes; }
            set
            {
                _memberTypes = value;
                RaisePropertyChanged("MemberTypes");
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Checks run in order: validation flag, then a negative point amount, so -5 shows a
        /// warning and stops while 0 is accepted.
        /// </summary>
        private void SaveFunc()
        {
            if (IsValid == false) return;
            if (Point < 0)
            {
                NotificationShow.ShowWarningBox("所需积分不能为负数");
                return;
            }

            // UpdateRelatedMemberTypes is always sent as true alongside the list of checked member
            // types, which is empty when none are checked.
            var item = new MPointExchangeRule
            {
                ID = ID,
                Name = Name.Trim(),
                BeginTime = BeginTime,
                EndTime = EndTime,
                ExchangeType = SelectedExchangeType,
                ItemCode = ItemCode,
                NeedPoint = Point,
                Amount = ItemAmount,
                Remark = null,
                ActivityID = ActivityID,
                LastModTime = DateTime.Now,
                Operator = StockUsers.GetStockUser().UserId,
                UpdateRelatedMemberTypes = true,
                RelatedMemberTypes = MemberTypes.Where(x => x.IsSelected).Select(v => v.Item).ToList(),
            };

            var result = "";

            // A null ID means a new rule: it is created enabled, with hotel, site and business
            // source from the chosen hotel in list mode or from the current user otherwise; an
            // existing rule goes through the update call without these fields.
            if (ID == null)
            {
                item.IsEnabled = 1;
                if (IsFromLink)
                {
                    // In list mode the site code is set equal to the hotel code and the business
                    // source to 1.
                    item.HotelCode = BusinessHotelItem==null ? HotelList[0].HotelCode : BusinessHotelItem.HotelCode;
                    item.SiteCode = item.HotelCode;
                    item.BusinessSource = 1;
                }
                else
                {
                    item.SiteCode = StockUsers.GetStockUser().SiteCode;
                    item.HotelCode = StockUsers.GetStockUser().HotelCode;
                    item.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                }
                result = MemberConnect.AddMPointExchangeRule(item);
            }
            else
            {
                result = MemberConnect.UpdateMPointExchangeRule(item);
            }

            // The service reply is compared with shared constants: success shows a message, sets
            // Result and closes the window; an existing-name reply warns and keeps the dialog
            // open; anything else shows the failure text.
            switch (result)
            {
                case var r when r == Constants.SUCCESS:
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    Result = true;
                    CloseFunc();
                    break;
                case var r when r == Constants.Exists:
                    NotificationShow.ShowWarningBox("兑换名称已存在");
                    break;
                default:
                    NotificationShow.ShowWarningBox(Constants.Failure);
                    break;
            }
        }

        private void CloseFunc()
        {
            _hostWindow.Close();
        }

        /// <summary>
        /// Picks the hotel whose gifts or coupons are offered: the chosen hotel in list mode, else
        /// the current user's hotel.
        /// </summary>
        private void ShowSelectorDialogFunc()
        {
            string hotelCode = string.Empty;
            if (IsFromLink)
            {
                hotelCode = BusinessHotelItem.HotelCode;
            }
            else
            {
                hotelCode = StockUsers.GetStockUser().HotelCode;
            }
            // Code 0 opens the gift picker and code 1 the coupon picker, each single-select,
            // preloaded with the current ItemCode and owned by the host window; any other code
            // does nothing.
            switch (SelectedExchangeType)
            {
                case 0:
                    var selectedGift = new YMStockGift { GiftCode = ItemCode };
                    var selectGiftsDialog = SelectGiftsDialog.CreateDialog(SelectGiftsDialog.DialogType.SingleGeneral, hotelCode, selectedGift);
                    selectGiftsDialog.Owner = _hostWindow;
                    selectGiftsDialog.ShowDialog();
                    // Fields change only when the dialog reports State true; Single throws unless
                    // exactly one result was picked.
                    if (selectGiftsDialog.ViewModel.State)
                    {
                        var gift = selectGiftsDialog.ViewModel.Result.Single();
                        ItemName = gift.GiftName;
                        ItemCode = gift.GiftCode;
                    }
                    break;

                case 1:
                    var selectedCoupon = new CoupnonsSelectionModel { CouponBatchNo = ItemCode };
                    var selectCouponsDialog = SelectCouponsDialog.CreateDialog(SelectCouponsDialog.DialogType.SingleGeneral, hotelCode, selectedCoupon);
                    selectCouponsDialog.Owner = _hostWindow;
                    selectCouponsDialog.ShowDialog();
                    if (selectCouponsDialog.ViewModel.State)
                    {
                        var coupon = selectCouponsDialog.ViewModel.Result.Single();
                        ItemName = coupon.CouponName;
                        ItemCode = coupon.CouponBatchNo;
                    }
                    break;
            }
        }
        #endregion

        private ObservableCollection<HHotel> _HotelList;

        /// <summary>
        /// The getter never returns null: an empty collection is created on first read.
        /// </summary>
        public ObservableCollection<HHotel> HotelList
        {
            get
            {
                if (_HotelList == null)
                {
                    _HotelList = new ObservableCollection<HHotel>();
                }
                return _HotelList;
            }
            set { _HotelList = value; RaisePropertyChanged("HotelList"); }
        }


        private HHotel _BusinessHotelItem;

        /// <summary>
        /// The getter never returns null: an empty HHotel is created when none is set, so reading
        /// HotelCode here yields null rather than an exception.
        /// </summary>
        public HHotel BusinessHotelItem
        {
            get
            {
                if (_BusinessHotelItem == null)
                {
                    _BusinessHotelItem = new HHotel();
                }
                return _BusinessHotelItem;
            }
            set { _BusinessHotelItem = value; RaisePropertyChanged("BusinessHotelItem"); }
        }
    }
}
