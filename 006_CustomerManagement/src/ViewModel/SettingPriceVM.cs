/*
 * Sets a one-day price for a member type, a protocol unit or an intermediary on one room type and
 * date, for a dialog that binds to these properties. Flag selects which of the three record kinds
 * is in use; each constructor fills the display fields from its record and switches the reset
 * button off when the record has no OldPrice. SaveHandle fills a missing OldPrice from the
 * matching price table, or else from the room type's default price, then writes Price and
 * EventTarget through the hotel service. SelectEventTargetCommand unlocks the price box for target
 * 0, and for any other target it clears Price and locks the box.
 */
using System;
using System.Linq;
using Common.ViewModelBase;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Common;
using log4net;

namespace CustomerManagement.ViewModel
{
    public class SettingPriceVM:BaseViewModel
    {
        #region 属性
        /// <summary>
        /// 日志管理器
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(SettingPriceVM));

        /// <summary>
        /// 是否可编辑文本框
        /// </summary>
        private bool? _TxtIsEnable = true;
        /// <summary>
        /// Nullable so the view can bind it directly; it starts true and only ExecSelectEventTarget
        /// changes it.
        /// </summary>
        public bool? TxtIsEnable
        {
            get { return _TxtIsEnable; }
            set
            {
                _TxtIsEnable = value;
                this.RaisePropertyChanged("TxtIsEnable");
            }
        }
        /// <summary>
        /// 是否可恢复价格按钮
        /// </summary>
        private bool? _ResetIsEnable = true;
        /// <summary>
        /// Starts true; a constructor sets it false when the record has no OldPrice, since there is
        /// then no earlier price to restore.
        /// </summary>
        public bool? ResetIsEnable
        {
            get { return _ResetIsEnable; }
            set
            {
                _ResetIsEnable = value;
                this.RaisePropertyChanged("ResetIsEnable");
            }
        }

        /// <summary>
        /// 会员价格日结对象
        /// </summary>
        private THForwardPriceMember _ForwardPriceMember;
        public THForwardPriceMember ForwardPriceMember
        {
            get { return _ForwardPriceMember; }
            set
            {
                _ForwardPriceMember = value;
                this.RaisePropertyChanged("ForwardPriceMember");
            }
        }
        /// <summary>
        /// 中介佣金日结对象
        /// </summary>
        private THForwardPriceMedi _ForwardPriceMedi;
        public THForwardPriceMedi ForwardPriceMedi
        {
            get { return _ForwardPriceMedi; }
            set
            {
                _ForwardPriceMedi = value;
                this.RaisePropertyChanged("ForwardPriceMedi");
            }
        }
        /// <summary>
        /// 协议单位价格日结对象
        /// </summary>
        private THForwardPriceUnit _ForwardPriceUnit;
        public THForwardPriceUnit ForwardPriceUnit
        {
            get { return _ForwardPriceUnit; }
            set
            {
                _ForwardPriceUnit = value;
                this.RaisePropertyChanged("ForwardPriceUnit");
            }
        }

        /// <summary>
        /// 事件目标（0生效今天，1生效明天）
        /// </summary>
        private int _EventTarget;
        /// <summary>
        /// Passed unchanged to the save call; ExecSelectEventTarget treats 0 as the editable case
        /// and any other value as the locked one.
        /// </summary>
        public int EventTarget
        {
            get { return _EventTarget; }
            set
            {
                _EventTarget = value;
                RaisePropertyChanged("EventTarget");
            }
        }
        /// <summary>
        /// 标识1会员、2协议单位、3中介
        /// </summary>
        private int _Flag;
        /// <summary>
        /// SaveHandle uses the member record for 1 and the unit record for 2, and sends any other
        /// value down the intermediary branch, which needs ForwardPriceMedi set.
        /// </summary>
        public int Flag
        {
            get { return _Flag; }
            set
            {
                _Flag = value;
                RaisePropertyChanged("Flag");
            }
        }
        /// <summary>
        /// 价格
        /// </summary>
        private decimal? _Price;
        /// <summary>
        /// Copied into the chosen record by SaveHandle; it is null after a non-zero target is
        /// chosen, and a null is then saved.
        /// </summary>
        public decimal? Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                this.RaisePropertyChanged("Price");
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// 房型名称
        /// </summary>
        private string _RoomTypeName;
        public string RoomTypeName
        {
            get { return _RoomTypeName; }
            set
            {
                _RoomTypeName = value;
                this.RaisePropertyChanged("RoomTypeName");
            }
        }
        /// <summary>
        /// 日期
        /// </summary>
        private string _Date;
        /// <summary>
        /// Display text only; saving uses the record's own Date.
        /// </summary>
        public string Date
        {
            get { return _Date; }
            set
            {
                _Date = value;
                this.RaisePropertyChanged("Date");
            }
        }
        /// <summary>
        /// 文本框获取焦点
        /// </summary>
        Boolean isfocused = true;
        public bool IsFocused
        {
            get { return isfocused; }
            set
            {
                isfocused = value;
                this.RaisePropertyChanged("IsFocused");
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 会员
        /// </summary>
        /// <param name="flag">1会员、2协议单位、3中介</param>
        /// <param name="member"></param>
        public SettingPriceVM(int flag,THForwardPriceMember member)
        {
            // Only ForwardPriceMember is set, so Flag must be 1 for SaveHandle to read it;
            // Date.Value throws InvalidOperationException when the record has no date, and a set
            // date shows as four-digit year, month and day joined by hyphens.
            Flag = flag;
            ForwardPriceMember = member;
            Name = member.MemberTypeName;
            Date = member.Date.Value.ToString("yyyy-MM-dd");
            RoomTypeName = member.RoomTypeName;
            //可恢复按钮可用状态
            if (!member.OldPrice.HasValue)
            {
                ResetIsEnable = false;
                
            }
        }
        /// <summary>
        /// 中介
        /// </summary>
        /// <param name="flag">1会员、2协议单位、3中介</param>
        /// <param name="medi"></param>
        public SettingPriceVM(int flag, THForwardPriceMedi medi)
        {
            // Only ForwardPriceMedi is set, so Flag must be neither 1 nor 2 for SaveHandle to pick
            // the intermediary branch.
            Flag = flag;
            ForwardPriceMedi = medi;
            Name = medi.MediName;
            Date = medi.Date.Value.ToString("yyyy-MM-dd");
            RoomTypeName = medi.RoomTypeName;
            //可恢复按钮可用状态
            if (!medi.OldPrice.HasValue)
            {
                ResetIsEnable = false;
            }
        }
        /// <summary>
        /// 协议单位
        /// </summary>
        /// <param name="flag">1会员、2协议单位、3中介</param>
        /// <param name="unit"></param>
        public SettingPriceVM(int flag, THForwardPriceUnit unit)
        {
            // Only ForwardPriceUnit is set, so Flag must be 2 for SaveHandle to read it.
            Flag = flag;
            ForwardPriceUnit = unit;
            Name = unit.UnitName;
            Date = unit.Date.Value.ToString("yyyy-MM-dd");
            RoomTypeName = unit.RoomTypeName;
            //可恢复按钮可用状态
            if (!unit.OldPrice.HasValue)
            {
                ResetIsEnable = false;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 保存入口
        /// </summary>
        /// <returns></returns>
        public bool SaveHandle()
        {
            bool result=false;
            try
            {
                // Each branch fills a missing OldPrice before overwriting Price, so the saved
                // record carries both the replaced price and the new one.
                if (Flag == 1)
                {
                    // Member lookup: the room price for this room type and member type is used
                    // first, then the room type's MembersPrice; if neither is found, OldPrice
                    // stays null.
                    if (!ForwardPriceMember.OldPrice.HasValue)
                    {
                        var member = ServiceConnect.UserConnect.QueryURoomPrice(new TURoomPrice() { RoomtypeCode = ForwardPriceMember.RoomTypeCode, TypeCode = ForwardPriceMember.MemberTypeCode, HotelCode = User.GetHotel().HotelCode });
                        if (member.Count > 0)
                        {
                            // The Count check guarantees a row, so FirstOrDefault here takes the
                            // first match and never yields null.
                            ForwardPriceMember.OldPrice = member.FirstOrDefault().DiscountPrice;
                        }
                        else
                        {
                            var room = ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType() { RoomTypeCode = ForwardPriceMember.RoomTypeCode, HotelCode = User.GetHotel().HotelCode });
                            if (room.Length>0)
                            {
                                ForwardPriceMember.OldPrice = room.FirstOrDefault().MembersPrice;
                            }
                        }
                    }
                    ForwardPriceMember.Price = Price;
                    result = ServiceConnect.HotelConnect.SaveOrUpdateForwardPriceMemberSingle(ForwardPriceMember, EventTarget);
                }
                else if (Flag == 2)
                {
                    // Unit lookup: the protocol price for this room type and unit code comes
                    // first, then the room type's AgreementPrice.
                    if (!ForwardPriceUnit.OldPrice.HasValue)
                    {
                        var unit = ServiceConnect.UserConnect.SearchUProtocolPrice(new TUProtocolPrice() { RoomTypeCode = ForwardPriceUnit.RoomTypeCode, ArchivesNo = ForwardPriceUnit.UnitCode, HotelCode = User.GetHotel().HotelCode });
                        if (unit.Count > 0)
                        {
                            ForwardPriceUnit.OldPrice = unit.FirstOrDefault().Price;
                        }
                        else
                        {
                            var room = ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType() { RoomTypeCode = ForwardPriceUnit.RoomTypeCode, HotelCode = User.GetHotel().HotelCode });
                            if (room.Length > 0)
                            {
                                ForwardPriceUnit.OldPrice = room.FirstOrDefault().AgreementPrice;
                            }
                        }

                    }
                    ForwardPriceUnit.Price = Price;
                    result = ServiceConnect.HotelConnect.SaveOrUpdateForwardPriceUnitSingle(ForwardPriceUnit, EventTarget);
                }
                else
                {
                    // Intermediary lookup: RoomPrice from the rebate table for this room type and
                    // MediCode comes first, then the room type's MediationPrice.
                    if (!ForwardPriceMedi.OldPrice.HasValue)
                    {
                        var medi = ServiceConnect.UserConnect.SearchUMedRakeBack(new TUMedRakeBack() { RoomTypeCode = ForwardPriceMedi.RoomTypeCode, MediCode = ForwardPriceMedi.MediCode, HotelCode = User.GetHotel().HotelCode });
                        if (medi.Count > 0)
                        {
                            ForwardPriceMedi.OldPrice = medi.FirstOrDefault().RoomPrice;
                        }
                        else
                        {
                            var room = ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType() { RoomTypeCode = ForwardPriceMedi.RoomTypeCode, HotelCode = User.GetHotel().HotelCode });
                            if (room.Length > 0)
                            {
                                ForwardPriceMedi.OldPrice = room.FirstOrDefault().MediationPrice;
                            }
                        }
                    }
                    ForwardPriceMedi.Price = Price;
                    result = ServiceConnect.HotelConnect.SaveOrUpdateForwardPriceMediSingle(ForwardPriceMedi, EventTarget);
                }
                // A false result from the service shows a message, and the caller also receives
                // false.
                if (!result)
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                    {
                        Message = "价格修改失败"
                    });
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookups or the save are logged, not rethrown, and result is
                // returned as it stands: false when the save call did not complete.
                this.log.Error(ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// 日期校验（始终通过）
        /// </summary>
        /// <returns></returns>
        public bool ValidateDate()
        {
            // Accepts any date, so callers that check it never block a save.
            return true;
        }

        #endregion

        #region 事件绑定命令
        /// <summary>
        /// 单选按钮选择事件
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SelectEventTargetCommand
        {
            // A new command is built on each read; its can-execute check always returns true.
            get { return new Microsoft.Practices.Prism.Commands.DelegateCommand(ExecSelectEventTarget, CanExecSelectEventTarget); }
        }

        void ExecSelectEventTarget()
        {
            // Target 0 unlocks the price box and focuses it so a price can be typed straight away.
            if (this.EventTarget == 0)//生效今天
            {
                this.TxtIsEnable = true;
                this.IsFocused = true;
            }
            else//1 生效明天
            {
                // Clearing Price here means a price typed for target 0 is not saved under the
                // other target; SaveHandle then writes a null Price.
                Price = null;
                this.TxtIsEnable = false;
                this.IsFocused = false;
            }
        }
        bool CanExecSelectEventTarget()
        {
            return true;
        }
        #endregion
    }
}
