/*
 * Drives a dialog that creates or cancels a credit stay for one room's order. The constructor
 * looks up the order by number, fills the display fields, picks the button caption from the order
 * type, and prepares the guest and reserve objects that the later service calls need.
 * DealwithOrder then branches on that caption. The cancel branch calls the remote cancel service
 * and updates the local order's type. The create branch may first refuse orders that still hold
 * money in the ledger and check the guest's qualification, then calls the credit check-in service.
 * Success sets IsOk, and a failed service call shows the returned message and writes a check-in
 * log entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common;
using Common.Event;
using Common.ShowWindow;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Reception.AccountsProcessView;
using System.Collections.ObjectModel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Shared.Utils;
using Telerik.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace RoomManager.ViewModel
{
    public class CreditCheckInVm : BaseViewModel
    {
        /// <summary>
        /// Order loaded by the constructor. It stays null when no order matches; BtnContent is then
        /// null too, so DealwithOrder matches neither branch and does nothing.
        /// </summary>
        private TUOrder order;
        private TUGuest tuGuest;
        /// <summary>
        /// Built from the order's source, type and third-party number. Its OrderType decides below
        /// whether the create path calls the service directly or runs the ledger and qualification
        /// checks first.
        /// </summary>
        private TUReserve tuReserve;
        #region property
        /// <summary>
        /// Caption of the action button. DealwithOrder compares it against the same two literal
        /// captions set in the constructor, so a caption text changed in one place must be changed
        /// in both.
        /// </summary>
        private string _btnContent;
        public string BtnContent
        {
            get
            {
                return _btnContent;
            }
            set
            {
                _btnContent = value;
                RaisePropertyChanged("BtnContent");
            }
        }
        private string _roomNo;
        public string RoomNo
        {
            get
            {
                return _roomNo;
            }
            set
            {
                _roomNo = value;
                RaisePropertyChanged("RoomNo");
            }
        }
        private string _roomType;
        public string RoomType
        {
            get
            {
                return _roomType;
            }
            set
            {
                _roomType = value;
                RaisePropertyChanged("RoomType");
            }
        }
        private string _guestName;
        public string GuestName
        {
            get
            {
                return _guestName;
            }
            set
            {
                _guestName = value;
                RaisePropertyChanged("GuestName");
            }
        }
        private string _guestCredNo;
        public string GuestCredNo
        {
            get
            {
                return _guestCredNo;
            }
            set
            {
                _guestCredNo = value;
                RaisePropertyChanged("GuestCredNo");
            }
        }
        /// <summary>
        /// Set true only after a service call reports success; it stays false on any failure,
        /// refusal or skipped path.
        /// </summary>
        private bool _isOk;
        public bool IsOk
        {
            get
            {
                return _isOk;
            }
            set
            {
                _isOk = value;
                RaisePropertyChanged("IsOk");
            }
        }
        #endregion
        #region ctor
        public CreditCheckInVm(Model.RoomMaxStateModel _maxmodel)
        {
            // Only the first matching order is used when the search returns several.
            ObservableCollection<TUOrder> telist = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = _maxmodel._order_no });
            if (telist.Count > 0)
            {
                order = telist.First();
                this.RoomNo = telist.First().RoomNo;
                this.RoomType = _maxmodel._room_type_title;
                this.GuestName = telist.First().Name;
                this.GuestCredNo = telist.First().CredNo;
                // Order type "6" selects the cancel caption; any other type offers creation.
                if (telist.First().OrderType == "6")
                {
                    this.BtnContent = "取消信用住";
                }
                else
                {
                    this.BtnContent = "创建信用住";
                }
                // The guest's certificate number is taken from the order's CredNo field.
                tuGuest = new TUGuest { Name = order.Name, CertNo = order.CredNo };
                tuReserve = new TUReserve { OrderSource = order.OrderSource, OrderType = order.OrderType, ThirdOrderNo = order.ThirdOrderNo };
            }
        }
        #endregion
        public void DealwithOrder()
        {
            if (BtnContent == "取消信用住")
            {
                // The remote cancel runs only when the order's own number differs from
                // ThirdOrderNo; when they are equal nothing happens and IsOk stays false.
                // ThirdOrderNo must parse as a long, or long.Parse throws.
                if (order.OrderNo != order.ThirdOrderNo)
                {
                    string res = ServiceConnect.UserConnect.CreditCheckInCancel(long.Parse(order.ThirdOrderNo));
                    // Cancel needs an exact match with Constants.SUCCESS, while the create calls
                    // below accept any result that starts with it.
                    if (res == Constants.SUCCESS)
                    {
                        this.IsOk = true;
                        //修改本地订单为预约状态
                        TUOrder o = new TUOrder();
                        // A new order carrying only Id and the new type is sent as the update, not
                        // the loaded order object.
                        o.Id = order.Id;
                        o.OrderType = "5";
                        ServiceConnect.UserConnect.UpdateUOrder(o);
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = res });
                        #region 流水
                        // The failure is recorded with the hotel, room, order number and price,
                        // the current user's IP and name, and a fixed business type pair.
                        TUCheckInLog l = new TUCheckInLog();
                        l.HotelCode = order.Hotelcode;
                        l.Ip = ((THUser)User.GetUser()).Ip;
                        l.Name = ((THUser)User.GetUser()).Name;
                        l.RoomNo = order.RoomNo;
                        l.OrderNo = order.OrderNo;
                        l.Price = order.Price;
                        l.BusinessType = "Y3-0";
                        l.BusinessDetail = "订单异动日志/取消信用住订单失败" + "/房间号:" + l.RoomNo + "/金额：" + l.Price + ")";
                        l.Bigbusinesstype = "Y3";
                        l.CreateTime = DateTime.Now;
                        ServiceConnect.UserConnect.SaveUCheckInLog(l);
                        #endregion
                    }

                }
            }
            else if (BtnContent == "创建信用住")
            {
                string msg = null;
                // The order already has type "6" here, so HandleCreditCheckIn runs without the
                // ledger or qualification checks.
                if (tuReserve.OrderType == "6")//存在信用住订单
                {
                    string res = ServiceConnect.UserConnect.HandleCreditCheckIn(order, tuReserve, tuGuest);
                    if (!res.StartsWith(Constants.SUCCESS))
                    {
                        #region 流水
                        TUCheckInLog l1 = new TUCheckInLog();
                        l1.HotelCode = order.Hotelcode;
                        l1.Ip = ((THUser)User.GetUser()).Ip;
                        l1.Name = ((THUser)User.GetUser()).Name;
                        l1.RoomNo = order.RoomNo;
                        l1.OrderNo = order.OrderNo;
                        l1.Price = order.Price;
                        l1.BusinessType = "Y3-0";
                        l1.Bigbusinesstype = "Y3";
                        l1.CreateTime = DateTime.Now;
                        l1.BusinessDetail = "订单异动日志(更新信用住订单已入住状态失败:/房间号:" + l1.RoomNo + "/入住时间：" + order.CheckInTime + ")";
                        ServiceConnect.UserConnect.SaveUCheckInLog(l1);
                        #endregion
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = res });
                    }
                    else
                        this.IsOk = true;
                }
                else
                {
                    // Two ledger searches run for this order and hotel, one for each business-type
                    // pattern. Creation may continue only when their combined total is zero or
                    // below.
                    List<THAccounts> accountsList1 = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts { No = order.OrderNo, HotelCode = order.Hotelcode, BusinessTypeLike = "YW-JS-YJ" }).ToList();
                    List<THAccounts> accountsList2 = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts { No = order.OrderNo, HotelCode = order.Hotelcode, BusinessTypeLike = "YW-JS-SK" }).ToList();
                    // Null amounts count as zero. For example, entries of 200 and null sum to 200;
                    // with nothing in the second list, 200 > 0 stops creation with a message.
                    decimal yaJin = accountsList1.Sum(cc => { return Convert.ToDecimal(cc.Money == null ? 0 : cc.Money); });
                    decimal sk = accountsList2.Sum(cc => { return Convert.ToDecimal(cc.Money == null ? 0 : cc.Money); });
                    if (yaJin + sk > 0)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "信用住订单无需收取押金，请先退还押金!" });
                        return;
                    }
                    // The CheckQualification result chooses the path. SUCCESS creates straight
                    // away, "1" asks the operator first, "0" reports no qualification, and any
                    // other text is shown as the error.
                    msg = ServiceConnect.UserConnect.CheckQualification(order, tuGuest);
                    if (msg == Constants.SUCCESS)
                    {
                        string errMsg = ServiceConnect.UserConnect.HandleCreditCheckIn(order, tuReserve, tuGuest);
                        // A failure writes the log entry before showing the service message, the
                        // same as the other create branches.
                        if (!errMsg.StartsWith(Constants.SUCCESS))
                        {
                            #region 创建信用住失败流水
                            TUCheckInLog l = new TUCheckInLog();
                            l.HotelCode = order.Hotelcode;
                            l.Ip = ((THUser)User.GetUser()).Ip;
                            l.Name = ((THUser)User.GetUser()).Name;
                            l.RoomNo = order.RoomNo;
                            l.OrderNo = order.OrderNo;
                            l.Price = order.Price;
                            l.BusinessType = "Y3-0";
                            l.Bigbusinesstype = "Y3";
                            l.CreateTime = DateTime.Now;
                            l.BusinessDetail = "订单异动日志(创建信用住订单失败:/房间号:" + l.RoomNo + "/入住时间：" + order.CheckInTime + ")";
                            ServiceConnect.UserConnect.SaveUCheckInLog(l);
                            #endregion
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = errMsg });
                        }
                        else
                            this.IsOk = true;

                    }
                    else if (msg == "1")
                    {
                        // Creation goes ahead only on an explicit yes. A no or a closed box leaves
                        // IsOk false and shows no message or log.
                        bool? res = UMessageBox.Show(Constants.TOOLTIPTITLE, "该用户可享受信用住服务免押金、免排队、免查房、秒退房,是否使用信用住?");
                        if (res == true)
                        {

                            string errMsg = ServiceConnect.UserConnect.HandleCreditCheckIn(order, tuReserve, tuGuest);
                            if (!errMsg.StartsWith(Constants.SUCCESS))
                            {
                                #region 流水
                                TUCheckInLog l = new TUCheckInLog();
                                l.HotelCode = order.Hotelcode;
                                l.Ip = ((THUser)User.GetUser()).Ip;
                                l.Name = ((THUser)User.GetUser()).Name;
                                l.RoomNo = order.RoomNo;
                                l.OrderNo = order.OrderNo;
                                l.Price = order.Price;
                                l.BusinessType = "Y3-0";
                                l.Bigbusinesstype = "Y3";
                                l.CreateTime = DateTime.Now;
                                l.BusinessDetail = "订单异动日志(创建信用住订单失败:/房间号:" + l.RoomNo + "/入住时间：" + order.CheckInTime + ")";
                                ServiceConnect.UserConnect.SaveUCheckInLog(l);
                                #endregion
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = errMsg });
                            }
                            else
                                this.IsOk = true;

                        }
                    }
                    else if (msg == "0")
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该用户无信用住资格,请检查" });
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = msg });
                    }
                }
            }
        }

    }
}
