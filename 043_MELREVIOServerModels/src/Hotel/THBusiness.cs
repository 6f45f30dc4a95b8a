// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THBusiness，酒店经营日报，每个营业日一行），按调用方（022 IHBusinessService、041 HotelConnect、
// 015 HBusinessReports.TuBusiness、052 报表视图与 BusinessByCompute、053 ReceptionReportViewModel）用到的成员写出：
// 金额为 decimal?，房数为 int?（调用方以 ?? 0 与 GetValueOrDefault() 相加）。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 酒店经营日报: the day's revenue by item, takings by payment kind and room counts.
    /// Callers query it by HotelCode and BusinessDate. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class THBusiness : BaseViewModel
    {
        /// <summary>
        /// The flag starts false and becomes true once any setter stores a different value. No
        /// member clears it, so it stays true for the life of the object.
        /// </summary>
        private bool _isChanged;
        private string _hotel_code;
        /// <summary>
        /// The business date and the start and end times are separate nullable values, and each one
        /// sets the flag on its own.
        /// </summary>
        private DateTime? _business_date;
        private DateTime? _business_start_datetime;
        private DateTime? _business_end_datetime;
        /// <summary>
        /// These fees break down the day's revenue by item, from room charges through telephone and
        /// other items.
        /// </summary>
        private decimal? _full_room_fee;
        private decimal? _half_room_fee;
        private decimal? _hour_room_fee;
        private decimal? _discount_room_fee;
        private decimal? _extra_room_fee;
        private decimal? _minbar_fee;
        private decimal? _catering_fee;
        private decimal? _bathroom_fee;
        private decimal? _damages_fee;
        private decimal? _meeting_fee;
        private decimal? _tel_fee;
        private decimal? _others_fee;
        /// <summary>
        /// The "Stage" fields hold front-desk takings by payment kind, together with third-party
        /// consumption and the previous day's balance.
        /// </summary>
        private decimal? _stage_cash;
        private decimal? _stage_card;
        private decimal? _stage_cheque;
        private decimal? _stage_member_card;
        private decimal? _stage_ledge;
        private decimal? _stage_free;
        private decimal? _stage_voucher;
        private decimal? _stage_others;
        private decimal? _third_consume;
        private decimal? _stage_old_balance;
        /// <summary>
        /// The member fields hold recharge takings by payment kind, the gifted amount, and a count
        /// of cards sold, which is an int?, not money.
        /// </summary>
        private decimal? _member_cash;
        private decimal? _member_card;
        private decimal? _member_ali;
        private decimal? _member_w_xin;
        private decimal? _member_others;
        private decimal? _member_present;
        private int? _member_count;
        /// <summary>
        /// These fields hold takings from units and agencies by payment kind, plus amounts
        /// transferred to unit or agency receivables.
        /// </summary>
        private decimal? _unit_medi_cash;
        private decimal? _unit_medi_card;
        private decimal? _unit_medi_cheque;
        private decimal? _unit_medi_ali;
        private decimal? _unit_medi_w_xin;
        private decimal? _turn_receivables_unit;
        private decimal? _turn_receivables_medi;
        /// <summary>
        /// These fields hold receivables recovered on each payment kind.
        /// </summary>
        private decimal? _receivable_recovery_cash;
        private decimal? _receivable_recovery_card;
        private decimal? _receivable_recovery_cheque;
        private decimal? _receivable_recovery_we_chat;
        private decimal? _receivable_recovery_ali;
        private decimal? _receivable_recovery_zdy;
        /// <summary>
        /// Room counts are int?, so null means not set, which is different from zero.
        /// </summary>
        private int? _all_room_total;
        private int? _repair_room_total;
        private int? _available_room_total;
        private int? _private_room_total;
        private int? _team_room_total;
        /// <summary>
        /// This last group covers commission, Alipay and WeChat totals, receivables recovered from
        /// advance payments, and the miscellaneous fee.
        /// </summary>
        private decimal? _commission;
        private decimal? _ali_pay;
        private decimal? _we_chat_pay;
        private decimal? _receivable_recovery_advance;
        private decimal? _rich_fee;

        /// <summary>
        /// The constructor writes straight to the backing fields and skips the setters, so a new
        /// object starts with every value null, IsChanged false and no PropertyChanged raised.
        /// </summary>
        public THBusiness()
        {
            _hotel_code = null;
            _business_date = null;
            _business_start_datetime = null;
            _business_end_datetime = null;
            _full_room_fee = null;
            _half_room_fee = null;
            _hour_room_fee = null;
            _discount_room_fee = null;
            _extra_room_fee = null;
            _minbar_fee = null;
            _catering_fee = null;
            _bathroom_fee = null;
            _damages_fee = null;
            _meeting_fee = null;
            _tel_fee = null;
            _others_fee = null;
            _stage_cash = null;
            _stage_card = null;
            _stage_cheque = null;
            _stage_member_card = null;
            _stage_ledge = null;
            _stage_free = null;
            _stage_voucher = null;
            _stage_others = null;
            _third_consume = null;
            _stage_old_balance = null;
            _member_cash = null;
            _member_card = null;
            _member_ali = null;
            _member_w_xin = null;
            _member_others = null;
            _member_present = null;
            // MemberCount is the only count in the member group. Like the money fields, it starts
            // as null rather than 0.
            _member_count = null;
            _unit_medi_cash = null;
            _unit_medi_card = null;
            _unit_medi_cheque = null;
            _unit_medi_ali = null;
            _unit_medi_w_xin = null;
            _turn_receivables_unit = null;
            _turn_receivables_medi = null;
            _receivable_recovery_cash = null;
            _receivable_recovery_card = null;
            _receivable_recovery_cheque = null;
            _receivable_recovery_we_chat = null;
            _receivable_recovery_ali = null;
            _receivable_recovery_zdy = null;
            _all_room_total = null;
            _repair_room_total = null;
            _available_room_total = null;
            _private_room_total = null;
            _team_room_total = null;
            _commission = null;
            _ali_pay = null;
            _we_chat_pay = null;
            _receivable_recovery_advance = null;
            _rich_fee = null;
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // String comparison is ordinal and case-sensitive, so changing "a" to "A" sets the
                // flag, while assigning the same text again does not.
                _isChanged |= _hotel_code != value;
                // The field is updated before the event is raised, so a handler that reads
                // HotelCode sees the new value.
                _hotel_code = value;
                // PropertyChanged is raised even when the value did not change, so bound views
                // refresh on every assignment.
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>营业日期</summary>
        public DateTime? BusinessDate
        {
            get { return _business_date; }
            set
            {
                // DateTime equality compares ticks only, so an equal instant with a different Kind
                // does not set the flag. A change from null to any date does set it.
                _isChanged |= _business_date != value;
                _business_date = value;
                RaisePropertyChanged("BusinessDate");
            }
        }

        /// <summary>营业开始时间</summary>
        public DateTime? BusinessStartDatetime
        {
            get { return _business_start_datetime; }
            set
            {
                // As with BusinessDate, the flag is set only when the stored start time actually
                // differs, and null counts as a distinct value.
                _isChanged |= _business_start_datetime != value;
                _business_start_datetime = value;
                RaisePropertyChanged("BusinessStartDatetime");
            }
        }

        /// <summary>营业结束时间</summary>
        public DateTime? BusinessEndDatetime
        {
            get { return _business_end_datetime; }
            set
            {
                // The end time is compared separately. Changing only the end time also marks the
                // row changed.
                _isChanged |= _business_end_datetime != value;
                _business_end_datetime = value;
                RaisePropertyChanged("BusinessEndDatetime");
            }
        }

        /// <summary>全天房费</summary>
        public decimal? FullRoomFee
        {
            get { return _full_room_fee; }
            set
            {
                // The comparison is lifted to decimal?. Going from null to 0 sets the flag because
                // null differs from 0, while 0 to 0 does not.
                _isChanged |= _full_room_fee != value;
                _full_room_fee = value;
                RaisePropertyChanged("FullRoomFee");
            }
        }

        /// <summary>半天房费</summary>
        public decimal? HalfRoomFee
        {
            get { return _half_room_fee; }
            set
            {
                // Decimal equality compares numeric value, not scale, so replacing 1.0 with 1.00
                // leaves the flag as it was.
                _isChanged |= _half_room_fee != value;
                _half_room_fee = value;
                RaisePropertyChanged("HalfRoomFee");
            }
        }

        /// <summary>钟点房费</summary>
        public decimal? HourRoomFee
        {
            get { return _hour_room_fee; }
            set
            {
                // Every fee setter follows the same three steps: record whether the value differs,
                // store it, then raise the event named after the property.
                _isChanged |= _hour_room_fee != value;
                _hour_room_fee = value;
                RaisePropertyChanged("HourRoomFee");
            }
        }

        /// <summary>房费折扣</summary>
        public decimal? DiscountRoomFee
        {
            get { return _discount_room_fee; }
            set
            {
                // The discount is stored as given. Whether it is positive or negative has no
                // effect on how the flag is worked out.
                _isChanged |= _discount_room_fee != value;
                _discount_room_fee = value;
                RaisePropertyChanged("DiscountRoomFee");
            }
        }

        /// <summary>加收房费</summary>
        public decimal? ExtraRoomFee
        {
            get { return _extra_room_fee; }
            set
            {
                // Assigning null over a stored amount counts as a change and sets the flag.
                _isChanged |= _extra_room_fee != value;
                _extra_room_fee = value;
                RaisePropertyChanged("ExtraRoomFee");
            }
        }

        /// <summary>迷你吧</summary>
        public decimal? MinbarFee
        {
            get { return _minbar_fee; }
            set
            {
                // Once the flag is true, assigning the original value back does not clear it.
                _isChanged |= _minbar_fee != value;
                _minbar_fee = value;
                RaisePropertyChanged("MinbarFee");
            }
        }

        /// <summary>餐饮</summary>
        public decimal? CateringFee
        {
            get { return _catering_fee; }
            set
            {
                // The value is not range-checked, so negative amounts are stored unchanged.
                _isChanged |= _catering_fee != value;
                _catering_fee = value;
                RaisePropertyChanged("CateringFee");
            }
        }

        /// <summary>洗浴</summary>
        public decimal? BathroomFee
        {
            get { return _bathroom_fee; }
            set
            {
                // Because the change check runs before the field is overwritten, it compares
                // against the old stored value.
                _isChanged |= _bathroom_fee != value;
                _bathroom_fee = value;
                RaisePropertyChanged("BathroomFee");
            }
        }

        /// <summary>赔偿</summary>
        public decimal? DamagesFee
        {
            get { return _damages_fee; }
            set
            {
                // The event name must match the property name exactly for bound controls to pick
                // up the new value.
                _isChanged |= _damages_fee != value;
                _damages_fee = value;
                RaisePropertyChanged("DamagesFee");
            }
        }

        /// <summary>会议</summary>
        public decimal? MeetingFee
        {
            get { return _meeting_fee; }
            set
            {
                // The flag only combines changes with OR, so any number of repeated equal
                // assignments leave it unchanged.
                _isChanged |= _meeting_fee != value;
                _meeting_fee = value;
                RaisePropertyChanged("MeetingFee");
            }
        }

        /// <summary>电话费</summary>
        public decimal? TelFee
        {
            get { return _tel_fee; }
            set
            {
                // The telephone fee is recorded in the same way as the other revenue items.
                _isChanged |= _tel_fee != value;
                _tel_fee = value;
                RaisePropertyChanged("TelFee");
            }
        }

        /// <summary>其它</summary>
        public decimal? OthersFee
        {
            get { return _others_fee; }
            set
            {
                // OthersFee is separate from RichFee further down. Each one sets the flag on its
                // own.
                _isChanged |= _others_fee != value;
                _others_fee = value;
                RaisePropertyChanged("OthersFee");
            }
        }

        /// <summary>前台现金</summary>
        public decimal? StageCash
        {
            get { return _stage_cash; }
            set
            {
                // Front-desk cash is recorded separately from member recharge cash and unit/agency
                // cash, so each stream has its own field.
                _isChanged |= _stage_cash != value;
                _stage_cash = value;
                RaisePropertyChanged("StageCash");
            }
        }

        /// <summary>前台刷卡</summary>
        public decimal? StageCard
        {
            get { return _stage_card; }
            set
            {
                // Card takings at the front desk are compared as decimal? before they are stored.
                _isChanged |= _stage_card != value;
                _stage_card = value;
                RaisePropertyChanged("StageCard");
            }
        }

        /// <summary>前台支票</summary>
        public decimal? StageCheque
        {
            get { return _stage_cheque; }
            set
            {
                // Cheque takings follow the same pattern as the other front-desk payment kinds.
                _isChanged |= _stage_cheque != value;
                _stage_cheque = value;
                RaisePropertyChanged("StageCheque");
            }
        }

        /// <summary>前台会员卡</summary>
        public decimal? StageMemberCard
        {
            get { return _stage_member_card; }
            set
            {
                // This field holds takings paid with a member card at the front desk. Member
                // recharges paid by card go in MemberCard.
                _isChanged |= _stage_member_card != value;
                _stage_member_card = value;
                RaisePropertyChanged("StageMemberCard");
            }
        }

        /// <summary>前台挂账</summary>
        public decimal? StageLedge
        {
            get { return _stage_ledge; }
            set
            {
                // A changed charged-to-account amount sets the flag just as a cash change does.
                _isChanged |= _stage_ledge != value;
                _stage_ledge = value;
                RaisePropertyChanged("StageLedge");
            }
        }

        /// <summary>前台免单</summary>
        public decimal? StageFree
        {
            get { return _stage_free; }
            set
            {
                // Waived amounts are kept as an amount of their own, not subtracted from any other
                // field here.
                _isChanged |= _stage_free != value;
                _stage_free = value;
                RaisePropertyChanged("StageFree");
            }
        }

        /// <summary>前台代金券</summary>
        public decimal? StageVoucher
        {
            get { return _stage_voucher; }
            set
            {
                // Vouchers are recorded in the same way as the other payment kinds.
                _isChanged |= _stage_voucher != value;
                _stage_voucher = value;
                RaisePropertyChanged("StageVoucher");
            }
        }

        /// <summary>前台其它</summary>
        public decimal? StageOthers
        {
            get { return _stage_others; }
            set
            {
                // StageOthers holds front-desk takings that fall outside the named payment kinds.
                _isChanged |= _stage_others != value;
                _stage_others = value;
                RaisePropertyChanged("StageOthers");
            }
        }

        /// <summary>第三方消费</summary>
        public decimal? ThirdConsume
        {
            get { return _third_consume; }
            set
            {
                // Third-party consumption sits with the front-desk fields but is set independently
                // of them.
                _isChanged |= _third_consume != value;
                _third_consume = value;
                RaisePropertyChanged("ThirdConsume");
            }
        }

        /// <summary>上日结余</summary>
        public decimal? StageOldBalance
        {
            get { return _stage_old_balance; }
            set
            {
                // The previous day's balance is stored as given. This class does not work it out
                // from any other field.
                _isChanged |= _stage_old_balance != value;
                _stage_old_balance = value;
                RaisePropertyChanged("StageOldBalance");
            }
        }

        /// <summary>会员充值现金</summary>
        public decimal? MemberCash
        {
            get { return _member_cash; }
            set
            {
                // Recharge cash is kept apart from StageCash, so setting one never touches the
                // other.
                _isChanged |= _member_cash != value;
                _member_cash = value;
                RaisePropertyChanged("MemberCash");
            }
        }

        /// <summary>会员充值刷卡</summary>
        public decimal? MemberCard
        {
            get { return _member_card; }
            set
            {
                // Card recharges are tracked separately from the front-desk member-card field
                // StageMemberCard.
                _isChanged |= _member_card != value;
                _member_card = value;
                RaisePropertyChanged("MemberCard");
            }
        }

        /// <summary>会员充值支付宝</summary>
        public decimal? MemberAli
        {
            get { return _member_ali; }
            set
            {
                // Alipay recharges for members are separate from the day-wide AliPay and
                // UnitMediAli fields.
                _isChanged |= _member_ali != value;
                _member_ali = value;
                RaisePropertyChanged("MemberAli");
            }
        }

        /// <summary>会员充值微信</summary>
        public decimal? MemberWXin
        {
            get { return _member_w_xin; }
            set
            {
                // WeChat recharges for members are separate from WeChatPay and UnitMediWXin.
                _isChanged |= _member_w_xin != value;
                _member_w_xin = value;
                RaisePropertyChanged("MemberWXin");
            }
        }

        /// <summary>会员充值其它</summary>
        public decimal? MemberOthers
        {
            get { return _member_others; }
            set
            {
                // Recharges paid in other ways are recorded here.
                _isChanged |= _member_others != value;
                _member_others = value;
                RaisePropertyChanged("MemberOthers");
            }
        }

        /// <summary>会员赠送</summary>
        public decimal? MemberPresent
        {
            get { return _member_present; }
            set
            {
                // The gifted amount is held apart from the recharge amounts.
                _isChanged |= _member_present != value;
                _member_present = value;
                RaisePropertyChanged("MemberPresent");
            }
        }

        /// <summary>售卡数</summary>
        public int? MemberCount
        {
            get { return _member_count; }
            set
            {
                // The int? comparison works like the decimal? ones: going from null to 0 sets the
                // flag, while 5 to 5 does not.
                _isChanged |= _member_count != value;
                _member_count = value;
                RaisePropertyChanged("MemberCount");
            }
        }

        /// <summary>单位/中介现金</summary>
        public decimal? UnitMediCash
        {
            get { return _unit_medi_cash; }
            set
            {
                // Unit/agency cash is the first of five payment-kind fields for units and
                // agencies.
                _isChanged |= _unit_medi_cash != value;
                _unit_medi_cash = value;
                RaisePropertyChanged("UnitMediCash");
            }
        }

        /// <summary>单位/中介刷卡</summary>
        public decimal? UnitMediCard
        {
            get { return _unit_medi_card; }
            set
            {
                // Card payments from units and agencies follow the same pattern.
                _isChanged |= _unit_medi_card != value;
                _unit_medi_card = value;
                RaisePropertyChanged("UnitMediCard");
            }
        }

        /// <summary>单位/中介支票</summary>
        public decimal? UnitMediCheque
        {
            get { return _unit_medi_cheque; }
            set
            {
                // Cheque payments from units and agencies follow the same pattern.
                _isChanged |= _unit_medi_cheque != value;
                _unit_medi_cheque = value;
                RaisePropertyChanged("UnitMediCheque");
            }
        }

        /// <summary>单位/中介支付宝</summary>
        public decimal? UnitMediAli
        {
            get { return _unit_medi_ali; }
            set
            {
                // Alipay payments from units and agencies follow the same pattern.
                _isChanged |= _unit_medi_ali != value;
                _unit_medi_ali = value;
                RaisePropertyChanged("UnitMediAli");
            }
        }

        /// <summary>单位/中介微信</summary>
        public decimal? UnitMediWXin
        {
            get { return _unit_medi_w_xin; }
            set
            {
                // WeChat payments from units and agencies follow the same pattern.
                _isChanged |= _unit_medi_w_xin != value;
                _unit_medi_w_xin = value;
                RaisePropertyChanged("UnitMediWXin");
            }
        }

        /// <summary>转单位应收</summary>
        public decimal? TurnReceivablesUnit
        {
            get { return _turn_receivables_unit; }
            set
            {
                // Amounts transferred to unit receivables are stored independently of the unit
                // payment fields.
                _isChanged |= _turn_receivables_unit != value;
                _turn_receivables_unit = value;
                RaisePropertyChanged("TurnReceivablesUnit");
            }
        }

        /// <summary>转中介应收</summary>
        public decimal? TurnReceivablesMedi
        {
            get { return _turn_receivables_medi; }
            set
            {
                // Amounts transferred to agency receivables are stored the same way.
                _isChanged |= _turn_receivables_medi != value;
                _turn_receivables_medi = value;
                RaisePropertyChanged("TurnReceivablesMedi");
            }
        }

        /// <summary>应收回收现金</summary>
        public decimal? ReceivableRecoveryCash
        {
            get { return _receivable_recovery_cash; }
            set
            {
                // Recovered receivables in cash open a group of seven recovery fields, which
                // includes the advance field further down.
                _isChanged |= _receivable_recovery_cash != value;
                _receivable_recovery_cash = value;
                RaisePropertyChanged("ReceivableRecoveryCash");
            }
        }

        /// <summary>应收回收刷卡</summary>
        public decimal? ReceivableRecoveryCard
        {
            get { return _receivable_recovery_card; }
            set
            {
                // Recovered receivables by card follow the same pattern.
                _isChanged |= _receivable_recovery_card != value;
                _receivable_recovery_card = value;
                RaisePropertyChanged("ReceivableRecoveryCard");
            }
        }

        /// <summary>应收回收支票</summary>
        public decimal? ReceivableRecoveryCheque
        {
            get { return _receivable_recovery_cheque; }
            set
            {
                // Recovered receivables by cheque follow the same pattern.
                _isChanged |= _receivable_recovery_cheque != value;
                _receivable_recovery_cheque = value;
                RaisePropertyChanged("ReceivableRecoveryCheque");
            }
        }

        /// <summary>应收回收微信</summary>
        public decimal? ReceivableRecoveryWeChat
        {
            get { return _receivable_recovery_we_chat; }
            set
            {
                // Recovered receivables by WeChat follow the same pattern.
                _isChanged |= _receivable_recovery_we_chat != value;
                _receivable_recovery_we_chat = value;
                RaisePropertyChanged("ReceivableRecoveryWeChat");
            }
        }

        /// <summary>应收回收支付宝</summary>
        public decimal? ReceivableRecoveryAli
        {
            get { return _receivable_recovery_ali; }
            set
            {
                // Recovered receivables by Alipay follow the same pattern.
                _isChanged |= _receivable_recovery_ali != value;
                _receivable_recovery_ali = value;
                RaisePropertyChanged("ReceivableRecoveryAli");
            }
        }

        /// <summary>应收回收自定义</summary>
        public decimal? ReceivableRecoveryZDY
        {
            get { return _receivable_recovery_zdy; }
            set
            {
                // The ZDY field holds recovered receivables paid in a custom way.
                _isChanged |= _receivable_recovery_zdy != value;
                _receivable_recovery_zdy = value;
                RaisePropertyChanged("ReceivableRecoveryZDY");
            }
        }

        /// <summary>总房数</summary>
        public int? AllRoomTotal
        {
            get { return _all_room_total; }
            set
            {
                // The room counts are independent. This class does not check that repair,
                // available, private or team counts fit within AllRoomTotal.
                _isChanged |= _all_room_total != value;
                _all_room_total = value;
                RaisePropertyChanged("AllRoomTotal");
            }
        }

        /// <summary>维修房数</summary>
        public int? RepairRoomTotal
        {
            get { return _repair_room_total; }
            set
            {
                // Setting the repair count leaves AvailableRoomTotal untouched. Each count must be
                // assigned by itself.
                _isChanged |= _repair_room_total != value;
                _repair_room_total = value;
                RaisePropertyChanged("RepairRoomTotal");
            }
        }

        /// <summary>可用房数</summary>
        public int? AvailableRoomTotal
        {
            get { return _available_room_total; }
            set
            {
                // The available count is stored as given, not worked out from the total and the
                // repair count.
                _isChanged |= _available_room_total != value;
                _available_room_total = value;
                RaisePropertyChanged("AvailableRoomTotal");
            }
        }

        /// <summary>散客房数</summary>
        public int? PrivateRoomTotal
        {
            get { return _private_room_total; }
            set
            {
                // The private-guest and team counts are separate int? values that can each be
                // null.
                _isChanged |= _private_room_total != value;
                _private_room_total = value;
                RaisePropertyChanged("PrivateRoomTotal");
            }
        }

        /// <summary>团队房数</summary>
        public int? TeamRoomTotal
        {
            get { return _team_room_total; }
            set
            {
                // The team count follows the same change-tracking as the other room counts.
                _isChanged |= _team_room_total != value;
                _team_room_total = value;
                RaisePropertyChanged("TeamRoomTotal");
            }
        }

        /// <summary>佣金</summary>
        public decimal? Commission
        {
            get { return _commission; }
            set
            {
                // Commission is stored as one amount, with no breakdown.
                _isChanged |= _commission != value;
                _commission = value;
                RaisePropertyChanged("Commission");
            }
        }

        /// <summary>支付宝</summary>
        public decimal? AliPay
        {
            get { return _ali_pay; }
            set
            {
                // AliPay and WeChatPay are single totals, kept apart from the member and unit
                // payment-kind fields.
                _isChanged |= _ali_pay != value;
                _ali_pay = value;
                RaisePropertyChanged("AliPay");
            }
        }

        /// <summary>微信</summary>
        public decimal? WeChatPay
        {
            get { return _we_chat_pay; }
            set
            {
                // The WeChat total follows the same pattern as AliPay.
                _isChanged |= _we_chat_pay != value;
                _we_chat_pay = value;
                RaisePropertyChanged("WeChatPay");
            }
        }

        /// <summary>应收回收预收</summary>
        public decimal? ReceivableRecoveryAdvance
        {
            get { return _receivable_recovery_advance; }
            set
            {
                // Receivables recovered from advance payments complete the recovery group.
                _isChanged |= _receivable_recovery_advance != value;
                _receivable_recovery_advance = value;
                RaisePropertyChanged("ReceivableRecoveryAdvance");
            }
        }

        /// <summary>杂项费</summary>
        public decimal? RichFee
        {
            get { return _rich_fee; }
            set
            {
                // RichFee is the last tracked field. Like every other setter, it can only raise
                // the flag, not lower it.
                _isChanged |= _rich_fee != value;
                _rich_fee = value;
                RaisePropertyChanged("RichFee");
            }
        }

        /// <summary>
        /// IsChanged is read-only, so once any setter has seen a different value, the object
        /// reports changed from then on.
        /// </summary>
        public bool IsChanged
        {
            // The value returned is whatever the setters have built up since construction.
            get { return _isChanged; }
        }
    }
}
