/*
 * Backs a dialog that creates or edits a member recharge rule. The constructor loads the member
 * types, the hotel list when needed and, in edit mode, the existing rule. The bound commands then
 * edit the rule's item list, pick gifts and coupons for each item, and save. Init runs on a worker
 * task, but the constructor waits for it, so every property is filled before the view reads it.
 * SaveFunc runs Validate first, then copies the time window, the operator and, for new rules, the
 * site and hotel data onto RechargeRule before calling the add or update service.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight.Command;
using MELREVIO.CommonWindows.View;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace MELREVIO.MemberManagement.ViewModel
{
    class AddOrEditRechargeRuleViewModel : MELREVIO.Shared.BaseModel.BaseViewModel, IValidationExceptionHandler
    {
        #region 属性
        /// <summary>
        /// Evaluated once, when the view model is built. It is true when the logged-in user has no
        /// hotel code; in that case a hotel list is loaded and the hotel for the rule comes from
        /// the user's pick instead of from the user.
        /// </summary>
        public bool IsFromLink = String.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode);//true表示从连锁管理打开 

        /// <summary>
        /// The constructor sets this from whether an activity ID was passed; SaveFunc fills site,
        /// hotel and source only when it is false.
        /// </summary>
        public bool IsEdit = true;

        private ObservableCollection<HHotel> _HotelList;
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

            set
            {
                _HotelList = value;
                RaisePropertyChanged("HotelList");
            }
        }

        private HHotel _BusinessHotelItem;
        /// <summary>
        /// Hotel picked in link mode. The getter never returns null: an unset or null backing field
        /// is replaced by an empty HHotel, so reading HotelCode here always works but may return an
        /// empty hotel's code.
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

            set
            {
                _BusinessHotelItem = value;
                RaisePropertyChanged("BusinessHotelItem");
            }
        }


        private readonly Window _hostWindow;

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        private bool _isUIBusy;
        public bool IsUIBusy
        {
            get { return _isUIBusy; }
            set
            {
                _isUIBusy = value;
                RaisePropertyChanged("IsUIBusy");
            }
        }

        /// <summary>
        /// BeginTime and EndTime hold the activity window while the user edits; they are copied
        /// onto RechargeRule only at save time, and only when IsActivity is true.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private List<MemberTypeModel> _memberTypeModelList;
        public List<MemberTypeModel> MemberTypeModelList
        {
            get { return _memberTypeModelList; }
            set
            {
                _memberTypeModelList = value;
                RaisePropertyChanged("MemberTypeModelList");
            }
        }

        private MRechargeRule _rechargeRule;
        /// <summary>
        /// The setter is private: only Init assigns the rule object, and afterwards the commands
        /// change its contents in place.
        /// </summary>
        public MRechargeRule RechargeRule
        {
            get { return _rechargeRule; }
            private set
            {
                _rechargeRule = value;
                RaisePropertyChanged("RechargeRule");
            }
        }

        /// <summary>
        /// IsNormal and IsActivity are one flag seen from both sides. Setting IsNormal raises
        /// change notifications for both names, and IsActivity's setter goes through IsNormal, so
        /// bindings to either stay in step. A normal rule has no time window; an activity rule must
        /// have one.
        /// </summary>
        private bool _isNormal = true;
        public bool IsNormal
        {
            get { return _isNormal; }
            set
            {
                _isNormal = value;
                RaisePropertyChanged("IsNormal");
                RaisePropertyChanged("IsActivity");
            }
        }

        public bool IsActivity
        {
            get { return !IsNormal; }
            set { IsNormal = !value; }
        }

        #endregion
        #region 行为

        /// <summary>
        /// Flag exposed for the validation-exception handler interface. When it is false, Validate
        /// rejects the save without showing a message of its own.
        /// </summary>
        public bool IsValid { get; set; }
        #endregion
        #region 构造
        /// <summary>
        /// Blocks until Init finishes loading. An exception thrown inside the task (no usable
        /// member types, or no rule found for the ID) surfaces here, wrapped in an
        /// AggregateException by Wait.
        /// </summary>
        public AddOrEditRechargeRuleViewModel(Window hostWindow, long? activityID)
        {
            Title = (!activityID.HasValue) ? "新增充值规则" : "修改充值规则";
            IsEdit = (activityID.HasValue) ? true : false;
            _hostWindow = hostWindow;
            Init(activityID).Wait();
        }

        /// <summary>
        /// Builds the load as an action and starts it on a task. The order matters: member types
        /// must exist before a new rule can default CardTypeID to the first one, and the hotel list
        /// must be loaded before a hotel is chosen from it.
        /// </summary>
        Task Init(long? activityID)
        {
            Action action = () =>
                                {
                                    IsUIBusy = true;

                                    // 读取会员类型
                                    var memberTypeList = MELREVIO.MemberManagement.ServiceConnect.MemberConnect.SearchMemberType(new MemberTypeModel()
                                                                                                                                {
                                                                                                                                    Recharge=1
                                                                                                                                });
                                    // Drops the type named 散客 from the recharge-capable types; if
                                    // nothing is left, construction fails.
                                    var memberTypeList2 = memberTypeList.Where(x => x.TypeName != "散客")
                                                                        .ToList();
                                    if (!memberTypeList2.Any())
                                    {
                                        throw new Exception("没有有效会员类型");
                                    }
                                    MemberTypeModelList = memberTypeList2;

                                    if (IsFromLink)
                                    {
                                        HotelList = MELREVIO.MemberManagement.ServiceConnect.HotelConnect.SearchHotelListObc(new HHotel());
                                    }

                                    // A new rule defaults to the first member type and to normal
                                    // mode. In link mode the first hotel is preselected, which
                                    // needs a non-empty hotel list.
                                    if (!activityID.HasValue)
                                    {
                                        // 新增
                                        RechargeRule = new MRechargeRule
                                                           {
                                                               CardTypeID = MemberTypeModelList.First().Id
                                                           };
                                        IsNormal = true;

                                        if (IsFromLink)
                                        {
                                            BusinessHotelItem = HotelList[0];
                                        }
                                    }
                                    else
                                    {
                                        // 修改
                                        var rechargeRule = MELREVIO.MemberManagement.ServiceConnect.MemberConnect.SearchMRechargeRuleForList(new MRechargeRule
                                                                                                                                            {
                                                                                                                                                ActivityID = activityID
                                                                                                                                            })
                                                                                                    .SingleOrDefault();
                                        // The rule is looked up by ActivityID. SingleOrDefault
                                        // yields null when nothing matches and throws when more
                                        // than one rule matches.
                                        if (rechargeRule == null)
                                        {
                                            throw new Exception("");
                                        }

                                        // The mode is inferred from the stored times: only a rule
                                        // with neither time set counts as normal. For example, a
                                        // rule with BeginTime set and EndTime null opens as an
                                        // activity with only BeginTime filled, so Validate will
                                        // then ask for the end time.
                                        IsNormal = !rechargeRule.BeginTime.HasValue && !rechargeRule.EndTime.HasValue;
                                        if (IsActivity)
                                        {
                                            BeginTime = rechargeRule.BeginTime;
                                            EndTime = rechargeRule.EndTime;
                                        }

                                        RechargeRule = rechargeRule;
                                        if (RechargeRule.RuleItemList != null)
                                        {
                                            // Null ratio, present amount and point are turned into
                                            // 0, so loaded items pass Validate's null checks
                                            // unless the user clears them.
                                            foreach (var vmRuleItem in RechargeRule.RuleItemList)
                                            {
                                                vmRuleItem.Ratio = vmRuleItem.Ratio ?? 0;
                                                vmRuleItem.PresentAmount = vmRuleItem.PresentAmount ?? 0;
                                                vmRuleItem.Point = vmRuleItem.Point ?? 0;
                                            }
                                        }

                                        if (IsFromLink)
                                        {
                                            // In link mode the stored hotel is matched by code. If
                                            // no hotel matches, the field becomes null and
                                            // BusinessHotelItem's getter later yields an empty
                                            // hotel.
                                            BusinessHotelItem = HotelList.Where(x => x.HotelCode == rechargeRule.HotelCode)
                                                                .FirstOrDefault();
                                        }
                                    }

                                    IsUIBusy = false;
                                };

            return Task.Factory.StartNew(action);
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, with one warning each: validation
        /// flag, activity window, card type, a non-empty item list, then each item in turn. A begin
        /// time equal to the end time is accepted; only a begin time after the end time is
        /// rejected.
        /// </summary>
        private bool Validate()
        {
            if (!IsValid)
                return false;
            if (IsActivity)
            {
                if (!BeginTime.HasValue)
                {
                    NotificationShow.ShowWarningBox("请输入开始时间！");
                    return false;
                }
                if (!EndTime.HasValue)
                {
                    NotificationShow.ShowWarningBox("请输入结束时间！");
                    return false;
                }
                if (BeginTime > EndTime)
                {
                    NotificationShow.ShowWarningBox("开始时间不能大于结束时间！");
                    return false;
                }
            }

            if (!RechargeRule.CardTypeID.HasValue)
            {
                NotificationShow.ShowWarningBox("请选择卡类型");
                return false;
            }

            if (!RechargeRule.RuleItemList.Any())
            {
                NotificationShow.ShowWarningBox("请增加储值规则");
                return false;
            }
            foreach (var ruleItem in RechargeRule.RuleItemList)
            {
                if (!ruleItem.PresentBegin.HasValue)
                {
                    NotificationShow.ShowWarningBox("请输入分段金额");
                    return false;
                }

                // Only zero is rejected here; a negative segment amount passes this check.
                if (ruleItem.PresentBegin == 0)
                {
                    NotificationShow.ShowWarningBox("分段金额不能为0");
                    return false;
                }

                // Rejects repeated segment amounts. With items at 100, 200 and 100, the count for
                // the first item is 2, so the save stops at that item.
                if (RechargeRule.RuleItemList.Count(x => x.PresentBegin.HasValue && decimal.Equals(x.PresentBegin.Value, ruleItem.PresentBegin.Value)) > 1)
                {
                    NotificationShow.ShowWarningBox("分段金额不能相同");
                    return false;
                }

                // Fixed and percentage modes are checked independently, so an item with both flags
                // set must satisfy both. A value of 0 is accepted; only null or negative fails.
                if (ruleItem.IsMoneyFixed)
                {
                    if (ruleItem.PresentAmount == null || ruleItem.PresentAmount < 0)
                    {
                        NotificationShow.ShowWarningBox("请输入赠送金额");
                        return false;
                    }
                }
                if (ruleItem.IsMoneyPercentage)
                {
                    if (ruleItem.Ratio == null || ruleItem.Ratio < 0)
                    {
                        NotificationShow.ShowWarningBox("请输入赠送比例");
                        return false;
                    }
                }

                // Points are checked for every item, whatever its money mode.
                if (ruleItem.Point == null || ruleItem.Point < 0)
                {
                    NotificationShow.ShowWarningBox("请输入赠送积分");
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region 命令
        private ICommand _commandSave;
        public ICommand CommandSave
        {
            get
            {
                if (_commandSave == null)
                    _commandSave = new RelayCommand(SaveFunc);
                return _commandSave;
            }
        }

        private ICommand _commandCancel;
        public ICommand CommandCancel
        {
            get
            {
                if (_commandCancel == null)
                    _commandCancel = new RelayCommand(CancelFunc);
                return _commandCancel;
            }
        }

        private ICommand _commandAddItem;
        public ICommand CommandAddItem
        {
            get
            {
                if (_commandAddItem == null)
                    _commandAddItem = new RelayCommand(AddItemFunc);
                return _commandAddItem;
            }
        }

        private ICommand _commandRemoveItem;
        public ICommand CommandRemoveItem
        {
            get
            {
                if (_commandRemoveItem == null)
                    _commandRemoveItem = new RelayCommand<MRechargeRuleItem>(RemoveItemFunc);
                return _commandRemoveItem;
            }
        }

        private ICommand _selectGiftCommand;

        public ICommand CommandSelectGift
        {
            get
            {
                if (_selectGiftCommand == null)
                {
                    _selectGiftCommand = new RelayCommand<MRechargeRuleItem>(SelectGiftFunc);
                }
                return _selectGiftCommand;
            }
        }

        private ICommand _selectCouponCommand;

        public ICommand CommandSelectCoupon
        {
            get
            {
                if (_selectCouponCommand == null)
                {
                    _selectCouponCommand = new RelayCommand<MRechargeRuleItem>(SelectCouponFunc);
                }
                return _selectCouponCommand;
            }
        }
        #endregion
        #region 事件

        /// <summary>
        /// Validate runs first, so no field of RechargeRule is touched when the input is rejected.
        /// </summary>
        private void SaveFunc()
        {
            if (!Validate())
            {
                return;
            }

            // Exactly one of these two branches runs, because IsActivity is the negation of
            // IsNormal. A normal rule has its times cleared even if an activity window was typed
            // before the user switched mode.
            if (IsNormal)
            {
                RechargeRule.BeginTime = null;
                RechargeRule.EndTime = null;
            }

            if (IsActivity)
            {
                RechargeRule.BeginTime = BeginTime;
                RechargeRule.EndTime = EndTime;
            }

            // Stamped on every save, whether the rule is created or updated.
            RechargeRule.LastModTime = DateTime.Now;
            RechargeRule.Operator = StockUsers.GetStockUser().UserId;

            // Site, hotel and source are set only for new rules; an edited rule keeps the values
            // loaded from the service. In link mode the chosen hotel's code also serves as the
            // site code, and the source is fixed to 1.
            if (!IsEdit)
            {
                if (!IsFromLink)
                {
                    RechargeRule.SiteCode = StockUsers.GetStockUser().SiteCode;
                    RechargeRule.HotelCode = StockUsers.GetStockUser().HotelCode;
                    RechargeRule.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                }
                else
                {
                    RechargeRule.HotelCode = (BusinessHotelItem == null) ? HotelList[0].HotelCode : BusinessHotelItem.HotelCode;
                    RechargeRule.SiteCode = RechargeRule.HotelCode;
                    RechargeRule.BusinessSource = (short)1;
                }
            }

            // Add or update is chosen by whether the rule already has an ActivityID, not by
            // IsEdit.
            var result = RechargeRule.ActivityID == null
                             ? MemberConnect.AddMRechargeRule(RechargeRule)
                             : MemberConnect.UpdateMRechargeRule(RechargeRule);

            // Only the exact success constant counts as success, and the dialog then closes. Any
            // other returned text is shown as the warning, and the dialog stays open for
            // correction.
            if (result == ALMERO.Common.Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(ALMERO.Common.Constants.SUCCESS);
                CancelFunc();
            }
            else
            {
                NotificationShow.ShowWarningBox(result);
            }
        }

        private void CancelFunc()
        {
            // Closes the host window passed to the constructor; SaveFunc also calls this after a
            // successful save.
            _hostWindow.Close();
        }

        private void AddItemFunc()
        {
            // New items start in percentage mode with zero ratio, amount and points, so they
            // already pass those checks. The segment amount PresentBegin is left empty and must be
            // entered before the rule can be saved.
            RechargeRule.RuleItemList.Add(new MRechargeRuleItem
                                              {
                                                  IsMoneyPercentage = true,
                                                  PresentAmount = 0,
                                                  Point = 0,
                                                  Ratio = 0
                                              });
        }

        /// <summary>
        /// Items that were never saved are simply dropped from RuleItemList. Items with a
        /// StoreValueModeID are also recorded in DeletedRuleItemList, which goes to the service
        /// with the rule on save.
        /// </summary>
        private void RemoveItemFunc(MRechargeRuleItem item)
        {
            RechargeRule.RuleItemList.Remove(item);

            if (item.StoreValueModeID.HasValue)
            {
                RechargeRule.DeletedRuleItemList.Add(item);
            }
        }

        /// <summary>
        /// The gift picker is limited to one hotel: the selected hotel in link mode, the user's own
        /// hotel otherwise.
        /// </summary>
        private void SelectGiftFunc(MRechargeRuleItem parameter)
        {
            string strHotelCode = string.Empty;
            if (IsFromLink)
            {
                strHotelCode = BusinessHotelItem.HotelCode;
            }
            else
            {
                strHotelCode = StockUsers.GetStockUser().HotelCode;
            }
            // The item's current gifts are converted to the picker's model, with a null amount
            // becoming 0, so the dialog opens with them already chosen.
            var giftArray = parameter.GiftCodes.Value(x => x.Select(v => new YMStockGift
                                                                             {
                                                                                 Amount = v.Amount ?? 0,
                                                                                 GiftCode = v.RelateNo
                                                                             }).ToArray());
            var dialog = SelectGiftsDialog.CreateDialog(SelectGiftsDialog.DialogType.MultiGeneral,strHotelCode, giftArray);
            dialog.Owner = Application.Current.MainWindow;
            dialog.ShowDialog();

            // Only a confirmed dialog changes the item's gifts. The whole list is replaced rather
            // than merged, and each entry is tagged with relate type 4.
            if (dialog.ViewModel.State)
            {
                var result = dialog.ViewModel.Result.Value(x => x.Select(v => new YMSalesRelate
                                                                                  {
                                                                                      ReleteType = (short)4,
                                                                                      RelateNo = v.GiftCode,
                                                                                      Amount = v.Amount
                                                                                  }).ToList());
                parameter.GiftCodes = result;
            }
        }

        private void SelectCouponFunc(MRechargeRuleItem parameter)
        {
            string strHotelCode = string.Empty;
            if (IsFromLink)
            {
                strHotelCode = BusinessHotelItem.HotelCode;
            }
            else
            {
                strHotelCode = StockUsers.GetStockUser().HotelCode;
            }
            // With no existing coupons, the picker opens with an empty list.
            var dataSource = new List<CoupnonsSelectionModel>();
            if (parameter.CouponCodes != null)
            {
                dataSource = parameter.CouponCodes.Select(x => new CoupnonsSelectionModel()
                {
                    CouponBatchNo = x.RelateNo,
                    SendAmount = x.Amount
                }).ToList();
            }
            var dialog = SelectCouponsDialog.CreateDialog(SelectCouponsDialog.DialogType.MultiGeneral, strHotelCode, dataSource);
            dialog.Owner = Application.Current.MainWindow;
            dialog.ShowDialog();

            // A confirmed selection replaces CouponCodes entirely. Each entry is tagged with
            // relate type 5 and carries the batch number and the send amount.
            if (dialog.ViewModel.State)
            {
                var result = dialog.ViewModel.Result.Value(x => x.Select(v => new YMSalesRelate
                {
                    ReleteType = (short)5,
                    RelateNo = v.CouponBatchNo,
                    Amount = v.SendAmount
                }).ToList());
                parameter.CouponCodes = result;
            }
        }


        #endregion
    }
}
