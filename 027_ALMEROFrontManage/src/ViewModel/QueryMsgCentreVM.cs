/*
 * Lists paged messages for the current hotel and site, filtered by message type, read state and a
 * day window, and lets staff mark a message handled, reject its reserve, or accept it.
 * Constructing the view model registers Messenger handlers, selects the first entry of each filter
 * list, then loads page 1. Each successful action reloads page 1 through Refresh. Accepting saves
 * a new order built from the reserve, rebuilds its dishes from the reserve rows with
 * AddDishReserve, and then prints on the UI dispatcher: a kitchen ticket first, then a press-table
 * ticket for takeaway or a full bill otherwise. Money fields are integer hundredths, divided by
 * 100 when printed.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontPrint;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.UserCommon;
using log4net;
using SocketBase;
using static SocketBase.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// Filter selections, the message list, the page and the busy flag are bindable properties.
    /// Most setters raise PropertyChanged every time they are set; only IsBusy skips values that
    /// are unchanged.
    /// </summary>
    public class QueryMsgCentreVM : BaseViewModel
    {
        /// <summary>
        /// Backing field for IsBusy. Refresh sets it to true before starting its load, and the
        /// load's completion callback clears it.
        /// </summary>
        private bool _IsBusy;

        /// <summary>
        /// Filled lazily with fixed entries on the first read of MsgTypeList. The texts must match
        /// the literals that Refresh compares against, or the type filter is silently left unset.
        /// </summary>
        private ObservableCollection<string> msgTypeList;

        /// <summary>
        /// Null until it is first read or set. The getter then falls back to the first entry of
        /// MsgTypeList and stores it.
        /// </summary>
        private string selectMsgType;

        /// <summary>
        /// Filled lazily with 未读 and 已读. Refresh compares against these exact texts.
        /// </summary>
        private ObservableCollection<string> stateList;

        private string selectState;

        /// <summary>
        /// Filled lazily with the four day windows. Refresh's switch must have a case for each
        /// text, or no time bounds are sent.
        /// </summary>
        private ObservableCollection<string> reminderTimeList;

        private string selectReminderTime;

        /// <summary>
        /// Replaced as a whole collection by Refresh, not edited in place, so the view rebinds
        /// through the YUMsgList setter.
        /// </summary>
        private ObservableCollection<YUMsg> _yUMsgList;

        /// <summary>
        /// ExecRejectCom reads this field to get the MsgId it marks as handled.
        /// </summary>
        private YUMsg _selectYUMsg;

        /// <summary>
        /// Holds the latest page result from SearchHandleMsg. Refresh reads its List to build the
        /// rows.
        /// </summary>
        private DataPage<YUMsg> _page;

        /// <summary>
        /// Starts collapsed. Refresh changes it only when the loaded page contains a message of
        /// type 24 or 25.
        /// </summary>
        private Visibility _IsShowBtn = Visibility.Collapsed;

        private log4net.ILog log = LogManager.GetLogger(typeof(QueryMsgCentreVM));

        /// <summary>
        /// The order matters: the filters get values in Init before Refresh(1) builds its query.
        /// Each Select getter would also fall back to the first list entry on its own.
        /// </summary>
        public QueryMsgCentreVM()
        {
            // Registers with Messenger.Default, using this instance as the recipient of both
            // notification kinds.
            MsgCentreVM();
            Init();
            Refresh(1);
        }

        //接收同步消息包厢信息
        private void MsgCentreVM()
        {
            // Only notifications whose text equals the name of CYTargetModule.消息中心 are handled.
            // All others are ignored.
            Messenger.Default.Register<NotificationMessage<NotificationMsg>>(this,
              nm =>
              {
                  if (nm.Notification == CYTargetModule.消息中心.ToString())
                  {
                      new System.Threading.Thread(delegate ()
                      {
                         
                      })
                      {
                          Name = "CY包厢消息接收线程",
                          Priority = System.Threading.ThreadPriority.Highest
                      }.Start();
                  }
              });

            // Matches the exact notification text 同步消息已处理状态. Any other string notification is
            // ignored.
            Messenger.Default.Register<NotificationMessage<string>>(this,
              nm =>
              {
                  if (nm.Notification == "同步消息已处理状态")
                  {
                       Thread t = new Thread(() =>
                       {
                          

                       });
                    
                       t.Start();
                  }
              });
        }

        //初始化
        private void Init()
        {
            // ElementAtOrDefault(0) yields 全部, 未读 and 今天. The first load therefore shows unread
            // messages of every type from today.
            SelectMsgType = MsgTypeList.ElementAtOrDefault(0);
            SelectState = StateList.ElementAtOrDefault(0);
            SelectReminderTime = ReminderTimeList.ElementAtOrDefault(0);
        }

        /// <summary>
        /// 刷新消息
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // The query runs in AsyncLoadData's work callback, and the second callback clears the
            // busy flag. The catch only rethrows, so a failure while starting the load reaches the
            // caller unchanged.
            try
            {
                // Set before LoadData is called. The completion callback passed below is the only
                // place in this method that resets it.
                IsBusy = true;
                var loadData = new AsyncLoadData();
                loadData.LoadData(() =>
                {
                    // The query is scoped to the logged-in user's hotel and the current site.
                    YUMsg msgQuery = new YUMsg();
                    msgQuery.HotelCode = User.GetUser().HotelCode;
                    msgQuery.SiteCode = User.GetSiteCode().SiteCode;
                    // Maps the display text to SecondMsgType. 全部 leaves it null, so no type filter
                    // is applied; 到点提醒 sends 24 and 新订单提醒 sends 25. Any other text leaves the
                    // field unset.
                    if (SelectMsgType == "全部")
                    {
                        msgQuery.SecondMsgType = null;
                    }
                    else if (SelectMsgType == "到点提醒")
                    {
                        msgQuery.SecondMsgType = 24;
                    }
                    else if (SelectMsgType == "新订单提醒")
                    {
                        msgQuery.SecondMsgType = 25;
                    }

                    // 未读 asks for every state other than Handled through CondStateInequal, and 已读
                    // asks for exactly Handled. Any other text adds no state filter.
                    if (SelectState == "未读")
                    {
                        msgQuery.CondStateInequal = (int)MsgState.Handled;
                    }
                    else if (SelectState == "已读")
                    {
                        msgQuery.MsgState = (int)MsgState.Handled;
                    }

                    // Each window runs from local midnight to local midnight. Today on the 10th is
                    // the 10th 00:00 to the 11th 00:00, and 昨天 is the 9th 00:00 to the 10th 00:00.
                    // A value with no case sends no bounds at all.
                    switch (SelectReminderTime)
                    {
                        case "今天":
                            msgQuery.BeginTime = DateTime.Now.Date;
                            msgQuery.EndTime = DateTime.Now.Date.AddDays(1);
                            break;
                        case "昨天":
                            msgQuery.BeginTime = DateTime.Now.Date.AddDays(-1);
                            msgQuery.EndTime = DateTime.Now.Date;
                            break;
                        case "最近三天":
                            // This range ends at the next day's midnight, like "今天". On the 10th,
                            // "最近三天" (last three days) covers the 8th 00:00 to the 11th 00:00,
                            // so today's messages are included. "最近七天"
                            // (last seven days) works the same way, from the 4th to the 11th.
                            msgQuery.BeginTime = DateTime.Now.Date.AddDays(-2);
                            msgQuery.EndTime = DateTime.Now.Date.AddDays(1);
                            break;
                        case "最近七天":
                            msgQuery.BeginTime = DateTime.Now.Date.AddDays(-6);
                            msgQuery.EndTime = DateTime.Now.Date.AddDays(1);
                            break;
                    }
                    // Limits the results to messages aimed at the message-centre module, the same
                    // CYTargetModule value the first Messenger handler checks.
                    msgQuery.TargetModule = (int)CYTargetModule.消息中心;

                    var msgList = new ObservableCollection<YUMsg>();
                    // Always 20 rows per page. pageIndex is passed straight to PageUtil, and the
                    // result also replaces Page so the view can page through it.
                    Page = HotelConnect.SearchHandleMsg(msgQuery, new PageUtil(pageIndex) { Pagesize = 20 });
                    // Per-row flags drive the view. Type 24 rows get IsQueryState true, and
                    // IsEditState true for state 1 or 4 or false once Handled; any other state
                    // leaves IsEditState as the service returned it. Type 25 rows get IsQueryState
                    // false.
                    foreach (YUMsg msg in Page.List.ToObservableCollection())
                    {
                        if (msg.SecondMsgType == 24)
                        {
                            msg.IsQueryState = true;
                            // IsShowBtn is overwritten on every type 24 or 25 row. After the loop
                            // it reflects the last such row on the page; a page with neither type
                            // keeps the previous value.
                            IsShowBtn = Visibility.Collapsed;
                            if (msg.MsgState == 1 || msg.MsgState == 4)
                            {
                                msg.IsEditState = true;
                            }
                            else if (msg.MsgState == (int)MsgState.Handled)
                            {
                                msg.IsEditState = false;
                            }
                        }
                        else if (msg.SecondMsgType == 25)
                        {
                            msg.IsQueryState = false;
                            IsShowBtn = Visibility.Visible;
                        }
                        msgList.Add(msg);
                    }
                    // Assigning a new collection raises a single YUMsgList change for the whole
                    // page.
                    YUMsgList = msgList;
                }, () =>
                {
                    // Completion callback for the load: clears the busy indicator.
                    IsBusy = false;
                });
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 通过业务订单号获取订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public YUReserve GetReserveByOrederNo(string orderNo)
        {
            // Returns the first reserve with this order number in the current hotel and site, or
            // null when none matches. Service errors are rethrown to the caller.
            try
            {
                return FrontConnect.SearchYUReserveForList(new YUReserve
                {
                    OrderNo = orderNo,
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                }).FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 执行处理消息
        /// </summary>
        /// <param name="msg"></param>
        public void ExecHandleMsg(YUMsg msg)
        {
            try
            {
                // Sends only the fields being changed: message id, handler user id, handle time
                // and the Handled state. Page 1 is then reloaded, so with the 未读 filter the
                // handled row disappears.
                HotelConnect.UpdateUMsg(new YUMsg
                {
                    MsgId = msg.MsgId,
                    Handler = User.GetUser().UserId,
                    HandleTime = DateTime.Now,
                    MsgState = (int)MsgState.Handled
                });
                Refresh(1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 拒绝订单命令
        /// </summary>
        public RelayCommand<object> RejectCom
        {
            // A new RelayCommand is built on every read. CanRejectCom always returns true, so the
            // command is always enabled.
            get
            {
                return new RelayCommand<object>(ExecRejectCom, CanRejectCom);
            }
        }

        /// <summary>
        /// 执行拒绝订单
        /// </summary>
        /// <param name="o"></param>
        private void ExecRejectCom(object o)
        {
            // AddRemark(null) is shown modally. The reject goes on only when the dialog's view
            // model leaves Flag at 1; otherwise nothing is changed.
            AddRemark addRemarkWindow = new AddRemark(null);
            addRemarkWindow.ShowDialog();

            if (addRemarkWindow._vm.Flag == 1)
            {
                // o is expected to be the bound YUMsg, and its OrderNo finds the reserve. This
                // lookup passes only OrderNo, not hotel or site. When nothing matches, the method
                // ends without any notice.
                var reMsg = o as YUMsg;
                List<ALMERO.SvcModel.User.YUReserve> reserveList = ALMERO.Services.ServiceConnect.FrontConnect.SearchYUReserveForList(new YUReserve() { OrderNo = reMsg.OrderNo });
                if (reserveList.Any())
                {
                    var firstReserve = reserveList.First();
                    // The reject is written as a reserve update to state 暂时锁定 that carries the
                    // remark typed in the dialog. The identity fields are copied from the first
                    // reserve found.
                    var reserve = new YUReserve()
                    {
                        OrderNo = firstReserve.OrderNo,
                        State = (short)ReserveState.暂时锁定,
                        HotelCode = firstReserve.HotelCode,
                        SiteCode = firstReserve.SiteCode,
                        WxDiningType = firstReserve.WxDiningType,
                        Modifier = ALMERO.Common.User.GetUser().UserId,
                        MealNumber = firstReserve.MealNumber,
                        Remark = addRemarkWindow._vm.Remark
                    };

                    //插入操作记录
                    YUOperation yuOperation = new YUOperation()
                    {
                        Computer = User.GetHostName(),
                        Creater = User.GetUser().UserId,
                        Ip = User.GetHostIp(),
                        SideCode = User.GetSiteCode().SiteCode,
                        TableNumber = firstReserve.ReserveTable,
                        OperationType = "拒单",
                        OperationDescription = "拒单(桌台" + firstReserve.ReserveTable + ",人数:" + firstReserve.MealNumber + ",服务员：" + User.GetUser().Name + ",备注：" + addRemarkWindow._vm.Remark + ")",
                        OrderNo = reMsg.OrderNo
                    };

                    // The operation record describes the reject as
                    // 拒单(桌台A5,人数:4,服务员：name,备注：remark) for table A5 and four diners. The client
                    // identity sent with it uses the same five values that ExecAcceptCom builds.
                    var client = new ClientUser()
                    {
                        Ip = User.GetHostIp(),
                        SiteCode = User.GetSiteCode().SiteCode,
                        HotelCode = User.GetSiteCode().HotelCode,
                        HostName = User.GetHostName(),
                        UserId = User.GetUser().UserId
                    };

                    // Only when the service returns true is the message marked Handled, a success
                    // notice shown and page 1 reloaded; on false nothing is shown. The handled
                    // MsgId comes from SelectYUMsg, not from o.
                    if (ALMERO.Services.ServiceConnect.FrontConnect.UpdateYUReserveForRejectOrder(reserve, yuOperation,client))
                    {

                        //处理MSG
                        ALMERO.Services.ServiceConnect.HotelConnect.UpdateUMsg(new YUMsg
                        {
                            MsgId = SelectYUMsg.MsgId,
                            Handler = User.GetUser().UserId,
                            HandleTime = DateTime.Now,
                            MsgState = (int)MsgState.Handled
                        });
                        NotificationShow.ShowSuccessBox("拒单成功");
                        Refresh(1);
                        
                    }
                }

            }
        }

        /// <summary>
        /// 能否执行拒单命令
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanRejectCom(object o)
        {
            // Always true, so the command never disables the reject button.
            return true;
        }

        /// <summary>
        /// 接受订单命令
        /// </summary>
        public RelayCommand<object> AcceptCom
        {
            get
            {
                // Also rebuilt on every read and always enabled, through CanAcceptCom.
                return new RelayCommand<object>(ExecAcceptCom, CanAcceptCom);
            }
        }

        /// <summary>
        /// 执行接受订单
        /// </summary>
        /// <param name="o"></param>
        private void ExecAcceptCom(object o)
        {
            // Steps: find the reserve, build and save the order, then print on the UI thread on
            // success. Exceptions outside the print try blocks propagate to the caller through the
            // rethrow below.
            try
            {
                // The reserve is looked up by OrderNo alone. Its first match supplies the hotel,
                // site, diner count, consume money, member number and dining type for the new
                // order.
                var reMsg = o as YUMsg;
                List<ALMERO.SvcModel.User.YUReserve> reserveList = ALMERO.Services.ServiceConnect.FrontConnect.SearchYUReserveForList(new YUReserve() { OrderNo = reMsg.OrderNo });
                if (reserveList.Any())
                {
                    YUReserve model = reserveList.First();
                    // The new order gets fresh serial numbers from SysConnect for both its order
                    // number and its relation code, so it never reuses the reserve's OrderNo.
                    // OrderType and SnackFlag are 0, the marketing type is 直接营销 and the source is
                    // 微信点餐.
                    YUOrder OrderItem = new YUOrder()
                    {
                        OrderType = 0,//订单为正常
                        HotelCode = model.HotelCode,
                        SiteCode = model.SiteCode,
                        OrderNo = SysConnect.GetSerialCode(Constants.UDDH),
                        RelaCode = SysConnect.GetSerialCode(Constants.DDGX),
                        DinerNum = model.MealNumber,
                        SnackFlag = 0,
                        Creater = User.GetUser().UserId,
                        ConsumeMoney = model.WxTotalConsume,
                        MarketType = (int)MarketType.直接营销,
                        MemberNo = model.MemberNo,
                        OrderSource = (int)OrderSource.微信点餐,
                        Remark = "微信点餐"
                    };

                    // Only the first reserve-table row is used. Without one, the order carries no
                    // table code, area, name or number.
                    YUReserveTable yuReserveTable = ALMERO.Services.ServiceConnect.FrontConnect.SearchYUReserveTableForList(new YUReserveTable
                    {
                        ReserveOrderNo = model.OrderNo
                    }).FirstOrDefault();

                    if (yuReserveTable != null)
                    {
                        OrderItem.TableCode = yuReserveTable.TableCode;
                        OrderItem.AreaCode = yuReserveTable.TableAreaCode;
                        OrderItem.TableName = yuReserveTable.TableName;
                        OrderItem.TableNumber = yuReserveTable.TableNumber;
                    }

                    OrderItem.WxDiningType = model.WxDiningType;
                    var clientUser = new ClientUser
                    {
                        Ip = User.GetHostIp(),
                        SiteCode = User.GetSiteCode().SiteCode,
                        HotelCode = User.GetSiteCode().HotelCode,
                        HostName = User.GetHostName(),
                        UserId = User.GetUser().UserId
                    };
                    // The service returns the text 成功 on success. Any other string is shown to the
                    // user as the error text.
                    String result = ALMERO.Services.ServiceConnect.FrontConnect.SaveOrderForWx(OrderItem,model,clientUser);
                    if (result == "成功")
                    {
                        NotificationShow.ShowSuccessBox("接单成功");
                        // Printing runs through Dispatcher.Invoke, which runs synchronously on the
                        // UI thread. A return inside this lambda only skips the rest of the
                        // printing, after the order has already been saved.
                        Application.Current.Dispatcher.Invoke(new Action(() => 
                        {
                            // The dish lines are rebuilt from the reserve rows, not read from the
                            // saved order. Only lines whose Id is null are kept for the tickets.
                            List<YUOrderDishes> cookAddDishes = AddDishReserve(model.OrderNo).Where(x => x.Id == null).ToList();
                            // The ticket is printed only when parameter P_QYCD equals "1".
                            if (GetParaFristValue() == "1")
                            {
                                // A kitchen print failure is shown as a warning, and the customer
                                // ticket below still prints.
                                try
                                {
                                    //处理出品部 1:出品部, 2:水吧 3:凉菜
                                    FrontConnect.KitchenPrint(OrderItem, cookAddDishes, new List<int> { 2, 3 }, null, false);
                                }
                                catch (Exception Exc)
                                {
                                    NotificationShow.ShowWarningBox(Exc.Message);
                                }

                            }

                            // Takeaway (外带) reserves get a press-table ticket built from the
                            // rebuilt dishes. All other reserves get a bill built from the order
                            // details read back from the server.
                            if (model.WxDiningType == (short)OrderType.外带)
                            {
                                // TableNo shows the number and name as A5(Lotus) when a name
                                // exists, else just the number. SumMoney sums TotalMoney over
                                // AddPrintDish's rows. Set-detail and remark-only rows have no
                                // TotalMoney, and Convert.ToDecimal of a null string is 0, so only
                                // main dish rows count.
                                PrintMainModel printMainModel = new PrintMainModel
                                {
                                    OrderNo = OrderItem.OrderNo,
                                    DishNumber = OrderItem.DinerNum,
                                    TableNo = !string.IsNullOrWhiteSpace(OrderItem.TableName) ? OrderItem.TableNumber + "(" + OrderItem.TableName + ")" : OrderItem.TableNumber,
                                    WaiterName = OrderItem.WaiterName,
                                    PrintDetailsList = AddPrintDish(cookAddDishes),
                                    SumMoney = AddPrintDish(cookAddDishes).Sum(x => Convert.ToDecimal(x.TotalMoney)).ToString(),
                                    AllRemark = OrderItem.Remark,
                                    SubmitTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    DocName = "PressTableDoc",
                                    BillName = "压台单",
                                    NumberCopies = PrintSetConfig.GetOrderCopies()
                                };

                                // The format is picked by substring of the configured setting,
                                // checked in the order 76, 58, A4. A value containing none of them
                                // leaves PrintFormat at its default. 58 maps to
                                // PrintModel.Width57.
                                if (PrintSetConfig.GetOrderPrintFormat().Contains("76"))
                                {//76
                                    printMainModel.PrintFormat = (Int16)PrintModel.Width76;
                                }
                                else if (PrintSetConfig.GetOrderPrintFormat().Contains("58"))
                                {//58
                                    printMainModel.PrintFormat = (Int16)PrintModel.Width57;
                                }
                                else if (PrintSetConfig.GetOrderPrintFormat().Contains("A4"))
                                {//A4
                                    printMainModel.PrintFormat = (Int16)PrintModel.A4;
                                }
                                printMainModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                printMainModel.DataID = new List<string>() { OrderItem.OrderNo };
                                // Keeps only the capital letters of the order number, so AB0012
                                // gives AB.
                                printMainModel.PrintBillType = Regex.Replace(printMainModel.OrderNo, "[^A-Z]+", "");
                                try
                                {
                                    // With no press-table printer configured, a warning is shown
                                    // and the lambda returns before printing.
                                    if (string.IsNullOrWhiteSpace(PrintSetConfig.GetOrderPrint()))
                                    {
                                        NotificationShow.ShowWarningBox("没有找到压台单打印机!请重新设置打印机！");
                                        return;
                                    }
                                    FrontRealPrint.FrontPrint(printMainModel, "PressTableRenderer");
                                }
                                catch (Exception ex)
                                {
                                    NotificationShow.ShowWarningBox(ex.Message);
                                }
                            }
                            else
                            {
                                // The bill data is read back from the server for the new order
                                // number, so the bill shows what was actually saved. Each entry in
                                // DishesList and its set details becomes a print row.
                                YUOrderDetail SelectOrderDetail = ALMERO.Services.ServiceConnect.FrontConnect.SelectForQueryAccDetail(new YUOrder()
                                {
                                    OrderNo = OrderItem.OrderNo,
                                    HotelCode = User.GetSiteCode().HotelCode,
                                    SiteCode = User.GetSiteCode().SiteCode
                                });
                                BillAccountsModel pringBillModel = new BillAccountsModel();
                                List<PrintDetailsModel> billFormList = new List<PrintDetailsModel>();
                                foreach (var item in SelectOrderDetail.DishesList)
                                {
                                    // Amounts are in hundredths. Price 1250 prints as 12.5 and
                                    // SumMoney 2500 as 25.00, and a ViewAmount of 1.50 prints as
                                    // 1.5 through 0.##. Gift dishes get a [赠] prefix.
                                    PrintDetailsModel p = new PrintDetailsModel()
                                    {
                                        UnitName = item.UnitTitle,
                                        DishName = item.IsGiving == 1 ? "[赠]" + item.DishName : item.DishName,
                                        Number = item.ViewAmount.Value.ToString("0.##") + "/" + item.UnitTitle,
                                        Price = ((decimal)item.Price.Value / 100).ToString(),
                                        TotalMoney = ((decimal)item.SumMoney.Value / 100).ToString("0.00"),
                                        Remark = item.CookingRemark
                                    };
                                    billFormList.Add(p);
                                    // Each set-menu detail row prints the detail's own name,
                                    // amount and price.
                                    if (item.MenuDishDetail.Count > 0)
                                    {
                                        foreach (var itemMenu in item.MenuDishDetail)
                                        {
                                            // Detail rows are indented by two spaces and carry no
                                            // TotalMoney. Their [赠] mark follows the parent dish's
                                            // IsGiving.
                                            PrintDetailsModel pm = new PrintDetailsModel()
                                            {
                                                UnitName = itemMenu.UnitTitle,
                                                DishName = item.IsGiving == 1 ? "  [赠]" + itemMenu.DishName : "  " + itemMenu.DishName,
                                                Number = itemMenu.ViewAmount.Value.ToString("0.##") + "/" + itemMenu.UnitTitle,
                                                Price = ((decimal)itemMenu.Price.Value / 100).ToString(),
                                                Remark = itemMenu.CookingRemark
                                            };
                                            billFormList.Add(pm);
                                        }
                                    }
                                }
                                pringBillModel.PrintDetailsList = billFormList;
                                // Linked orders (IsLink 1 on the order built above) print the
                                // relation code; all others print the order number.
                                pringBillModel.OrderNo = OrderItem.IsLink == 1 ? SelectOrderDetail.RelaCode : SelectOrderDetail.OrderNo;
                                pringBillModel.TableNo = SelectOrderDetail.TableNumber;
                                pringBillModel.DishNumber = SelectOrderDetail.DinerNum;
                                pringBillModel.WaiterName = SelectOrderDetail.WaiterName;
                                // Receivable and checkout totals both come from SumMoney formatted
                                // with 0.##, so 12345 prints as 123.45 and 2000 as 20.
                                pringBillModel.ReceivableTotalMoney = ((decimal)SelectOrderDetail.SumMoney.Value / 100).ToString("0.##");
                                pringBillModel.ConsumeMoneyStr = GetConsumeMoneyStr(SelectOrderDetail);
                                pringBillModel.CheckoutMoney = ((decimal)SelectOrderDetail.SumMoney.Value / 100).ToString("0.##");
                                pringBillModel.CheckOutDetail = GetCollectionMoneyStr(OrderItem.OrderNo);
                                pringBillModel.MemberInfo = GetMemberInfoStr(SelectOrderDetail);
                                pringBillModel.NumberCopies = PrintSetConfig.GetBillCopies();
                                pringBillModel.DocName = "BillAccountsDoc";
                                pringBillModel.SiteName = User.GetSiteCode().SiteName;
                                // Same substring choice as the press-table ticket, but read from
                                // the bill format setting.
                                if (PrintSetConfig.GetBillPrintFormat().Contains("76"))
                                {//76
                                    pringBillModel.PrintFormat = (Int16)PrintModel.Width76;
                                }
                                else if (PrintSetConfig.GetBillPrintFormat().Contains("58"))
                                {//58
                                    pringBillModel.PrintFormat = (Int16)PrintModel.Width57;
                                }
                                else if (PrintSetConfig.GetBillPrintFormat().Contains("A4"))
                                    pringBillModel.PrintFormat = (Int16)PrintModel.A4;
                                pringBillModel.SubmitTime = SelectOrderDetail.CheckoutTime.ToString();
                                pringBillModel.PrintTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                pringBillModel.SiteCode = User.GetSiteCode().SiteCode;
                                //账单备注
                                pringBillModel.BillRemark = FrontConnect.SearchSysParameterForList(new ALMERO.SvcModel.Dining.SysParaModel { Code = "P-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault()?.FirstValue;
                                string customerSource = string.Empty;
                                // A protocol unit takes precedence over a member name. With
                                // neither, CustomerSource is an empty string.
                                if (!string.IsNullOrEmpty(SelectOrderDetail.ProtocolunitName)) { customerSource = "(单位)" + SelectOrderDetail.ProtocolunitName; }
                                else if (!string.IsNullOrEmpty(SelectOrderDetail.MemberName)) { customerSource = "(会员)" + SelectOrderDetail.MemberName; }
                                pringBillModel.CustomerSource = customerSource;
                                pringBillModel.DataID = new List<string> { SelectOrderDetail.OrderNo }.ToList();
                                // Keeps only the capital letters of the printed order number,
                                // which may be the relation code for linked orders.
                                pringBillModel.PrintBillType = Regex.Replace(pringBillModel.OrderNo, "[^A-Z]+", "");
                                // Bill settings in state 正常 for this hotel and site are passed,
                                // together with the model, to AccountDetailVM.GetBillContentList.
                                // Its result is stored on the model.
                                List<string> contentList = AccountDetailVM.GetBillContentList(ALMERO.Services.ServiceConnect.SysConnect.SearchBillSettingsForList(new ALMERO.SvcModel.Dining.YDBillSettings { HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode, State = (short)CommonState.正常 }).ToList(), pringBillModel);
                                pringBillModel.PrintBillSettingsList = contentList;
                                // The bill printer is checked only after the whole model is built.
                                // When none is set, a warning appears and nothing prints.
                                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                                {
                                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                                    return;
                                }
                                try
                                {
                                    FrontRealPrint.FrontPrint(pringBillModel, "BillAccountsRenderer");
                                }
                                catch (Exception ex)
                                {
                                    NotificationShow.ShowWarningBox(ex.Message);
                                }

                            }
                        }));
                        
                    }
                    else
                    {
                        // The save did not return 成功, so no printing happens and the service text
                        // is shown.
                        NotificationShow.ShowErrorBox(result);
                    }

                }
                else 
                {
                    // Shown when no reserve matches the order number. No order is saved.
                    NotificationShow.ShowSuccessBox("预定号不存在!");
                }


            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 能否执行命令
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanAcceptCom(object o)
        {
            return true;
        }

        /// <summary>
        /// 得到消费字符
        /// </summary>
        /// <param name="pringBillModel"></param>
        /// <returns></returns>
        private string GetConsumeMoneyStr(YUOrderDetail pringBillModel)
        {
            // Writes one line per nonzero component, dividing hundredths by 100 with 0.##;
            // deductions are marked (减). With ConsumeMoney 8800 and ServiceCharge 880, the result
            // is 菜品消费：88 followed by 服务费：8.8. All zero gives an empty string.
            StringBuilder sbMoney = new StringBuilder();
            if (pringBillModel.ConsumeMoney != 0)
            {
                sbMoney.Append("菜品消费：" + (Convert.ToDecimal(pringBillModel.ConsumeMoney) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.PackageFee != 0)
            {
                sbMoney.Append("打包费：" + (Convert.ToDecimal(pringBillModel.PackageFee) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.DispatchFee != 0)
            {
                sbMoney.Append("配送费：" + (Convert.ToDecimal(pringBillModel.DispatchFee) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.ServiceCharge != 0)
            {
                sbMoney.Append("服务费：" + (Convert.ToDecimal(pringBillModel.ServiceCharge) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.MinChargeBalance != 0)
            {
                sbMoney.Append("补低消：" + (Convert.ToDecimal(pringBillModel.MinChargeBalance) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.RoomCharge != 0)
            {
                sbMoney.Append("包厢费：" + (Convert.ToDecimal(pringBillModel.RoomCharge) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.ConsumeOthers != 0)
            {
                sbMoney.Append("团餐补差：" + (Convert.ToDecimal(pringBillModel.ConsumeOthers) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.Discounts != 0)
            {
                sbMoney.Append("(减)折扣金额：" + (Convert.ToDecimal(pringBillModel.Discounts) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.Giving != 0)
            {
                sbMoney.Append("(减)赠送金额：" + (Convert.ToDecimal(pringBillModel.Giving) / 100).ToString("0.##") + "\n");
            }
            if (pringBillModel.PreferentialPrice != 0)
            {
                sbMoney.Append("(减)系统优惠：" + (Convert.ToDecimal(pringBillModel.PreferentialPrice) / 100).ToString("0.##") + "\n");
            }
            // TrimEnd removes the newline left after the last line, so the text ends without a
            // line break.
            return sbMoney.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// 得到业务明细
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        private List<CheckOutBusiness> GetCollectionMoneyStr(string orderNo)
        {
            // Returns an empty list when the order has no accounts or every account is a red entry
            // (Red.Red).
            List<CheckOutBusiness> checkOutList = new List<CheckOutBusiness>();
            ObservableCollection<YUAccounts> accountList = ALMERO.Services.ServiceConnect.FrontConnect.SearchAccountsForList(new YUAccounts { OrderNo = orderNo });
            var accountList1 = accountList.Where(x => x.Red != (short)Red.Red);
            if (accountList1.Any())
            {
                // Accounts with the same PaymentName and BusinessDetail merge into one line.
                // Amounts of 5000 and 2500 under one name give name : 75.
                checkOutList = accountList1.GroupBy(x => new { x.PaymentName, x.BusinessDetail }).Select(x => new CheckOutBusiness
                {
                    BusinessItem = x.Key.PaymentName + " : " + x.Sum(l => (decimal)l.Money.Value / 100).ToString(),
                    BusinessDetail = x.Key.BusinessDetail
                }).ToList();
            }
            return checkOutList;
        }


        /// <summary>
        /// 得到会员信息
        /// </summary>
        /// <param name="SelectOrderDetail"></param>
        /// <returns></returns>
        private string GetMemberInfoStr(YUOrderDetail SelectOrderDetail)
        {
            // Empty unless the order has a MemberNo and member details came back with it. It then
            // holds three lines: card number, remaining points and available balance, the last
            // with no trailing newline.
            StringBuilder sbMemberInfo = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(SelectOrderDetail.MemberNo))
            {
                if (SelectOrderDetail.MemberInfor != null)
                {
                    sbMemberInfo.Append("会员卡号：" + SelectOrderDetail.MemberInfor.CardNo + "\n");
                    sbMemberInfo.Append("剩余积分：" + SelectOrderDetail.MemberInfor.RemainPoint + "\n");
                    sbMemberInfo.Append("可用余额：" + SelectOrderDetail.MemberInfor.Overage);
                }
            }
            return sbMemberInfo.ToString();

        }

        /// <summary>
        /// 获取订单菜品
        /// </summary>
        /// <param name="ReserveNo"></param>
        private List<YUOrderDishes> AddDishReserve(string ReserveNo)
        {
            // Turns reserve dish rows into order dish models. Set-menu heads collect their detail
            // rows, ordered dishes collect their configuration rows into CookList, and each kept
            // head row becomes one YUOrderDishes. Rows flagged 辅料, 茶位, 酒水单 or 酒水下单 are dropped
            // first and never appear, not even as set details.
            List<ALMERO.SvcModel.User.YUReserveDish> reserveList = new List<ALMERO.SvcModel.User.YUReserveDish>();
            List<ALMERO.SvcModel.User.YUOrderDishes> yUOrderDishesList = new List<ALMERO.SvcModel.User.YUOrderDishes>();
            var yUReserveDishList = ALMERO.Services.ServiceConnect.FrontConnect.SearchYUReserveDishForList(new ALMERO.SvcModel.User.YUReserveDish { ReserveOrderNo = ReserveNo });
            reserveList = yUReserveDishList.Where(x => x.DishFlag != (short)DishFlag.辅料 && x.DishFlag != (short)DishFlag.茶位 && x.DishFlag != (short)DishFlag.酒水单 && x.DishFlag != (short)DishFlag.酒水下单).ToList();
            if (reserveList.Any())
            {
                //主菜,T单品+点菜+单品配置
                #region
                foreach (var item in reserveList)
                {
                    // Rows that have both MenuCode and MenuAndDetailGuid are set-menu details.
                    // They are skipped here and picked up only through their head row below.
                    if (string.IsNullOrEmpty(item.MenuCode) || string.IsNullOrEmpty(item.MenuAndDetailGuid))
                    {
                        // Configuration rows tied to a dish by CookAndDishGuid are skipped as
                        // top-level rows because they are folded into their parent's CookList.
                        if (!string.IsNullOrEmpty(item.CookAndDishGuid) && item.DishFlag == (short)DishFlag.配置)
                        {
                            continue;
                        }

                        ALMERO.SvcModel.User.YUOrderDishes yUOrderModel = new ALMERO.SvcModel.User.YUOrderDishes();

                        #region 套菜
                        // A set-menu head has an empty MenuCode but a MenuAndDetailGuid. Its
                        // details share that guid and have a MenuCode equal to the head's
                        // DishCode.
                        if (string.IsNullOrEmpty(item.MenuCode) && !string.IsNullOrEmpty(item.MenuAndDetailGuid))
                        {
                            ObservableCollection<ALMERO.SvcModel.User.YUReserveDish> MenuDishDetailTeamList = reserveList.Where(x => x.MenuAndDetailGuid == item.MenuAndDetailGuid && x.MenuCode == item.DishCode).ToObservableCollection();
                            ObservableCollection<ALMERO.SvcModel.User.YUOrderDishes> MenuDishDetaildl = new ObservableCollection<ALMERO.SvcModel.User.YUOrderDishes>();
                            foreach (var d in MenuDishDetailTeamList)
                            {
                                ALMERO.SvcModel.User.YUOrderDishes MenuDishDetail = new ALMERO.SvcModel.User.YUOrderDishes();
                                // Each detail's SumMoney is Amount × UnitPrice, so 2 at 600 gives
                                // 1200. Details are flagged 单品 and start as not called (没叫起).
                                MenuDishDetail.Discount = 100;
                                MenuDishDetail.ViewAmount = d.Amount;
                                MenuDishDetail.Amount = d.Amount;
                                MenuDishDetail.Price = d.UnitPrice;
                                MenuDishDetail.SumMoney = d.Amount * d.UnitPrice;
                                MenuDishDetail.SiteCode = User.GetSiteCode().SiteCode;
                                MenuDishDetail.HotelCode = User.GetSiteCode().HotelCode;
                                MenuDishDetail.Operator = StockUsers.GetStockUser().UserId;
                                MenuDishDetail.DiscountPrice = null;
                                MenuDishDetail.DishFlag = (short)MenuDishDetailFlag.单品;
                                MenuDishDetail.IsDelete = d.IsDelete;
                                MenuDishDetail.IsHitShelve = d.IsHitShelve;
                                MenuDishDetail.DishCode = d.DishCode;
                                MenuDishDetail.DishName = d.DishName;
                                MenuDishDetail.DishTypeCode = d.TypeCode;
                                MenuDishDetail.DishTypeName = d.TypeName;
                                MenuDishDetail.IsWaiting = (short)WaitingState.没叫起;
                                MenuDishDetail.MenuAndDetailGuid = d.MenuAndDetailGuid;
                                MenuDishDetail.MenuCode = d.MenuCode;
                                MenuDishDetail.OrderNumber = d.OrderNumber;
                                MenuDishDetail.UnitTitle = d.UnitName;
                                MenuDishDetaildl.Add(MenuDishDetail);
                            }
                            yUOrderModel.MenuAndDetailGuid = item.MenuAndDetailGuid;
                            yUOrderModel.MenuDishDetail = MenuDishDetaildl;
                            yUOrderModel.IsShowDetail = true;
                        }
                        #endregion

                        #region 做法点曹 CookType CookList设置
                        // price accumulates the configuration charges that are added on top of the
                        // main dish total.
                        int price = 0;
                        StringBuilder cookAndRemark = new StringBuilder();
                        if (!string.IsNullOrEmpty(item.Remark))
                        {
                            cookAndRemark.Append(item.Remark);
                        }
                        if (!string.IsNullOrEmpty(item.CookAndDishGuid))
                        {
                            // Configurations are collected only for 点菜 rows. A row with another
                            // flag that has a CookAndDishGuid gets none.
                            if (item.DishFlag == (short)DishFlag.点菜)
                            {
                                List<ALMERO.SvcModel.User.YUReserveDish> CookDetailList = reserveList.Where(x => x.CookAndDishGuid == item.CookAndDishGuid && x.DishFlag == (short)DishFlag.配置).ToList();
                                foreach (var d in CookDetailList)
                                {
                                    ALMERO.SvcModel.User.YUOrderDishes CookModel = new ALMERO.SvcModel.User.YUOrderDishes();
                                    CookModel.Discount = 100;
                                    CookModel.ViewAmount = d.Amount;
                                    CookModel.Amount = d.Amount;
                                    CookModel.Price = d.UnitPrice;
                                    CookModel.SumMoney = d.Amount * d.UnitPrice;
                                    CookModel.SiteCode = User.GetSiteCode().SiteCode;
                                    CookModel.HotelCode = User.GetSiteCode().HotelCode;
                                    CookModel.Operator = StockUsers.GetStockUser().UserId;
                                    CookModel.DiscountPrice = null;
                                    CookModel.DishFlag = (short)OrderDishFlag.配置;
                                    CookModel.IsDelete = d.IsDelete;
                                    CookModel.IsHitShelve = d.IsHitShelve;
                                    CookModel.DishCode = d.DishCode;
                                    CookModel.DishName = d.DishName;
                                    CookModel.DishTypeCode = d.TypeCode;
                                    CookModel.DishTypeName = d.TypeName;
                                    CookModel.IsWaiting = (short)WaitingState.没叫起;
                                    CookModel.UnitTitle = d.UnitName;
                                    CookModel.CookAndDishGuid = d.CookAndDishGuid;
                                    yUOrderModel.CookList.Add(CookModel);
                                    // The charge uses d.Price (0 when null) times Amount, while
                                    // the remark text below shows UnitPrice/100.
                                    price += (d.Price == null ? 0 : (int)d.Price.Value) * d.Amount;
                                    // Builds text such as 少辣、加蛋(2) from the remark 少辣 and a
                                    // configuration 加蛋 with UnitPrice 200.
                                    if (cookAndRemark.Length > 0)
                                    {
                                        cookAndRemark.Append("、");
                                    }
                                    cookAndRemark.Append(d.DishName);
                                    cookAndRemark.Append("(");
                                    cookAndRemark.Append((double)d.UnitPrice / 100);
                                    cookAndRemark.Append(")");
                                }
                                yUOrderModel.CookAndDishGuid = item.CookAndDishGuid;
                            }
                        }
                        // Weighed dishes (IsWeighDish 1) get IsWeigh 0; all others keep the
                        // model's default.
                        if (item.IsWeighDish == 1)
                        {
                            yUOrderModel.IsWeigh = 0;
                        }
                        #endregion

                        #region 主菜
                        // Null rather than an empty string when there is neither a remark nor a
                        // configuration.
                        yUOrderModel.CookAndRemark = cookAndRemark.Length == 0 ? null : cookAndRemark.ToString();
                        yUOrderModel.CookingRemark = item.Remark;
                        yUOrderModel.Discount = 100;
                        yUOrderModel.ViewAmount = item.Amount;
                        yUOrderModel.Amount = item.Amount;
                        yUOrderModel.Price = item.UnitPrice;
                        // Total is Amount × UnitPrice plus the configuration charge: 2 × 1500 +
                        // 200 = 3200.
                        yUOrderModel.SumMoney = item.Amount * item.UnitPrice + price;
                        yUOrderModel.SiteCode = User.GetSiteCode().SiteCode;
                        yUOrderModel.HotelCode = User.GetSiteCode().HotelCode;
                        yUOrderModel.Operator = StockUsers.GetStockUser().UserId;
                        yUOrderModel.DiscountPrice = null;
                        yUOrderModel.DishFlag = (short)OrderDishFlag.点菜;
                        yUOrderModel.IsDelete = item.IsDelete;
                        yUOrderModel.IsHitShelve = item.IsHitShelve;
                        yUOrderModel.DishCode = item.DishCode;
                        yUOrderModel.DishName = item.DishName;
                        yUOrderModel.DishTypeCode = item.TypeCode;
                        yUOrderModel.DishTypeName = item.TypeName;
                        yUOrderModel.IsWaiting = (short)WaitingState.没叫起;
                        yUOrderModel.UnitTitle = item.UnitName;//点菜单品、单品
                        yUOrderDishesList.Add(yUOrderModel);
                        #endregion
                    }
                }
                #endregion
            }
            // Empty when the reserve has no dish rows left after filtering.
            return yUOrderDishesList;
        }

        /// <summary>
        /// 增加打印菜品
        /// </summary>
        /// <param name="parmOrderDishList"></param>
        /// <param name="isCall"></param>
        /// <returns></returns>
        private List<ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel> AddCookPrintDish(List<ALMERO.SvcModel.User.YUOrderDishes> parmOrderDishList, bool isCall = false)
        {
            // Builds kitchen rows. A set item prints only its details, each with the detail amount
            // times the set count, so 2 per set × 3 sets prints 6. Any other item prints one row
            // whose remark joins the cooking remark and the configuration names with 、.
            List<ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel> printDetailsModelList = new List<ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel>();
            foreach (var item in parmOrderDishList)
            {
                if (item.MenuDishDetail.Count > 0)
                {
                    foreach (var item1 in item.MenuDishDetail)
                    {
                        ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel CYPrintDetailsModel = new ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel();
                        CYPrintDetailsModel.DishTypeCode = item1.DishTypeCode;
                        CYPrintDetailsModel.DishTypeName = item1.DishTypeName;
                        CYPrintDetailsModel.UnitName = item1.UnitTitle;
                        CYPrintDetailsModel.DishCode = item1.DishCode;
                        CYPrintDetailsModel.DishName = item.IsGiving == 1 ? "[赠]" + item1.DishName : item1.DishName;
                        CYPrintDetailsModel.Number = (item1.ViewAmount * item.ViewAmount).GetValueOrDefault().ToString("0.##");
                        // Waiting items (IsWaiting 1) get the prefix 待叫/ before the remark.
                        CYPrintDetailsModel.Remark = item.IsWaiting == 1 ? "待叫/" + item.CookingRemark : item.CookingRemark;
                        CYPrintDetailsModel.IsWaiting = item1.IsWaiting.ToString();
                        ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel prot = CYPrintDetailsModel;
                        // With isCall set, non-gift rows print the remaining amount
                        // (SurplusAmount) instead of the ordered amount.
                        if (isCall && item.IsGiving != 1)
                        {
                            prot.Number = (item1.ViewAmount * item.SurplusAmount).GetValueOrDefault().ToString("0.##");
                        }
                        printDetailsModelList.Add(prot);
                    }
                }
                else
                {
                    // Starts from the cooking remark. Configuration names are joined with 、 only
                    // when some text already precedes them.
                    StringBuilder cookAndRemark = new StringBuilder();
                    cookAndRemark.Append(item.CookingRemark);
                    foreach (var item1 in item.CookList)
                    {
                        if (cookAndRemark.Length == 0)
                        {
                            cookAndRemark.Append(item1.DishName);
                        }
                        else
                        {
                            cookAndRemark.Append("、");
                            cookAndRemark.Append(item1.DishName);
                        }
                    }
                    ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel CYPrintDetailsModel = new ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel()
                    {
                        DishTypeCode = item.DishTypeCode,
                        DishTypeName = item.DishTypeName,
                        UnitName = item.UnitTitle,
                        DishCode = item.DishCode,
                    };
                    CYPrintDetailsModel.DishName = item.IsGiving == 1 ? "[赠]" + item.DishName : item.DishName;
                    CYPrintDetailsModel.Number = item.ViewAmount.ToString();
                    CYPrintDetailsModel.Remark = item.IsWaiting == 1 ? "待叫/" + cookAndRemark.ToString() : cookAndRemark.ToString();
                    CYPrintDetailsModel.IsWaiting = item.IsWaiting.ToString();
                    ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel prot = CYPrintDetailsModel;
                    if (isCall && item.IsGiving != 1)
                    {
                        prot.Number = item.SurplusAmount.ToString();
                    }
                    printDetailsModelList.Add(prot);
                }
            }
            return printDetailsModelList;
        }

        /// <summary>
        /// 增加打印菜品
        /// </summary>
        private List<ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel> AddPrintDish(List<ALMERO.SvcModel.User.YUOrderDishes> parmOrderDisheList)
        {
            // Builds customer-facing rows: one main row per dish, then its set-detail rows
            // indented, then a remark-only row when CookAndRemark is not blank.
            List<ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel> printDetailsModelList = new List<ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel>();
            StringBuilder sbFood = new StringBuilder();
            foreach (var item in parmOrderDisheList)
            {
                // sbFood is reused and so is cleared for each dish. A grouped gift dish shows
                // [团][赠] before its name.
                sbFood.Clear();
                if (item.IsGroupDish == 1)
                    sbFood.Append("[" + "团" + "]");
                if (item.IsGiving == 1)
                    sbFood.Append("[" + "赠" + "]");
                sbFood.Append(item.DishName);
                ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel prot = new ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel();
                if (item.MenuDishDetail.Count > 0)
                {
                    // Set items print the unit 套, so Number reads like 2/套.
                    prot.UnitName = "套";
                }
                else
                {
                    prot.UnitName = item.UnitTitle;
                }
                prot.DishName = sbFood.ToString();
                prot.Number = item.ViewAmount.Value.ToString("0.##") + "/" + prot.UnitName;
                prot.Price = ((decimal)item.Price.Value / 100).ToString();
                // Only main rows set TotalMoney. The takeaway total in ExecAcceptCom sums these
                // values.
                prot.TotalMoney = ((decimal)item.SumMoney.Value / 100).ToString();
                prot.Remark = item.CookAndRemark;
                printDetailsModelList.Add(prot);

                if (item.MenuDishDetail.Count > 0)
                {
                    foreach (var itemMenu in item.MenuDishDetail)
                    {
                        ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel prot1 = new ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel()
                        {
                            UnitName = itemMenu.UnitTitle,
                            DishName = "  " + itemMenu.DishName,
                            Number = itemMenu.ViewAmount.Value.ToString("0.##") + "/" + itemMenu.UnitTitle,
                            Price = ((decimal)itemMenu.Price.Value / 100).ToString(),
                            Remark = itemMenu.CookingRemark
                        };
                        printDetailsModelList.Add(prot1);
                    }
                }
                // The cooking text appears both in the main row's Remark and on a separate row of
                // its own.
                if (!string.IsNullOrWhiteSpace(item.CookAndRemark))
                {
                    ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel prmodel = new ALMERO.SvcModel.Print.RealPrint.PrintDetailsModel();
                    prmodel.Remark = item.CookAndRemark;
                    printDetailsModelList.Add(prmodel);
                }
            }
            return printDetailsModelList;
        }

        /// <summary>
        /// 获取参数 1：出品部 2：收银台
        /// </summary>
        private string GetParaFristValue()
        {
            // Reads the P_QYCD parameter for the current hotel and site and returns FirstValue of
            // the first match.
            try
            {
                // A missing P_QYCD parameter gives null, so nothing is printed.
                return ALMERO.Services.ServiceConnect.FrontConnect.SearchSysParameterForList(new ALMERO.SvcModel.Dining.SysParaModel { Code = "P_QYCD", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault()?.FirstValue;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 系统忙碌
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return this._IsBusy;
            }
            set
            {
                // Raises PropertyChanged only when the value actually changes.
                if (this._IsBusy != value)
                {
                    this._IsBusy = value;
                    base.RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// 消息类型集合
        /// </summary>
        public ObservableCollection<string> MsgTypeList
        {
            get
            {
                // The list order is the order shown in the combo box, and the first entry 全部
                // becomes the default selection.
                if (msgTypeList == null)
                {
                    msgTypeList = new ObservableCollection<string>();
                    msgTypeList.Add("全部");
                    msgTypeList.Add("新订单提醒");
                    msgTypeList.Add("到点提醒");
                }
                return msgTypeList;
            }
            set
            {
                msgTypeList = value;
                base.RaisePropertyChanged("MsgTypeList");
            }
        }

        /// <summary>
        /// 选中的消息类型
        /// </summary>
        public string SelectMsgType
        {
            get
            {
                // Never returns null: it falls back to the first list entry and stores it.
                return selectMsgType ?? (selectMsgType = this.MsgTypeList.First());
            }
            set
            {
                selectMsgType = value;
                base.RaisePropertyChanged("SelectMsgType");
            }
        }

        /// <summary>
        /// 消息状态集合
        /// </summary>
        public ObservableCollection<string> StateList
        {
            get
            {
                if (stateList == null)
                {
                    stateList = new ObservableCollection<string>();
                    // 未读 comes first, so it is the default state filter.
                    stateList.Add("未读");
                    stateList.Add("已读");
                }
                return stateList;
            }
            set
            {
                stateList = value;
                base.RaisePropertyChanged("StateList");
            }
        }

        /// <summary>
        /// 选中的消息状态
        /// </summary>
        public string SelectState
        {
            get
            {
                // Falls back to 未读 when unset.
                return selectState ?? (selectState = this.StateList.First());
            }
            set
            {
                selectState = value;
                base.RaisePropertyChanged("SelectState");
            }
        }

        /// <summary>
        /// 消息提醒时间集合
        /// </summary>
        public ObservableCollection<string> ReminderTimeList
        {
            get
            {
                if (reminderTimeList == null)
                {
                    reminderTimeList = new ObservableCollection<string>();
                    // 今天 comes first, so it is the default day window.
                    reminderTimeList.Add("今天");
                    reminderTimeList.Add("昨天");
                    reminderTimeList.Add("最近三天");
                    reminderTimeList.Add("最近七天");
                }
                return reminderTimeList;
            }
            set
            {
                reminderTimeList = value;
                base.RaisePropertyChanged("ReminderTimeList");
            }
        }

        /// <summary>
        /// 选中的消息提醒时间
        /// </summary>
        public string SelectReminderTime
        {
            get
            {
                // Falls back to 今天 when unset.
                return selectReminderTime ?? (selectReminderTime = this.ReminderTimeList.First());
            }
            set
            {
                selectReminderTime = value;
                base.RaisePropertyChanged("SelectReminderTime");
            }
        }

        /// <summary>
        /// 消息集合
        /// </summary>
        public ObservableCollection<YUMsg> YUMsgList
        {
            get
            {
                // Never returns null: an empty collection is created when none is set.
                if (_yUMsgList == null)
                {
                    _yUMsgList = new ObservableCollection<YUMsg>();
                }
                return _yUMsgList;
            }

            set
            {
                _yUMsgList = value;
                base.RaisePropertyChanged("YUMsgList");
            }
        }

        /// <summary>
        /// 选中的消息
        /// </summary>
        public YUMsg SelectYUMsg
        {
            get
            {
                // Returns an empty YUMsg rather than null, so readers such as ExecRejectCom always
                // get an object.
                return _selectYUMsg ?? (_selectYUMsg = new YUMsg());
            }
            set
            {
                _selectYUMsg = value;
                base.RaisePropertyChanged("SelectYUMsg");
            }
        }

        /// <summary>
        /// Latest page returned by SearchHandleMsg, replaced on each Refresh. It is lazily empty
        /// before the first load.
        /// </summary>
        public DataPage<YUMsg> Page
        {
            get
            {
                return _page ?? (_page = new DataPage<YUMsg>());
            }
            set
            {
                _page = value;
                base.RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 按钮可见性
        /// </summary>
        public Visibility IsShowBtn
        {
            get
            {
                return _IsShowBtn;
            }
            set
            {
                // Raises PropertyChanged on every set, which Refresh can do several times for one
                // page.
                _IsShowBtn = value;
                base.RaisePropertyChanged("IsShowBtn");
            }
        }
    }
}
