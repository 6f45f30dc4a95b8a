        /*
         * Builds the list of rooms a guest may pick at check-out and returns the choice to the
         * window that opened it. The constructor stores the order, the window and optional account
         * lists. Init then queries the orders sharing the order's RelaCode, turns each into a
         * CheckOutRoomModel, adds amounts to Ff and sets CanSelected. That flag depends on
         * maintenance notes, room-check state, team balances and pre-authorisations, varying with
         * GroupMark and the hotel's room-check setting. ExecOk validates the selection, may demand
         * an authority, writes the chosen rooms to the window's ResultList and sends a close
         * message; ExecCancel only sends that message.
         */
        using System;
        using System.Collections.Generic;
        using System.Linq;
        using System.Collections.ObjectModel;
        using Model;
        using Common.ViewModelBase;
        using MELREVIO.Server.Models;
        using MELREVIO.Server.Models.User;
        using Model.UserModels;
        using Microsoft.Practices.Prism.Commands;
        using Common;
        using Common.Control;
        using MELREVIO.Client.Services;
        using MELREVIO.Server.Models.Hotel;
        using Model.HotelModels;
        using GalaSoft.MvvmLight.Messaging;
        using Common.Event;
        using Reception.AccountsProcessView;
        using MELREVIO.Server.NewModel.Account;

        namespace Reception.ViewModel
        {


        /// <summary>
        /// 退房的房间的选择窗口ViewModel
        /// </summary>
        public class CheckOutChooseViewModel : BaseViewModel
        {


        #region 属性 CheckOutRoomModelList
        /// <summary>
        /// Filled once by Init; ExecOk compares its count with the number of selected rows.
        /// </summary>
        private ObservableCollection<CheckOutRoomModel> _CheckOutRoomModelList = new ObservableCollection<CheckOutRoomModel>();
        /// <summary>
        /// 可选择退房的房间列表
        /// </summary>
        public ObservableCollection<CheckOutRoomModel> CheckOutRoomModelList
        {
        get { return _CheckOutRoomModelList; }
        set { _CheckOutRoomModelList = value; RaisePropertyChanged("CheckOutRoomModelList"); }
        }

        #endregion


        #region 属性 OkIsEnabled
        private bool _OkIsEnabled = true;
        /// <summary>
        /// 确定按钮是否可用
        /// </summary>
        public bool OkIsEnabled
        {
        get { return _OkIsEnabled; }
        set { _OkIsEnabled = value; RaisePropertyChanged("OkIsEnabled"); }
        }

        #endregion

        /// <summary>
        /// Copied from the order's GroupMark; ExecOk branches on this copy, while Init reads the
        /// order's GroupMark directly.
        /// </summary>
        private string groupMark = "";
        private CheckOutChooseWindow Wnd;
        private Model.UserModels.AccountsOrder _accountsOrders = new AccountsOrder();
        private bool hasAuth = false;
        private List<Model.HotelModels.Accounts> aliAuthList = null;
        /// <summary>
        /// Optional per-order entries; Init adds the Money of the first entry whose No equals a
        /// room's OrderNo to that room's Ff.
        /// </summary>
        private List<Model.HotelModels.Accounts> ZeroFfAccountsList = null;

        /// <summary>
        /// The window is kept so ExecOk can hand the chosen rooms back through Wnd.ResultList.
        /// ThAccountsList is kept only when HasAuth is true, and Init filters it without a null
        /// check, so callers passing true must also pass a list.
        /// </summary>
        public CheckOutChooseViewModel(Model.UserModels.AccountsOrder AccountsOrders, Reception.AccountsProcessView.CheckOutChooseWindow wnd, List<Model.HotelModels.Accounts> ThAccountsList = null, bool HasAuth = false, List<Model.HotelModels.Accounts> zeroFfAccountsList = null)
        {

            _accountsOrders = AccountsOrders;
            this.ZeroFfAccountsList = zeroFfAccountsList;
            this.groupMark = AccountsOrders.GroupMark;
            Wnd = wnd;
            this.hasAuth = HasAuth;
            if (this.hasAuth)
            {
                this.aliAuthList = ThAccountsList;
            }
            // Init runs inside the constructor and makes the service calls, so the room list is
            // complete when construction returns.
            Init();
        }

        private void Init()
        {
            List<AccStatData> allience = new List<AccStatData>();
            // Team data is fetched only for GroupMark "2"; for other marks the list stays empty
            // and the matching loops below add nothing.
            if (_accountsOrders.GroupMark == "2")
            {
                //订单的联房关联主码应该与所要退房的这个房间的联房关联主码相同
                allience = ServiceConnect.HotelConnect.GetAllTeamData(_accountsOrders.RelaCode);
            }
            // Rooms come from the orders sharing this order's RelaCode, filtered by the InState1
            // and InState2 values sent to QueryUOrder.
            var query = ServiceConnect.UserConnect.QueryUOrder(new TUOrder { RelaCode = _accountsOrders.RelaCode, InState1 = "3", InState2 = "#" });
            //判断酒店查房设置
            if (HousekeepSetControl.SearchHouseSet())
            {
                // With the hotel's room-check setting on, the room-check state fills the status
                // text and takes part in selectability; the else branch builds the same rows
                // without it.
                foreach (var item in query)
                {
                    {
                        CheckOutRoomModel com = new CheckOutRoomModel();
                        com.RoomManageInfo = item.RoomManageRemark;//房态维护
                        com.Name = item.Name;//名字
                        com.RoomNo = item.RoomNo;//房号
                        com.AccOrder = item;//房子所属的订单
                        if (this.ZeroFfAccountsList != null)
                        {
                            var temp = this.ZeroFfAccountsList.Where(x => x.No == item.OrderNo).FirstOrDefault();
                            // Adds the matching entry's Money to Ff, or 0 when no entry has this
                            // order number.
                            com.Ff = com.Ff + (temp == null ? 0 : temp.Money);
                        }
                        // The state text and selectability rules run only when the new model
                        // already reports CanSelected; otherwise the row is added with the model's
                        // defaults.
                        if (com.CanSelected)
                        {
                            // Maps the server check-state code to display text; any other code,
                            // including null, shows "没有查房".
                            if (item.RoomServiceStateCode == "ROOM_CHK_OK")
                            {
                                com.RoomServiceStateCode = "查房成功";
                            }
                            else if (item.RoomServiceStateCode == "ROOM_CHKING_STATE")
                            {
                                com.RoomServiceStateCode = "查房中";
                            }
                            else if (item.RoomServiceStateCode == "ROOM_CHK_WAIT_STATE")
                            {
                                com.RoomServiceStateCode = "等待查房";
                            }
                            else
                            {
                                com.RoomServiceStateCode = "没有查房";
                            }
                            //如果是单退房
                            if (_accountsOrders.GroupMark == "1")
                            {
                                //判断房态维护是不是为空
                                if (string.IsNullOrWhiteSpace(com.RoomManageInfo))
                                {
                                    //类似于按钮的作用
                                    com.CanSelected = true;
                                }
                                else
                                {
                                    com.CanSelected = false;
                                }
                                // This test runs after the maintenance test and overwrites its
                                // result, so here only a "ROOM_CHK_OK" state leaves the room
                                // selectable.
                                if (item.RoomServiceStateCode == "ROOM_CHK_OK")
                                {
                                    com.CanSelected = true;
                                }
                                else
                                {
                                    com.CanSelected = false;
                                }
                            }
                            //如果是联房退房
                            if (_accountsOrders.GroupMark == "2")
                            {
                                // Only the first team entry with the same OrderNo is used, and its
                                // Ff is added on top of any amount from ZeroFfAccountsList.
                                foreach (var info in allience)
                                {
                                    if (item.OrderNo == info.OrderNo)
                                    {
                                        com.Ff = com.Ff + info.Ff.GetValueOrDefault();
                                        // BalanceNum becomes "0" when DisYe is exactly zero.
                                        // Otherwise it is the YsYt text with DisYe rounded to two
                                        // places appended, so 5.678 appears as 5.68; a room with
                                        // no team entry keeps the model's default BalanceNum.
                                        com.BalanceNum = info.DisYe == 0 ? "0" : info.YsYt + (float)Math.Round(info.DisYe.GetValueOrDefault(0), 2);
                                        break;
                                    }
                                }
                                // Selectable only with no maintenance note and a "0" balance; the
                                // check-state test that follows then replaces this result.
                                if (string.IsNullOrWhiteSpace(com.RoomManageInfo) && com.BalanceNum == "0")
                                {
                                    com.CanSelected = true;
                                }
                                else
                                {
                                    com.CanSelected = false;
                                }
                                if (item.RoomServiceStateCode == "ROOM_CHK_OK")
                                {
                                    com.CanSelected = true;
                                }
                                else
                                {
                                    com.CanSelected = false;
                                }
                                // With pre-authorisations present, a positive total of aliAuthList
                                // Money for this room number makes the room unselectable, whatever
                                // the earlier tests decided.
                                if (hasAuth)
                                {
                                    if (this.aliAuthList.Where(x => x.RoomNo == item.RoomNo).Sum(x => x.Money).GetValueOrDefault() > 0)
                                    {
                                        com.CanSelected = false;
                                    }
                                }
                            }
                        }
                        // Every queried room is added whether selectable or not, so the list
                        // mirrors the query.
                        CheckOutRoomModelList.Add(com);

                    }
                }
                
            }
            else
            {
                ///如果酒店的查房设置没有开
                foreach (var item in query)
                {
                    {
                        CheckOutRoomModel com = new CheckOutRoomModel();
                        com.RoomManageInfo = item.RoomManageRemark;//房态维护
                        com.Name = item.Name;//名字
                        com.RoomNo = item.RoomNo;//房号
                        com.AccOrder = item;//房子所属的订单
                        // With room checks off, the state text is blank. Selectability depends
                        // only on the maintenance note, plus the "0" balance for GroupMark "2".
                        com.RoomServiceStateCode = "";
                        if (this.ZeroFfAccountsList != null)
                        {
                            var temp = this.ZeroFfAccountsList.Where(x => x.No == item.OrderNo).FirstOrDefault();
                            com.Ff = com.Ff + (temp == null ? 0 : temp.Money);
                        }
                        if (_accountsOrders.GroupMark == "1")
                        {
                            //判断房态维护是不是为空
                            if (string.IsNullOrWhiteSpace(com.RoomManageInfo))
                            {
                                //类似于按钮的作用
                                com.CanSelected = true;

                            }
                            else
                            {
                                com.CanSelected = false;
                            }
                        }
                        if (_accountsOrders.GroupMark == "2")
                        {
                            foreach (var info in allience)
                            {
                                if (item.OrderNo == info.OrderNo)
                                {
                                    com.Ff = com.Ff + info.Ff.GetValueOrDefault();
                                    com.BalanceNum = info.DisYe == 0 ? "0" : info.YsYt + (float)Math.Round(info.DisYe.GetValueOrDefault(0), 2);
                                    break;
                                }
                            }
                            if (string.IsNullOrWhiteSpace(com.RoomManageInfo) && com.BalanceNum == "0")
                            {
                                com.CanSelected = true;
                            }
                            else
                            {
                                com.CanSelected = false;
                            }

                        }
                        CheckOutRoomModelList.Add(com);

                    }


                }
                
            }

            // For GroupMark "1" every row's balance text is overwritten with one shared status,
            // taken from the balance of the whole RelaCode.
            if (_accountsOrders.GroupMark == "1")
            {
                if (GetUnionRoomBalanceData(_accountsOrders.RelaCode) == 0)
                {
                    // ToList takes a snapshot so ForEach can be used on the ObservableCollection;
                    // every row receives the same text.
                    CheckOutRoomModelList.ToList().ForEach(x => x.BalanceNum = "账务已平");
                }
                else
                {
                    CheckOutRoomModelList.ToList().ForEach(x => x.BalanceNum = "账务未平");

                }
            }
        }
        /// <summary>
        /// 重新获取联房余额
        /// </summary>
        /// <returns></returns>
        private decimal GetUnionRoomBalanceData(string relaCode)
        {
            // Reads Ye from the alliance statistics for the RelaCode and converts it to decimal
            // for Init's zero comparison.
            return Convert.ToDecimal(ServiceConnect.HotelConnect.GetAllianceAccStat(relaCode).Ye);
        }
        /// <summary>
        /// 判断需要退的房间的押金和预授权是否为0
        /// </summary>
        private bool ComputingRoomPrice(List<CheckOutRoomModel> list)
        {
            // Returns true at the first room whose entries with a BusinessType containing
            // "YW-SR-FF" total zero; an empty list returns false.
            bool isbol = false;
            {
                foreach (var item in list)
                {
                    // Makes one service call per selected room, filtered by that room's order
                    // number and RelaCode.
                    var balanceBan = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { No = item.AccOrder.OrderNo, RelaCode = item.AccOrder.RelaCode }, "#");
                    // Sum over nullable decimals skips nulls and yields 0 when nothing matches, so
                    // a room with no such entries also counts as zero.
                    decimal sum = balanceBan.List.Where(c => c.BusinessType.Contains("YW-SR-FF")).Sum(c => c.Money).Value;
                    if (sum == 0)
                    {
                        isbol = true;
                        break;
                    }
                }
            }
            return isbol;
        }

        #region 确定

        /// <summary>
        /// A new command object is built on every read, and CanExecOk always allows execution.
        /// </summary>
        public DelegateCommand<ObservableCollection<object>> OkCommand
        {
        get { return new DelegateCommand<ObservableCollection<object>>(ExecOk, CanExecOk); }
        }

        private void ExecOk(ObservableCollection<object> oo)
        {
            // The parameter holds the list's selected items; an empty selection shows a message
            // and leaves the window open.
            if (oo.Count == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "必须选择一间房！" });
                return;
            }
            var resultList = new List<CheckOutRoomModel>();
            foreach (var item in oo)
            {
                // Items that are not CheckOutRoomModel become null entries in resultList.
                CheckOutRoomModel room = item as CheckOutRoomModel;
                resultList.Add(room);
            }

            if (groupMark == "1")
            {
                // If any selected room totals zero, the user needs the TSQX0021 authority to go
                // on; without it the method returns and the window stays open.
                if (ComputingRoomPrice(resultList) && !User.VerifyAuthority(Constants.TSQX0021))
                {
                    return;
                }

                //判断是否有一间房没有退房
                if (CheckOutRoomModelList.Count == oo.Count())
                {
                    // Reached only when every listed room is selected. For this mark all rows
                    // share one balance text, so the first row is enough to check; an unsettled
                    // balance or outstanding pre-authorisations block checking out every room.
                    if (resultList[0].BalanceNum == "账务未平")
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "联房退房账务未平必须,保留一间房！" });
                        return;
                    }
                    if (hasAuth)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "联房退房有未处理的预授权,必须保留一间房！" });
                        return;
                    }
                }
            }
            // ResultList is set before the close message, so it already holds the selection when
            // the window is asked to close.
            Wnd.ResultList = resultList;
            // Sending with CheckOutChooseWindow as the target type delivers the close request only
            // to recipients of that type.
            Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage, CheckOutChooseWindow>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("关闭CheckOutChooseWindow"));
        }

        private bool CanExecOk(ObservableCollection<object> oo)
        {
            return true;
        }
        #endregion


        #region 取消

        public DelegateCommand CancelCommand
        {
        // Like OkCommand, a new command is created on each read, and CanExecCancel always returns
        // true.
        get { return new DelegateCommand(ExecCancel, CanExecCancel); }
        }

        private void ExecCancel()
        {
            // Cancel sends the same close message without setting ResultList, which keeps whatever
            // the window already holds.
            Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage, CheckOutChooseWindow>(new GalaSoft.MvvmLight.Messaging.NotificationMessage("关闭CheckOutChooseWindow"));
        }

        private bool CanExecCancel()
        {
            return true;
        }
        #endregion
        }
        }
