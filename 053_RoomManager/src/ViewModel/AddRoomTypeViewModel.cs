/*
 * Backs the form that adds or edits a physical room type: bound properties hold the title,
 * capacity, deposits, six price tiers, reservation counts and remark. SaveCommand runs Save, which
 * validates through CheckAllInputData and builds a TRRoomType with IsDisable 0. In add mode it
 * requests a new RoomTypeCode from the serial-number service, and in edit mode it sends the
 * existing _id, both to one update-or-add call. CancelCommand and a successful Save raise the same
 * view notification with a null argument, while validation or service errors only show a message.
 * IsAddFlag, and _id when editing, must be set before Save runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace RoomManager.ViewModel
{
    using Common;
    using Common.Command;
    using Common.Event;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Room;
    using Microsoft.Practices.Unity;
    
    
    /// <summary>
    /// 新增实体房型VM
    /// </summary>
    public class AddRoomTypeViewModel : BaseViewModel , INotifyPropertyChanged
    {
        private IUnityContainer _unity;
        RelayCommand _savecommand;
        /// <summary>
        /// Like _savecommand, created lazily on first read of its property and then reused.
        /// </summary>
        RelayCommand _cancelcommand;
        
        #region 变量

        /// <summary>
        /// Selects the Save branch: true asks for a new RoomTypeCode, false sends _id so the
        /// existing row is targeted.
        /// </summary>
        private bool _isaddflag;

        private decimal? _agreement_priceField;

        private int? _check_in_numField;

        private decimal? _first_depositField;

        private decimal? _hours_priceField;

        /// <summary>
        /// Read by Save only in edit mode.
        /// </summary>
        private long? _idField;

        private decimal? _individual_priceField;

        private string _informationField;

        private decimal? _market_priceField;

        private decimal? _mediation_priceField;

        private decimal? _members_priceField;

        /// <summary>
        /// Sent to the service as given; CheckAllInputData applies no rule to it.
        /// </summary>
        private decimal? _next_depositField;

        /// <summary>
        /// Over-reserve count and reservation are also sent without checks, so null or negative
        /// values reach the service as they are.
        /// </summary>
        private int? _over_reserve_numField;

        private string _remarkField;

        private int? _reservationField;

        private string _room_type_codeField;

        private string _room_type_titleField;

        #endregion

        #region 构造

        public AddRoomTypeViewModel(IUnityContainer unity)
        {
            this._unity = unity;
        }

        #endregion

        #region Command

        /// <summary>
        /// 保存Command
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_savecommand == null)
                {
                    _savecommand = new RelayCommand(param => Save());
                }
                return _savecommand;
            }
        }
        /// <summary>
        /// 取消Command
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (_cancelcommand == null)
                {
                    // Cancel only raises the view notification, passing null just as a successful
                    // Save does, so the event alone does not tell the two apart.
                    _cancelcommand = new RelayCommand(param => Cancel());
                }
                return _cancelcommand;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 保存窗口参数
        /// </summary>
        public void Save()
        {
            //入库验证字符串
            string checkstr = CheckAllInputData();
            // Any text from CheckAllInputData means a rule failed; the message is shown and no
            // TRRoomType is built.
            if (!string.IsNullOrWhiteSpace(checkstr))
            {
                CustomShowMessage.ShowMessage(null,new EventHandlerArgs(){Message=checkstr});
                
                return;
            }
            // IsDisable is always sent as 0, in edit mode as well as add mode.
            TRRoomType models = new TRRoomType()
            {
                RoomTypeTitle = _room_type_title,
                CheckInNum = _check_in_num,
                FirstDeposit = _first_deposit,
                NextDeposit = _next_deposit,
                MarketPrice = _market_price,
                IndividualPrice = _individual_price,
                AgreementPrice = _agreement_price,
                MembersPrice = _members_price,
                MediationPrice = _mediation_price,
                HoursPrice = _hours_price,
                OverReserveNum = _over_reserve_num,
                Reservation = _reservation,
                Remark = _remark,
                IsDisable = 0,
            };

            if (IsAddFlag)
            {
                // The new code comes from the warehouse serial-number service keyed by
                // Constants.RFX; in edit mode RoomTypeCode is left unset and Id identifies the
                // row.
                models.RoomTypeCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.RFX);//实体房型RFX
            }
            else
            {
                models.Id = _id;
            }

            var result = ServiceConnect.RoomConnect.UpdateorAddRRoomType(models);
            // Each error constant is shown as the message itself and ends Save before the success
            // message and the notification.
            if (result.Equals(Common.Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Common.Constants.ERROR0 });
                return;
            }

            if (result.Equals(Common.Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Common.Constants.ERROR2 });
                return;
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Common.Constants.SUCCESS });
            // Raised only on success; Cancel raises the same notification.
            OnNotfityViewEvent(null);
        }

        /// <summary>
        /// 取消窗口
        /// </summary>
        public void Cancel()
        {
            OnNotfityViewEvent(null);
        }

        /// <summary>
        /// 入库判断
        /// </summary>
        /// <returns></returns>
        public string CheckAllInputData()
        {
            // Rules run top to bottom and only the first failing message is returned; an empty
            // string means all passed. Example: title "A1", capacity 2, first deposit 0, market
            // price null gives "挂牌价不能小于或等于0", because a zero deposit is allowed but a missing
            // price is not.
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(_room_type_title))
            {
                result = "房型名称为空";
            }

            else if (!_check_in_num.HasValue || _check_in_num <= 0)
            {
                // Each numeric check tests HasValue first, so an empty field fails with the same
                // message as a zero or negative one; capacity must be at least 1.
                result = "可入住人数不能小于或等于0";
            }
            else if (!_first_deposit.HasValue || _first_deposit < 0m)
            {
                // Zero is an allowed first deposit; only null or negative values fail.
                result = "首日押金不能小于0";
            }
            else if (!_market_price.HasValue || _market_price <= 0m)
            {
                // All six price tiers must be present and strictly positive.
                result = "挂牌价不能小于或等于0";
            }
            else if (!_individual_price.HasValue || _individual_price <= 0m)
            {
                result = "散客价不能小于或等于0";
            }
            else if (!_agreement_price.HasValue || _agreement_price <= 0m)
            {
                result = "协议价不能小于或等于0";
            }
            else if (!_members_price.HasValue || _members_price <= 0m)
            {
                result = "会员价不能小于或等于0";
            }
            else if (!_mediation_price.HasValue || _mediation_price <= 0m)
            {
                result = "中介价不能小于或等于0";
            }
            else if (!_hours_price.HasValue || _hours_price <= 0m)
            {
                result = "小时价不能小于或等于0";
            }

            else if (_room_type_title == "会议室")
            {
                // The reserved title is checked last, so a "会议室" entry with an invalid price
                // reports the price message first.
                result = "房型名称不可用";
            }

            return result;
        }

        #endregion

        #region 绑定属性

        public bool IsAddFlag
        {
            get { return _isaddflag; }
            set
            {
                _isaddflag = value;
                // Each setter raises PropertyChanged with a hand-written name that must match the
                // property, or bindings will not refresh.
                base.RaisePropertyChanged("IsAddFlag");
            }
        }

        public decimal? _agreement_price
        {
            get
            {
                return _agreement_priceField;
            }
            set
            {
                _agreement_priceField = value;
                base.RaisePropertyChanged("_agreement_price");
            }
        }

        public int? _check_in_num
        {
            get
            {
                return _check_in_numField;
            }
            set
            {
                _check_in_numField = value;
                base.RaisePropertyChanged("_check_in_num");
            }
        }

        public decimal? _first_deposit
        {
            get
            {
                return _first_depositField;
            }
            set
            {
                _first_depositField = value;
                base.RaisePropertyChanged("_first_deposit");
            }
        }

        public decimal? _hours_price
        {
            get
            {
                return _hours_priceField;
            }
            set
            {
                _hours_priceField = value;
                base.RaisePropertyChanged("_hours_price");
            }
        }

        public long? _id
        {
            get
            {
                return _idField;
            }
            set
            {
                _idField = value;
                base.RaisePropertyChanged("_id");
            }
        }

        public decimal? _individual_price
        {
            get
            {
                return _individual_priceField;
            }
            set
            {
                _individual_priceField = value;
                base.RaisePropertyChanged("_individual_price");
            }
        }

        public string _information
        {
            get
            {
                return _informationField;
            }
            set
            {
                _informationField = value;
                base.RaisePropertyChanged("_information");
            }
        }

        public decimal? _market_price
        {
            get
            {
                return _market_priceField;
            }
            set
            {
                _market_priceField = value;
                base.RaisePropertyChanged("_market_price");
            }
        }

        public decimal? _mediation_price
        {
            get
            {
                return _mediation_priceField;
            }
            set
            {
                _mediation_priceField = value;
                base.RaisePropertyChanged("_mediation_price");
            }
        }

        public decimal? _members_price
        {
            get
            {
                return _members_priceField;
            }
            set
            {
                _members_priceField = value;
                base.RaisePropertyChanged("_members_price");
            }
        }

        public decimal? _next_deposit
        {
            get
            {
                return _next_depositField;
            }
            set
            {
                _next_depositField = value;
                base.RaisePropertyChanged("_next_deposit");
            }
        }

        public int? _over_reserve_num
        {
            get
            {
                return _over_reserve_numField;
            }
            set
            {
                _over_reserve_numField = value;
                base.RaisePropertyChanged("_over_reserve_num");
            }
        }

        public string _remark
        {
            get
            {
                return _remarkField;
            }
            set
            {
                _remarkField = value;
                base.RaisePropertyChanged("_remark");
            }
        }

        public int? _reservation
        {
            get
            {
                return _reservationField;
            }
            set
            {
                _reservationField = value;
                base.RaisePropertyChanged("_reservation");
            }
        }

        /// <summary>
        /// Save does not read this property; the code sent on add comes from the serial-number
        /// service.
        /// </summary>
        public string _room_type_code
        {
            get
            {
                return _room_type_codeField;
            }
            set
            {
                _room_type_codeField = value;
                base.RaisePropertyChanged("_room_type_code");
            }
        }

        public string _room_type_title
        {
            get
            {
                return _room_type_titleField;
            }
            set
            {
                _room_type_titleField = value;
                base.RaisePropertyChanged("_room_type_title");
            }
        }

        #endregion
    }
}
