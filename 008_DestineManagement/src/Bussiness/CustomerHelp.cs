/*
 * Fills a check-in customer from a reservation's market type, keeps a list of payment modes, and
 * records reservation remark changes as check-in logs. One shared instance is reached through
 * Instance. The remark flow runs in two steps: GetModifyRemarkLogs, called once per reserved room,
 * uses SetModifyRemark to decide whether a log is due and appends it to a list the caller owns.
 * WriteYDRemark later saves that list through UserConnect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using Common;

namespace DestineManagement.Bussiness
{
    public class CustomerHelp
    {
        private static object locker = new object();
        private static CustomerHelp _myVar = null;
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test under locker stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static CustomerHelp Instance
        {
            get
            {
                if (_myVar == null)
                {
                    lock (locker)
                    {
                        if (_myVar == null)
                        {
                            _myVar = new CustomerHelp();
                        }
                    }
                }
                return _myVar;
            }
        }
        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        private CustomerHelp()
        { }

        public List<string> _payMods = new List<string> { "无", "现金", "储蓄卡", "信用卡", "单位挂账", "中介挂账", "会员卡" };
        /// <summary>
        /// 设置相应的信息
        /// </summary>
        public void SetSelectCustomer(TUReserve _Reserve, CheckInCustomer SelectCustomer)
        {
            // A null or blank market type, an unlisted type, or any missing key or record below
            // returns early and leaves SelectCustomer as it was.
            if (!string.IsNullOrWhiteSpace(_Reserve.MarketType))
            {
                switch (_Reserve.MarketType)
                {
                    case "会员":
                        if (string.IsNullOrWhiteSpace(_Reserve.MenberNo))
                        {
                            return;
                        }
                        var member = UserConnect.QueryUMember(new TUMember { AccNo = _Reserve.MenberNo }).FirstOrDefault();
                        if (member == null)
                        {
                            return;
                        }
                        var _memberType = UserConnect.SearchUMemberType(new TUMemberType()).FirstOrDefault(x => x.TypeCode == member.MemberType);
                        // The name is built from the member name, a slash, the member type's name
                        // and the card number: name "A", type "T", card "9" gives "A/T9"; with no
                        // matching type it gives "A/9".
                        SelectCustomer.CustormerName = member.Name + "/" + (_memberType == null ? "" : _memberType.TypeName) + member.CardNo;
                        // CustomerType marks the source: "1" member, "2" unit, "3" the "中介"
                        // branch.
                        SelectCustomer.CustomerType = "1";
                        SelectCustomer.MemberType = member.MemberType;
                        SelectCustomer.CustomerCode = member.AccNo;
                        break;
                    case "单位":
                        if (string.IsNullOrWhiteSpace(_Reserve.UnitAccNo))
                        {
                            return;
                        }
                        TUProtocolUnit _protocolUnit = UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = _Reserve.UnitAccNo }).FirstOrDefault();
                        if (_protocolUnit == null)
                        {
                            return;
                        }
                        // A second search runs by the found unit's ArchivesNo; each pass writes
                        // the same fields, so if several units match, the last one's values
                        // remain.
                        var _dws = UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = _protocolUnit.ArchivesNo });
                        foreach (var item in _dws)
                        {
                            SelectCustomer.CustomerType = "2";
                            SelectCustomer.CustomerCode = item.ArchivesNo;
                            SelectCustomer.CustormerName = item.Name;
                            SelectCustomer.CustormerOther = item.Linkman + "/" + item.Mobile;
                            SelectCustomer.StandardCode = item.Standard;
                            SelectCustomer.AttachAmount = item.AttachAmount;
                        }
                        break;
                    case "中介":
                        if (string.IsNullOrWhiteSpace(_Reserve.MediCode))
                        {
                            return;
                        }
                        var _medis = UserConnect.SearchUMedi(new TUMedi { MediCode = _Reserve.MediCode }).FirstOrDefault();
                        if (_medis != null)
                        {
                            // As with units, every match overwrites the fields and the last one
                            // wins; CustormerOther here holds MediName again.
                            var _medis2 = UserConnect.SearchUMedi(new TUMedi { MediCode = _medis.MediCode });
                            foreach (var item in _medis2)
                            {
                                SelectCustomer.CustomerType = "3";
                                SelectCustomer.CustomerCode = item.MediCode;
                                SelectCustomer.CustormerName = item.MediName;
                                SelectCustomer.CustormerOther = item.MediName;
                                SelectCustomer.StandardCode = item.Standard;
                                SelectCustomer.AttachAmount = item.AttachAmount;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }


        }
        /// <summary>
        /// Adds payment only when it is non-empty and not already in PayModList; adding "现金" to
        /// _payMods changes nothing.
        /// </summary>
        public void AddNewPayMent(string payment, List<string> PayModList)//添加新的交易类型
        {
            if (string.IsNullOrEmpty(payment))
            {
                return;
            }
            if (!PayModList.Contains(payment))
            {
                PayModList.Add(payment);
            }
        }
        #region 日志相关

        /// <summary>
        /// Appends at most one remark-change log for a reserved room to alllogs; nothing is saved
        /// here, WriteYDRemark does that.
        /// </summary>
        public void GetModifyRemarkLogs(ResserveRoomModel item, ref List<TUCheckInLog> alllogs, bool isAdd, string ydname)
        {
            string remarkStr = SetModifyRemark(item, isAdd);
            if (string.IsNullOrEmpty(remarkStr))
            {
                return;
            }
            TUCheckInLog remarklog = new TUCheckInLog();
            remarklog.OrderNo = item._ReserveRoom.OrderNo;
            // The creator, IP and hotel code all come from the current user returned by
            // Common.User.GetUser().
            remarklog.Creater = Common.User.GetUser().Name;
            remarklog.CreateTime = DateTime.Now;
            remarklog.Ip = Common.User.GetUser().Ip;
            remarklog.Name = ydname;
            remarklog.RoomNo = item._RoomNumber;
            remarklog.BusinessType = "Y6-8";
            remarklog.HotelCode = Common.User.GetUser().HotelCode;
            remarklog.Bigbusinesstype = "Y6";
            remarklog.BusinessDetail = remarkStr;
            alllogs.Add(remarklog);
        }
        private string SetModifyRemark(ResserveRoomModel item, bool isAdd)
        {
            // No log is made for a reservation without an OrderNo or while adding.
            if (string.IsNullOrWhiteSpace(item._ReserveRoom.OrderNo)
                || isAdd)
            {
                //预定时修改备注,则为新增的-返回
                return string.Empty;
            }
            if (!item._ReserveRoom.isModifyRemark)
            {
                return string.Empty;
            }
            string nowremark = item._ReserveRoom.Remark;
            string oldremark = item._ReserveRoom.OldRemark;
            // The isModifyRemark flag alone is not enough: an edit that restores the old text
            // yields no log.
            if (oldremark == nowremark)
            {
                return string.Empty;
            }
            // With old remark "a" and new "b" the detail reads 其他:(修改预订管理的备注:由 a 修改为 b).
            return string.Format("其他:(修改预订管理的备注:由 {0} 修改为 {1})", oldremark, nowremark);
        }

        public void WriteYDRemark(List<TUCheckInLog> remarkLogs)
        {
            // Each log is saved with its own UserConnect call; an empty list makes no calls.
            if (remarkLogs.Any())
            {
                remarkLogs.ForEach(log =>
                {
                    UserConnect.SaveUCheckInLog(log);
                });
            }
        }
        #endregion
    }
}
