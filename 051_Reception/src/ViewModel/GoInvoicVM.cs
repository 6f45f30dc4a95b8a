/*
 * Runs the check-out dialog for one room. The constructor takes the selected order and room state
 * and loads the choices for the departure reason. SaveHandle does the check-out: it clears the
 * door card first, then builds relation, order, room and history records from AccountsOrders,
 * _SelectRemark and _MaxStateModel, and sends them in one server call. On a success reply it
 * starts a police check-out upload on a background thread, refreshes the room's state display and
 * sets IsVerifyPassword to true. On any other reply or on an exception it shows the message and
 * returns false.
 */
using Common;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;
using MELREVIO.Server.NewModel.ApiPolice;
using log4net;
using Model;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace Reception.ViewModel
{
    public class GoInvoicVM : Common.ViewModelBase.BaseViewModel
    {
        private ILog log = LogManager.GetLogger(typeof(GoInvoicVM));

        private AccountsOrder _accountsOrders;
        public AccountsOrder AccountsOrders
        {
            get
            {
                // The getter creates an empty order whenever the field is null, including after
                // the constructor was passed null, so bindings and SaveHandle never see a null
                // order.
                if (_accountsOrders == null)
                {
                    _accountsOrders = new AccountsOrder();
                }
                return _accountsOrders;
            }
            set { _accountsOrders = value; RaisePropertyChanged("AccountsOrders"); }
        }

        public GoInvoicVM(AccountsOrder accountsorder, THAccounts addHAccounts, RoomMaxStateModel _maxmodel)
        {
            AccountsOrders = accountsorder;
            _MaxStateModel = _maxmodel;
            // The reason choices come from the server, filtered by the business-remark type
            // constant. The list is assigned before any view binds, so the setter's change notice
            // only matters for later replacements.
            _BusinessRemarkList = ServiceConnect.HotelConnect.SearchHBusinessRemark(new THBusinessRemark
            {
                BusiType = Constants.YWBZXX1
            });
            // The reason starts as an empty string rather than null, so GoWhy is sent as empty
            // when no reason is picked.
            _SelectRemark = string.Empty;
        }

        private string _selectremark;

        public string _SelectRemark
        {
            get { return _selectremark; }
            set { _selectremark = value; RaisePropertyChanged("_SelectRemark"); }
        }

        private THAccounts _addHAccounts;
        public THAccounts AddHAccounts
        {
            get
            {
                if (_addHAccounts == null)
                {
                    _addHAccounts = new THAccounts();
                }
                return _addHAccounts;
            }
            set { _addHAccounts = value; RaisePropertyChanged("AddHAccounts"); }
        }

        private ObservableCollection<THBusinessRemark> _businessremarklist;
        public ObservableCollection<THBusinessRemark> _BusinessRemarkList
        {
            get
            {
                if (_businessremarklist == null)
                {
                    _businessremarklist = new ObservableCollection<THBusinessRemark>();
                }
                return _businessremarklist;
            }
            set
            {
                _businessremarklist = value;
                RaisePropertyChanged("_BusinessRemarkList");
            }
        }

        private bool _isAdd = false;
        public bool IsAdd
        {
            get { return _isAdd; }
            set
            {
                _isAdd = value;
                RaisePropertyChanged("IsAdd");
            }
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        public bool SaveHandle()
        {
            //锁的逻辑 退房前
            if (!Common.DoorLockProcess.ClearCardBeforeCheckOut(AccountsOrders.RoomNo, AccountsOrders.CheckInTime, AccountsOrders.DueCheckOutTime))
            {
                // If the door card cannot be cleared, the method stops before building or saving
                // any records. The order's IsVerifyPassword flag is left untouched in that case.
                return false;
            }


            // The relation record carries the departure reason and group mark. It is keyed by both
            // RelaCode and OrderNo.
            TUOrderRela model = new TUOrderRela();
            model.RelaCode = AccountsOrders.RelaCode;
            model.GoWhy = _SelectRemark;
            model.GroupMark = AccountsOrders.GroupMark;
            TUOrder orders = new TUOrder();
            orders.OrderNo = AccountsOrders.OrderNo;
            orders.RoomNo = AccountsOrders.RoomNo;
            orders.RoomCode = AccountsOrders.RoomCode;
            // The guest name comes from the room-state model, not from AccountsOrders.
            orders.Name = _MaxStateModel._name;
            orders.OrderType = AccountsOrders.OrderType;
            orders.OrderSource = AccountsOrders.OrderSource;
            orders.ThirdOrderNo = AccountsOrders.ThirdOrderNo;
            orders.Cancel_Auto = AccountsOrders.Cancel_Auto;
            orders.Price = AccountsOrders.Ff;
            model.OrderNo = AccountsOrders.OrderNo;

            TRRoom room = new TRRoom();
            // The room keeps the state code held in _MaxStateModel. Any change to that state is
            // left to SaveGoInvoic on the server.
            room.RoomStateCode = _MaxStateModel._room_state_code;

            TUHistoryOrder history = new TUHistoryOrder();
            history.Roomcharge = AccountsOrders.Ff;
            // Subtraction binds tighter than ??, so a null Zxf or Ff gives 0. For example, Zxf
            // 358.456 and Ff 200 give 158.456, which rounds to 158.46.
            history.Other = Math.Round(AccountsOrders.Zxf - AccountsOrders.Ff ?? 0, 2);
            try
            {
                // The server returns a message string. It is shown to the user whatever its
                // outcome, and only the SUCCESS constant counts as a completed check-out.
                string str = ServiceConnect.HotelConnect.SaveGoInvoic(model, orders, room, history);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = str });
                if (str.Equals(Constants.SUCCESS))
                {

                    try
                    {
                        // The upload sits in its own try block. A failure while reading the police
                        // configuration is rethrown by uploadJiangXiPublic and only logged here,
                        // so it cannot turn a completed check-out into a false result.
                        uploadJiangXiPublic(orders);
                    }
                    catch (Exception uploadEx)
                    {
                        log.Error(uploadEx.Message, uploadEx);
                    }

                    // This runs straight after the upload thread starts and does not wait for it
                    // to finish.
                    MessageEx.RefreshRoomStateEx(orders.RoomCode);
                    AccountsOrders.IsVerifyPassword = true; //扩展属性 处理因为结账头尾修改为是否 收银结账             
                    return true;
                }
                else
                {
                    // The flag is cleared on a failure reply so the caller does not treat the
                    // order as settled. The catch below leaves it unchanged.
                    AccountsOrders.IsVerifyPassword = false;
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                return false;
            }
        }

        private RoomMaxStateModel _maxstatemodel;
        public RoomMaxStateModel _MaxStateModel
        {
            get { return _maxstatemodel; }
            set { _maxstatemodel = value; RaisePropertyChanged("_MaxStateModel"); }
        }

        /// <summary>
        ///上传江西公安 退房
        /// </summary>
        /// <param name="orders"></param>
        public void uploadJiangXiPublic(TUOrder orders)
        {

            try
            {
                string hotelcode = Common.User.GetHotel().HotelCode;
                string policename = ServiceConnect.HotelConnect.GetHaveconfigName(hotelcode);
                ApiPoliceType policetype = ServiceConnect.HotelConnect.Getconfig(policename, hotelcode);
                // The upload runs only when the configuration is switched on and its type name
                // matches this exact string. Any other interface type is skipped without logging.
                if (policetype.IsOpen && policetype.TypeName == "江西公安接口")
                {
                    API policeApi = new API();
                    // The closure captures orders, policetype and hotelcode. The guest lookups and
                    // the HTTP-facing checkOut call therefore run off the UI thread.
                    Thread t = new Thread(() =>
                    {
                        try
                        {
                        requestCheckOut requestCheckOut = new requestCheckOut();
                        requestCheckOut.method = "check_out";
                        requestCheckOut.room_id = orders.RoomCode;//房间Id
                        requestCheckOut.room_name = orders.RoomNo;//房间名称
                        //房间类型	0-标准间/大床，1-商务/豪华间，2-套房，3-双层床，4-12层床,， 5-4-6层床，6-上下铺，7-胶囊，99-其他
                        requestCheckOut.room_type = Convert.ToInt32(orders.StandardType) == 1 ? 0 : 1;
                        requestCheckOut.check_out_time = DateTime.Now;//退房时间
                        List<customer> customers = new List<customer>();
                        //主客人
                        var tUHistoryOrder = ServiceConnect.UserConnect.LS_SearchUHistoryOrder(new TUHistoryOrder
                        {
                            CheckInno = orders.OrderNo,//开房单号
                        }).FirstOrDefault();
                        // Only the first history record found for the order number supplies the
                        // main guest's ID number. If there is none, only the companions are sent.
                        if (tUHistoryOrder != null)
                        {
                            customer customer = new customer();
                            customer.id_code = tUHistoryOrder.Idnumber;
                            customers.Add(customer);
                        }

                        //同住人
                        var tUTogether = ServiceConnect.UserConnect.SearchUTogether(new TUTogether
                        {
                            CheckInNo = orders.OrderNo,
                            HotelCode = hotelcode
                        });
                        // Each companion adds one ID entry. If no history record and no companions
                        // are found, the request still goes out with an empty customer list.
                        if (tUTogether != null)
                        {
                            if (tUTogether.Count > 0)
                            {
                                foreach (var togetherItem in tUTogether)
                                {
                                    customer customer = new customer();
                                    customer.id_code = togetherItem.IdNumber;
                                    customers.Add(customer);
                                }
                            }
                        }
                        requestCheckOut.customers = customers;                       //客人身份证列表
                        policeApi.checkOut(policetype, requestCheckOut);
                        }
                        catch (Exception threadEx)
                        {
                            // The exception is logged here because an exception thrown on this
                            // thread would not reach SaveHandle's handlers.
                            log.Error(threadEx.Message, threadEx);
                        }
                    });
                    // As a background thread, it does not keep the application running if the user
                    // exits during the upload.
                    t.IsBackground = true;
                    t.Name = "退房房调用公安接口";
                    t.Priority = ThreadPriority.BelowNormal;
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("江西公安走结:{0},{1}", ex.Message, ex));
                // Only failures while reading the hotel code or the police configuration reach
                // this point. They are rethrown to SaveHandle, which logs them again.
                throw;
            }

        }

    }
}
