/*
 * Loads one order's related orders, account entries and check-in log from the client service
 * connections, keeps the order's totals and print-button flags, and turns the loaded accounts into
 * printed bills and single receipts. The constructor fixes the order and the ST print flag.
 * QueryInfo then fills SelectOrders piece by piece; accounts and logs load through LoadData off
 * the UI thread. ThAccountsList on SelectOrders is the shared state: each load marks every entry
 * checked and snapshots it into ThAccountsListCopy, the IsHiddenSTAccounts toggle filters or
 * restores it, and the print commands read it. QueryInfo(0) should run first, since account
 * tagging and selected-account printing read the related orders it loads.
 */
using MELREVIO.Client.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using PrintDocument.DocumentRenderer;
using System.Windows;
using PrintDocument;
using MELREVIO.Shared.Utils;
using PrintDocument.PrintModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Common;
using MELREVIO.Shared.UserCommon;
using Common.Print;
using Common;
using Common.ViewModelBase;
using Common.CommBusiness;
using Common.Event;
using System.ComponentModel;

namespace GuestInformation.ViewModel
{
    /// <summary>
    /// Every settable property here raises change notification through RaisePropertyChanged, and
    /// Changed listens to those same notifications on this instance.
    /// </summary>
    public class OrderDetialsVM : BaseViewModel
    {
        /// <summary>
        /// Report parameters, kept only when the view is opened in report mode; when non-null,
        /// QueryInfo(1) uses their business type and consume time to highlight the matching account
        /// row.
        /// </summary>
        private GuestInformation.OrderDetails.ByReportParamsMode _bpm;
        #region 构造函数
        /// <summary>
        /// The passed model is used as is unless pm asks for report mode; then the order is looked
        /// up again by pm.OrderNo and the first result of the check-in-time query becomes
        /// SelectOrders.
        /// </summary>
        public OrderDetialsVM(OrderQueryModel model, GuestInformation.OrderDetails.ByReportParamsMode pm = null)
        {

            // Totals start at zero rather than null, so bound totals show 0 until GetAccounts
            // fills them.
            _ConsumeTotalCost = 0;
            _ReceivableTotalCost = 0;
            // Both conditions are needed: a non-null pm whose isByReport is false leaves _bpm null
            // and keeps the caller's model.
            if (pm != null && pm.isByReport)
            {
                _bpm = pm;
                model = new OrderQueryModel();
                model = ServiceConnect.UserConnect.QueryAllTUOrderRelaOrderByCheckInTime(new TUOrderRela { OrderNo = pm.OrderNo }, null).List.FirstOrDefault();
            }
            SelectOrders = model;
            #region 整合接口
            // ST print visibility comes from the version type of the first hotel in the current
            // user's hotel list, resolved by StockUsers.VerifyByVersiontype; its ZwzqInterFace
            // flag becomes IsShowSTPrint, which also makes QueryInfo(1) hide ST accounts after
            // each load.
            MaleControlByVesersiontype versionType = StockUsers.VerifyByVersiontype(((THUser)(Common.User.GetUser())).HHotels[0].VersionType);
            IsShowSTPrint = versionType.ZwzqInterFace;
            #endregion

            // Subscribed after IsShowSTPrint is set, so the constructor's own notifications never
            // reach Changed; every later notification from this instance does.
            this.PropertyChanged += Changed;
        }

        /// <summary>
        /// Acts only on IsHiddenSTAccounts, swapping ThAccountsList between a filtered list and the
        /// snapshot held in ThAccountsListCopy.
        /// </summary>
        private void Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsHiddenSTAccounts")
            {
                // Turning the flag on filters the current list, not the snapshot, so the current
                // list has to be the full one; QueryInfo(1) takes the snapshot before it sets the
                // flag.
                if (IsHiddenSTAccounts)
                {
                    // An entry survives only if none of TransferState, SplitState or MergeState is
                    // "0" or "1": TransferState "0" drops it, while null or "2" in all three keeps
                    // it.
                    SelectOrders.ThAccountsList = SelectOrders.ThAccountsList.Where(p => p.TransferState != "0"
                            && p.TransferState != "1"
                            && p.SplitState != "0"
                            && p.SplitState != "1"
                            && p.MergeState != "0" && p.MergeState != "1").ToObservableCollection();
                }
                else
                {
                    // The snapshot collection itself is assigned, so afterwards ThAccountsList and
                    // ThAccountsListCopy are the same instance until the next load or filter; the
                    // lazy getter means this is never null.
                    SelectOrders.ThAccountsList = ThAccountsListCopy;
                }
            }
        }

        #endregion

        #region 属性
        /// <summary>
        /// Set only by the constructor and raising no notification, so the view never sees
        /// SelectOrders itself swapped; QueryInfo changes only members of this one object.
        /// </summary>
        public OrderQueryModel SelectOrders { get; private set; }

        /// <summary>
        /// Written by GetAccounts from the balance query's Zxf on every account load.
        /// </summary>
        private decimal? _ConsumeTotalCost;
        /// <summary>
        /// 消费总额
        /// </summary>
        public decimal? ConsumeTotalCost
        {
            get
            {
                return _ConsumeTotalCost;
            }
            set
            {
                _ConsumeTotalCost = value;
                RaisePropertyChanged("ConsumeTotalCost");
            }
        }

        /// <summary>
        /// Written by GetAccounts; for GroupMark "2" orders it is Zsk minus OtherReceivables,
        /// otherwise Zsk as returned.
        /// </summary>
        private decimal? _ReceivableTotalCost;
        /// <summary>
        /// 应收总额
        /// </summary>
        public decimal? ReceivableTotalCost
        {
            get
            {
                return _ReceivableTotalCost;
            }
            set
            {
                _ReceivableTotalCost = value;
                RaisePropertyChanged("ReceivableTotalCost");
            }
        }

        /// <summary>
        /// When true, printing works from checked entries only: hasSelections stops printing when
        /// nothing is checked, PrintMXZD switches to MXSelectedPrint and PrintHZZD keeps only
        /// checked entries.
        /// </summary>
        private bool _IsSelectedPrint;
        /// <summary>
        /// 是否选择打印
        /// </summary>
        public bool IsSelectedPrint
        {
            get
            {
                return _IsSelectedPrint;
            }
            set
            {
                _IsSelectedPrint = value;
                RaisePropertyChanged("IsSelectedPrint");
            }
        }

        /// <summary>
        /// Set once in the constructor from the hotel version; QueryInfo(1) reads it to turn
        /// IsHiddenSTAccounts on after each account load.
        /// </summary>
        private bool _IsShowSTPrint;
        /// <summary>
        /// 是否显示ST打印
        /// </summary>
        public bool IsShowSTPrint
        {
            get
            {
                return _IsShowSTPrint;
            }
            set
            {
                _IsShowSTPrint = value;
                RaisePropertyChanged("IsShowSTPrint");
            }
        }

        /// <summary>
        /// 是否隐藏账务｛团队，转账，拆账，归并｝
        /// </summary>
        private bool _IsHiddenSTAccounts;

        /// <summary>
        /// Changing this through the setter is what triggers the filter in Changed. The setter
        /// raises even for an unchanged value, so setting true twice filters the already-filtered
        /// list again, which removes nothing more.
        /// </summary>
        public bool IsHiddenSTAccounts
        {
            get
            {
                return _IsHiddenSTAccounts;
            }
            set
            {
                _IsHiddenSTAccounts = value;
                RaisePropertyChanged("IsHiddenSTAccounts");
            }
        }

        /// <summary>
        /// The getter creates the collection lazily, so the property never returns null;
        /// QueryInfo(1) replaces it with a copy of each freshly loaded list.
        /// </summary>
        private ObservableCollection<Accounts> _thAccounts;
        /// <summary>
        /// 账务副本
        /// </summary>
        public ObservableCollection<Accounts> ThAccountsListCopy
        {
            get
            {
                return _thAccounts ?? (_thAccounts = new ObservableCollection<Accounts>());
            }
            set
            {
                _thAccounts = value;
            }
        }

        private Accounts _ByReportSelectionAcount;

        /// <summary>
        /// Entry matched from the report parameters in QueryInfo(1); it stays null outside report
        /// mode or when no entry matches.
        /// </summary>
        public Accounts ByReportSelectionAcount
        {
            get
            {
                return _ByReportSelectionAcount;
            }
            set
            {
                _ByReportSelectionAcount = value;
                RaisePropertyChanged("ByReportSelectionAcount");
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Loads one part of the order by index: 0 reloads related orders synchronously on the
        /// calling thread, 1 loads accounts and totals, 2 the check-in log, both through LoadData;
        /// any other index does nothing.
        /// </summary>
        public void QueryInfo(int index)
        {
            switch (index)
            {
                case 0:
                    // Clearing the old list first notifies anything bound to it before the
                    // property is pointed at the new list from the service.
                    SelectOrders.RelaOrdersList.Clear();
                    SelectOrders.RelaOrdersList = ServiceConnect.UserConnect.QueryAllTUOrderRelaPage(new TUOrderRela { RelaCode = SelectOrders.RelaCode }).List;
                    // The related order whose number equals the current order's becomes
                    // SelectRelaOrders; MXSelectedPrint later reads its remark.
                    SelectOrders.SelectRelaOrders = SelectOrders.RelaOrdersList.FirstOrDefault(x => x.OrderNo == SelectOrders.OrderNo);

                    // Copies the relation record's SalesMan onto its UOrder.Salesman, so code
                    // reading the order model sees the same salesman.
                    SelectOrders.SelectRelaOrders.UOrder.Salesman = SelectOrders.SelectRelaOrders.SalesMan;
                    break;
                case 1:
                    Action action1 = () =>
                    {
                        // An InvoicState of "2" disables all three print flags; any other value,
                        // null included, enables them.
                        if (SelectOrders.InvoicState == "2")
                        {
                            PrintBillEnabled = false;
                            PrintHZZDEnabled = false;
                            PrintZHZDEnabled = false;
                        }
                        else
                        {
                            PrintBillEnabled = true;
                            PrintHZZDEnabled = true;
                            PrintZHZDEnabled = true;
                        }
                        // The bound list is replaced, not cleared: this runs on the worker thread.
                        SelectOrders.ThAccountsList = GetAccounts(SelectOrders); // 获取账务和余额
                        // Every loaded entry starts checked, so in selected-print mode the whole
                        // list prints until the user unchecks something.
                        foreach (var ac in SelectOrders.ThAccountsList)
                        {
                            ac.IsCheck = true;
                        }
                        // The snapshot is taken before IsHiddenSTAccounts is set below; the
                        // reverse order would save the filtered list, and turning the filter off
                        // could no longer bring back hidden entries.
                        ThAccountsListCopy = SelectOrders.ThAccountsList.Copy();
                        #region 整合接口
                        // Setting true fires Changed, which filters the list just loaded; when
                        // IsShowSTPrint is false nothing is filtered here.
                        if (IsShowSTPrint) { IsHiddenSTAccounts = true; }
                        #endregion

                        // Report mode only: the first entry whose BusinessType matches and whose
                        // ConsumeTime has the same string form as the report's is selected and
                        // marked IsLightRow.
                        if (_bpm != null)
                        {
                            ByReportSelectionAcount = SelectOrders.ThAccountsList.FirstOrDefault(x => x.BusinessType == _bpm.BusinessType && x.ConsumeTime.ToString() == _bpm.ConsumeTime.Value.ToString());
                            if (ByReportSelectionAcount != null)
                            {
                                ByReportSelectionAcount.IsLightRow = true;
                            }
                        }
                    };
                    LoadData(action1);
                    break;
                case 2:
                    // The log is fetched on the worker; only the rebuild of TuCheckInLogList goes
                    // to the UI thread.
                    Action actionLoadData = () =>
                       {
                           TUCheckInLog cc = new TUCheckInLog();
                           cc.OrderNo = SelectOrders.OrderNo;
                           var list = ServiceConnect.UserConnect.SearchUCheckInLog(cc);
                           // The bound list is changed on the UI thread (this runs on the worker).
                           System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                           {
                           // Cleared and refilled item by item, so the bound list keeps its
                           // identity and gets one notification per added row.
                           SelectOrders.TuCheckInLogList.Clear();
                           foreach (var item in list.List)
                           {
                               // Each row is a fresh TUCheckInLog holding only the fields copied
                               // below; BusinessType is converted by
                               // Logtype.GetBusinesstypeByChinesse and the creator goes into Name.
                               TUCheckInLog model = new TUCheckInLog();
                               model.BusinessType = Logtype.GetBusinesstypeByChinesse(item.BusinessType);
                               model.BusinessDetail = item.BusinessDetail;
                               model.CreateTime = item.CreateTime;
                               model.Name = item.Creater;
                               model.Id = item.Id;
                               model.Ip = item.Ip;
                               model.IsChanged = item.IsChanged;
                               model.IsDeleted = item.IsDeleted;
                               model.Price = item.Price;

                               SelectOrders.TuCheckInLogList.Add(model);
                           }
                           }));
                       };
                    LoadData(actionLoadData);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="action"></param>
        private void LoadData(Action action)
        {
            // IsBusy is set before the work starts and cleared only by the second delegate handed
            // to AsyncLoadData.
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                action.Invoke();
            }, () =>
                {
                    IsBusy = false;
                });
        }
        /// <summary>
        /// 得到账务
        /// </summary>
        /// <param name="SelectOrders"></param>
        /// <returns></returns>
        private ObservableCollection<Accounts> GetAccounts(OrderQueryModel SelectOrders)
        {
            // Starts empty and is replaced by one SearchHAccountsAndBalance call per branch; each
            // branch also sets both totals from that call's OrderAccount, always passing "#" as
            // the second argument.
            var accountList = new ObservableCollection<Accounts>();
            var balanceMode = new BalanceMode<Accounts>();
            // InState "6" takes precedence over GroupMark: such an order is queried by its own
            // number plus RelaCode and keeps Zsk unreduced.
            if (SelectOrders.InState == "6")
            {
                balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = SelectOrders.UOrder.OrderNo, RelaCode = SelectOrders.RelaCode }, "#"); //结账的单子
                accountList = balanceMode.List;
                ConsumeTotalCost = balanceMode.OrderAccount.Zxf;
                ReceivableTotalCost = balanceMode.OrderAccount.Zsk;
            }
            else
            {
                // GroupMark "1" orders, and GroupMark "2" orders with MainMark "1", are queried by
                // RelaCode alone, so the list covers every order under that code; others are
                // queried by their own number, passed as both No and RelatedOrderNo.
                switch (SelectOrders.GroupMark)
                {
                    case "1":
                        {
                            balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { RelaCode = SelectOrders.RelaCode }, "#");
                            accountList = balanceMode.List;
                            ReceivableTotalCost = balanceMode.OrderAccount.Zsk;
                            ConsumeTotalCost = balanceMode.OrderAccount.Zxf;
                        }
                        break;
                    case "2":
                        {
                            if (SelectOrders.MainMark == "1")
                            {
                                balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { RelaCode = SelectOrders.RelaCode }, "#");
                                accountList = balanceMode.List;
                                ConsumeTotalCost = balanceMode.OrderAccount.Zxf;
                                // For GroupMark "2" the receivable leaves out OtherReceivables:
                                // Zsk 500 with OtherReceivables 200 gives 300. If either value is
                                // null, the nullable subtraction gives null.
                                ReceivableTotalCost = balanceMode.OrderAccount.Zsk - balanceMode.OrderAccount.OtherReceivables;
                            }
                            else
                            {
                                balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = SelectOrders.UOrder.OrderNo, RelatedOrderNo = SelectOrders.UOrder.OrderNo }, "#");
                                accountList = balanceMode.List;
                                ConsumeTotalCost = balanceMode.OrderAccount.Zxf;
                                ReceivableTotalCost = balanceMode.OrderAccount.Zsk - balanceMode.OrderAccount.OtherReceivables;
                            }
                        }
                        break;
                    default:
                        balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts { No = SelectOrders.UOrder.OrderNo, RelatedOrderNo = SelectOrders.UOrder.OrderNo }, "#");
                        accountList = balanceMode.List;
                        ConsumeTotalCost = balanceMode.OrderAccount.Zxf;
                        ReceivableTotalCost = balanceMode.OrderAccount.Zsk;
                        break;
                }
            }
            // Tagging happens before the list is returned and bound, using the related orders that
            // QueryInfo(0) loaded.
            SetBillState(accountList, SelectOrders);

            return accountList;
        }


        /// <summary>
        /// When the order itself has InState "6", every entry gets "反结账". Otherwise each related
        /// order tags the entries whose No equals its OrderNo: "反结账" if that order has InState "6",
        /// "原账" for any other state. Entries that match no related order keep their BillState.
        /// </summary>
        private void SetBillState(ObservableCollection<Accounts> accountList, OrderQueryModel selection)
        {
            try
            {
                if (selection.InState == "6")
                {
                    // ToList snapshots the collection so List.ForEach can be used on it.
                    accountList.ToList().ForEach(x => { x.BillState = "反结账"; });
                }
                else
                {
                    // RelaOrdersList is read from the SelectOrders property, not from the
                    // selection argument, so it depends on QueryInfo(0) having filled it; an empty
                    // list tags nothing.
                    SelectOrders.RelaOrdersList.ToList().ForEach(m =>
                    {
                        if (m.InState == "6")
                        {
                            accountList.ToList().ForEach(x => { if (x.No == m.OrderNo) { x.BillState = "反结账"; } });
                        }
                        else
                        {
                            accountList.ToList().ForEach(x => { if (x.No == m.OrderNo) { x.BillState = "原账"; } });
                        }
                    });
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The departure shown on prints: InState "3" uses UOrder.DueCheckOutTime and any other
        /// state uses the order's OutTime; either can be null.
        /// </summary>
        public DateTime? GetDepartureTime(OrderQueryModel order)
        {
            if (order.InState == "3")
            {
                return order.UOrder.DueCheckOutTime;
            }
            else
            {
                return order.OutTime;
            }
        }




        #endregion






        /// <summary>
        /// Stops a print, with a message, only in selected-print mode when no entry is checked. All
        /// is true on an empty list, so an empty account list also stops it. Outside selected-print
        /// mode printing always goes ahead.
        /// </summary>
        private bool hasSelections()
        {
            if (IsSelectedPrint)
            {
                if (SelectOrders.ThAccountsList.All(x => !x.IsCheck))
                {
                    CustomShowMessage.ShowMessage("提示：", new EventHandlerArgs { Message = "请先选择账务再打印！" });

                    return false;
                }

                return true;
            }

            return true;
        }


        /// <summary>
        /// A new DelegateCommand is built on each read of the property, and its CanExecute always
        /// returns true, so the command itself never disables the button.
        /// </summary>
        public DelegateCommand BillPrintCommand
        {
            get
            {
                return new DelegateCommand(ExecBillPrint, CanExecBillPrint);
            }
        }

        /// <summary>
        /// 非打印账单按钮事件
        /// </summary>
        private void ExecBillPrint()
        {
            // Prints the detail bill for the current order; PrintMXZD decides between the selected
            // and the full form.
            PrintMXZD(SelectOrders);
        }

        private bool CanExecBillPrint()
        {
            return true;
        }


        /// <summary>
        /// 打印明细账单
        /// </summary>
        /// <param name="selectOrders"></param>
        private void PrintMXZD(OrderQueryModel selectOrders)
        {
            //获取定制打印的类型
            string customedPrintFormat = LocalConfigProperties.GetLocalSettingCustomizedListType();
            // The locally configured format "PrintBTD" takes precedence over everything else here,
            // IsSelectedPrint included: a team summary from CommonSummaryBill prints under fixed
            // invoice and document names, and the method returns.
            if (customedPrintFormat.Equals("PrintBTD"))
            {
                TeamSummarizingPrintModelS bkmodel = CommonSummaryBill.GetTeamSummary(selectOrders);
                bkmodel.InvoiceName = "旅客退房结账单";
                bkmodel.DocName = "SummaryByBusinessDoc";

                PrintDocument.CommonPrintNew.Print(bkmodel, new SummarizingRendererNew());
                return;
            }


            // Selected-print mode builds the bill locally from checked entries; otherwise the
            // server assembles the whole detail bill.
            if (IsSelectedPrint)
            {
                MXSelectedPrint();
            }
            else
            {
                DetailBillPrintModelS dp;
                var ishavemxzd = false;
                // InState "6" orders pass true as ishavemxzd; all others pass false.
                if (selectOrders.InState == "6")
                {
                    ishavemxzd = true;
                }
                // MainMark "1" requests the "TEAMMXZD" layout with an empty format, ignoring the
                // local format; every other order requests "MXZD" and passes the configured format
                // on.
                if (selectOrders.MainMark == "1")
                {
                    //团队打印
                    dp = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(selectOrders.RelaCode, User.GetUser().HotelCode, "TEAMMXZD", selectOrders.OrderNo, 1, ishavemxzd, "");
                }
                else
                {
                    //散房打印
                    dp = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(selectOrders.RelaCode, User.GetUser().HotelCode, "MXZD", selectOrders.OrderNo, 1, ishavemxzd, customedPrintFormat);
                }

                PrintDocument.CommonPrintNew.Print(dp, new DetailBillRendererNew());
            }
        }

        /// <summary>
        /// 选择账务打印明细账单
        /// </summary>
        private void MXSelectedPrint()
        {
            if (!hasSelections())
            {
                return;
            }

            // The order header is completed before printing: marks and RelaCode, departure from
            // GetDepartureTime, and the remark from SelectRelaOrders, which QueryInfo(0) has to
            // have set.
            OrderAccountsModel newOrder = SelectOrders.UOrder;
            newOrder.MainMark = SelectOrders.MainMark;
            newOrder.GroupMark = SelectOrders.GroupMark;
            newOrder.RelaCode = SelectOrders.RelaCode;
            newOrder.OutTime = GetDepartureTime(SelectOrders);
            newOrder.Remark = SelectOrders.SelectRelaOrders.UOrder.Remark;
            short? jiange = SelectOrders.RoompriceSecrecy;

            // Only checked entries, in list order, go to PrintAccounts2Common.MXSelectedPrint,
            // which builds the model for DetailBillRendererNew.
            var checkedAccounts = SelectOrders.ThAccountsList.Where(x => x.IsCheck).ToList();
            var printmodel = Common.Print.PrintAccounts2Common.MXSelectedPrint(newOrder, checkedAccounts, jiange); //新版调用

            PrintDocument.CommonPrintNew.Print(printmodel, new DetailBillRendererNew());
        }

        /// <summary>
        /// Summary bill command: it calls PrintHZZD with flag 1 and, like the other commands here,
        /// is rebuilt on each read and can always execute.
        /// </summary>
        public DelegateCommand PrintHZZDCommand
        {
            get
            {
                return new DelegateCommand(ExecPrintHZZD, CanExecPrintHZZD);
            }
        }
        private void ExecPrintHZZD()
        {
            PrintHZZD(SelectOrders, 1);
        }
        private bool CanExecPrintHZZD()
        {
            return true;
        }
        /// <summary>
        /// Set in QueryInfo(1) together with the other print flags: false when the order's
        /// InvoicState is "2", true otherwise.
        /// </summary>
        private bool _PrintHZZDEnabled;
        public bool PrintHZZDEnabled
        {
            get
            {
                return _PrintHZZDEnabled;
            }
            set
            {
                _PrintHZZDEnabled = value;
                RaisePropertyChanged("PrintHZZDEnabled");
            }
        }
        /// <summary>
        /// Categorized bill command: the same PrintHZZD path with flag 2.
        /// </summary>
        public DelegateCommand PrintZHZDCommand
        {
            get
            {
                return new DelegateCommand(ExecPrintZHZD, CanExecPrintZHZD);
            }
        }
        private void ExecPrintZHZD()
        {
            PrintHZZD(SelectOrders, 2);
        }
        private bool CanExecPrintZHZD()
        {
            return true;
        }
        private bool _PrintZHZDEnabled;
        public bool PrintZHZDEnabled
        {
            get
            {
                return _PrintZHZDEnabled;
            }
            set
            {
                _PrintZHZDEnabled = value;
                RaisePropertyChanged("PrintZHZDEnabled");
            }
        }


        #region 打印汇总账单
        /// <summary>
        /// 打印汇总账单
        /// </summary>
        /// <param name="selectOrders">房态单个对象</param>
        /// <param name="flag">标记1表示汇总账单，2表示分类账单</param>
        /// 一个选中对象可能对应多个单
        private void PrintHZZD(OrderQueryModel selectOrders, int flag)
        {
            // The selection check runs before the PrintHKS redirect, so an empty selection in
            // selected-print mode stops both paths.
            if (!hasSelections())
            {
                return;
            }

            string customedPrintFormat = LocalConfigProperties.GetLocalSettingCustomizedListType();

            // The "PrintHKS" format prints the detail bill instead of any summary, through
            // PrintMXZD and its own format checks.
            if (customedPrintFormat.Equals("PrintHKS"))
            {
                PrintMXZD(selectOrders);
                return;
            }

            // The header fields assigned to newOrder below, from totals to times, are what the
            // print model reads later.
            OrderAccountsModel newOrder = selectOrders.UOrder;
            decimal? unionZxf;
            decimal? unionZsk;
            List<BillInfo> billInfoList = new List<BillInfo>(); //打印项目列表
            List<BillInfo> midBillInfoList = new List<BillInfo>(); //打印项目列表中间列表

            // Collects the Id of every printed entry for hzzd.DataID.
            var relatedNoList = new List<string>();
            #region 基本信息
            THAccounts at = new THAccounts();
            // p becomes the order-source line, RoomNolist the room list, and s the single-room
            // price string that only the per-room layout prints; count is the number of distinct
            // rooms.
            string p = null;
            var RoomNolist = (string)null;
            string s = null;
            // Running sums filled by the account loop: room charges, cash refunds, and the other
            // total from three settlement types.
            decimal roommoney = 0;
            var count = 0;
            decimal Xjtk = 0M;
            decimal othertatol = 0M; //其他总计
            #endregion

            // The team record for the RelaCode, or null; it supplies team times, the MaleCode
            // filter and the PublicPay name.
            var team = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = selectOrders.RelaCode }).FirstOrDefault();
            bool hasTeamTitle = false; //根据产品要求，6.2的汇总账单，当是团队的情况下添加标题总账务

            // 多个选中
            switch (selectOrders.GroupMark)
            {
                // For GroupMark "1", Zxf and Zsk are summed over every balance row for the
                // RelaCode, and the room list is built from the loaded accounts.
                case "1":
                    at.RelaCode = selectOrders.RelaCode;
                    unionZxf = 0m;
                    unionZsk = 0m;
                    ServiceConnect.HotelConnect.SelectHAccountsYuee(new THAccounts { RelaCode = selectOrders.RelaCode }).ToList().ForEach(x =>
                    {
                        unionZxf = unionZxf + x.Zxf;
                        unionZsk = unionZsk + x.Zsk;
                    });
                    newOrder.Zxf = unionZxf;
                    newOrder.Zsk = unionZsk;

                    p = "联房:" + selectOrders.RelaCode;
                    // Distinct non-null room numbers, each followed by a space: rooms 101, 101,
                    // 102 give "101 102 " and a count of 2.
                    SelectOrders.ThAccountsList.Select(m => m.RoomNo).Distinct().Where(c => c != null).ToList().ForEach(x =>
                        {
                            RoomNolist = RoomNolist + x + " ";
                            count++;
                        });
                    break;
                case "2":
                    at.RelaCode = selectOrders.RelaCode;
                    // MainMark "1" sets the team header. Team templates and renderer are then
                    // chosen later, times come from the team record, and blank room numbers are
                    // skipped too.
                    if (selectOrders.MainMark == "1")
                    {
                        hasTeamTitle = true;
                        //team
                        at.RelaCode = selectOrders.RelaCode;
                        newOrder.CheckInTime = team.InTime;
                        newOrder.DueCheckOutTime = team.OutTime;
                        SelectOrders.ThAccountsList.Select(m => m.RoomNo).Distinct().Where(c => !string.IsNullOrWhiteSpace(c)).ToList().ForEach(x =>
                        {
                            RoomNolist = RoomNolist + x + " ";
                            count++;
                        });
                    }
                    else
                    {
                        // 不是team
                        at.No = newOrder.OrderNo;
                        // Other GroupMark "2" orders query by their own order number; the room
                        // list is just this order's room and s is its price.
                        at.RelaCode = selectOrders.RelaCode;
                        RoomNolist = newOrder.RoomNo;
                        s = newOrder.Price.ToString();
                    }
                    // Both GroupMark "2" paths label the source "团队:" followed by the RelaCode.
                    p = "团队:" + selectOrders.RelaCode;
                    break;
                default:
                    // Orders of any other GroupMark print as one room, with their own number and
                    // price.
                    at.No = newOrder.OrderNo;
                    at.RelaCode = selectOrders.RelaCode;
                    RoomNolist = newOrder.RoomNo;
                    s = newOrder.Price.ToString();
                    break;
            }

            // Starts from ThAccountsList as it currently stands, so an active ST filter has
            // already removed entries. Selected-print mode keeps only checked entries; otherwise
            // PrintAccounts2Common.FilterAccountsByST is applied.
            List<Accounts> jiezhanglist = SelectOrders.ThAccountsList.ToList();
            if (IsSelectedPrint)
            { // 选择账务
                jiezhanglist = jiezhanglist.Where(x => x.IsCheck).ToList();
            }
            else
            {
                jiezhanglist = PrintAccounts2Common.FilterAccountsByST(jiezhanglist);
            }

            var billccounts = new List<Accounts>();
            // InState "6" orders print every chosen entry with no further filtering, and the room
            // list and price are reset to the order's own, even for group orders.
            if (selectOrders.InState == "6")
            {
                billccounts = jiezhanglist;
                RoomNolist = newOrder.RoomNo;
                s = newOrder.Price.ToString();
            }
            else
            {
                // For orders not in InState "6", GroupMark "2" narrows the list further, and every
                // such list then passes through CommIsPrintChongTiao.IsPrintChongTiao before
                // totals are taken.
                if (selectOrders.GroupMark == "2")
                {
                    if (IsSelectedPrint)
                    {
                        billccounts = jiezhanglist;
                    }
                    else
                    {
                        // A team header without selection drops entries of types "YW-JS-GZ-GFC"
                        // and "YW-JS-GZ-GFR" and any type starting with "YW-JS-DJ".
                        if (selectOrders.MainMark == "1")
                        {
                            billccounts = jiezhanglist.Where(x => x.BusinessType != "YW-JS-GZ-GFC" && x.BusinessType != "YW-JS-GZ-GFR" && !x.BusinessType.StartsWith("YW-JS-DJ")).ToList();
                        }
                        else
                        {
                            billccounts = jiezhanglist;
                            // Member orders of a team whose MaleCode is not "003" drop entries
                            // whose type starts with any ProjectCode linked to that code, one code
                            // at a time, and then "YW-JS-GZ-GFR" entries; a null team skips this
                            // step.
                            if (team != null && team.MaleCode != "003")
                            {
                                TUProjectRela protela = new TUProjectRela();
                                protela.ModelCode = team.MaleCode;
                                var proelasList = ServiceConnect.UserConnect.SearchUProjectRela(protela);
                                foreach (var itemProrela in proelasList)
                                {
                                    billccounts = billccounts.Where(x => !x.BusinessType.StartsWith(itemProrela.ProjectCode)).ToList();
                                }
                                billccounts = billccounts.Where(x => x.BusinessType != "YW-JS-GZ-GFR").ToList();
                            }
                        }
                    }
                }
                else
                {
                    billccounts = jiezhanglist;
                }

                (billccounts) = CommIsPrintChongTiao.IsPrintChongTiao(billccounts);
            }

            // Totals on newOrder are recomputed from the printed entries only, replacing what the
            // group branch or UOrder held; Ye becomes SelectedAccountsBlance, which prints as
            // Balance.
            var balance = PrintAccounts2Common.GetSelectedAccoutsBalance(billccounts);
            newOrder.Zxf = balance.Zxf;
            newOrder.Zsk = balance.Zsk;
            newOrder.Sp = balance.Sp;
            newOrder.ExistDeposit = balance.ExistDeposit;
            newOrder.Unit = balance.Unit;
            newOrder.Medi = balance.Medi;
            newOrder.SelectedAccountsBlance = balance.Ye;
            string businessname = null;
            // OtherTotal sums the Money of "YW-JS-GZ-GFR", "YW-JS-GZ-GRC" and "YW-JS-GZ-THIRD"
            // entries: amounts of 100 and 50 give "150".
            billccounts.Where(x => x.BusinessType == "YW-JS-GZ-GFR" || x.BusinessType == "YW-JS-GZ-GRC" || x.BusinessType == "YW-JS-GZ-THIRD").ToList().ForEach(a =>
            {
                othertatol += a.Money.Value;
            });

            #region 打印业务
            TeamSummarizingPrintModelS hzzd = new TeamSummarizingPrintModelS();
            // The template code follows the flag and the team header: flag 1 asks for "HZZD" or
            // "TEAMHZZD", flag 2 for "ZHZD" or "TEAMZHZD".
            if (flag == 1)
            {
                if (hasTeamTitle)
                {
                    hzzd = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "TEAMHZZD");
                }
                else
                {
                    hzzd = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "HZZD");
                }
            }
            else if (flag == 2)
            {
                if (hasTeamTitle)
                {
                    hzzd = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "TEAMZHZD");
                }
                else
                {
                    hzzd = ServiceConnect.HotelConnect.GetTeamSummarizingDataSource(null, User.GetUser().HotelCode, "ZHZD");
                }
            }

            // A template with CanPrint 0 ends the method silently, with nothing printed and no
            // message.
            if (hzzd.CanPrint == 0)
            {
                return;
            }

            decimal reckontotalYj = 0; //押金
            List<BillInfoS> midBillInfoListS = new List<BillInfoS>(); //打印项目列表中间列表

            ServiceConnect.RoomConnect.SearchRRoom(new TRRoom());
            ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());

            #region 修改账务职称避免重复
            // Builds one row per entry with its display name, quantity, money, date and room
            // nights, and adds up room charges, cash refunds and deposits along the way.
            billccounts.ForEach(a =>
            {
                decimal? reckonTotal = 0;
                // Any type containing "YW-SR-FF" is named "房费" and adds to the room total. Only
                // with the "PrintXFJ" format does "YW-SR-FF-JCF" get its own name and do types
                // other than "YW-SR-FF-FFZK" carry their money as the row's RoomPrice.
                if (a.BusinessType.Contains("YW-SR-FF"))
                {
                    businessname = "房费";
                    roommoney += (decimal)a.Money;
                    if (customedPrintFormat.Equals("PrintXFJ"))
                    {
                        if (a.BusinessType == "YW-SR-FF-JCF")
                        {
                            businessname = "加床费";
                        }
                        else if (!(a.BusinessType == "YW-SR-FF-FFZK"))
                        {
                            reckonTotal = reckonTotal + a.Money;
                        }
                    }
                }
                // The checks run in order, so a "YW-SR-XF-PC" type first takes its BusinessName
                // and is then renamed "赔偿". Types containing neither "YW-SR-FF" nor "YW-SR-XF"
                // keep BusinessName, so every entry gets a name and none inherits the previous
                // row's.
                if (a.BusinessType.Contains("YW-SR-XF"))
                {
                    businessname = a.BusinessName;
                }
                if (a.BusinessType.Contains("YW-SR-XF-PC"))
                {
                    businessname = "赔偿";
                }
                // Only the exact type "YW-JS-TK-XJ" counts toward Xjtk, which prints as both
                // Invoice and OutMoney.
                if (a.BusinessType == "YW-JS-TK-XJ")
                {
                    Xjtk = Xjtk + (decimal)a.Money;
                }
                if (!a.BusinessType.Contains("YW-SR-FF") && !a.BusinessType.Contains("YW-SR-XF"))
                {
                    businessname = a.BusinessName;
                }
                // Time holds only the date, so flag 1 grouping merges the same item on the same
                // day; Days is 0 when RoomNightNo is null.
                BillInfoS biltemp = new BillInfoS { RoomNo = a.RoomNo, BusinessItem = businessname, Count = a.Num.ToString(), Payment = a.Money, Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd"), Days = a.RoomNightNo ?? 0, RoomPrice = reckonTotal };
                midBillInfoListS.Add(biltemp);

                relatedNoList.Add(a.Id.ToString());
                // Any type containing "YW-JS-YJ" adds to the deposit sum, which prints as
                // TotalReceipts only in the per-room layout.
                if (a.BusinessType.Contains("YW-JS-YJ"))
                {
                    reckontotalYj = reckontotalYj + (decimal)a.Money;
                }
            });
            #endregion

            List<BillInfoS> billInfoListS = new List<BillInfoS>(); //打印项目列表

            bool showEachRoom = false;
            // The "PrintBTD" format switches the categorized bill to a per-room layout; the
            // summary bill ignores it.
            if (customedPrintFormat.Equals("PrintBTD"))
            {
                showEachRoom = true;
            }
            if (flag == 1)
            { //汇总账单
                // Flag 1 groups rows by date and item and adds up money and counts parsed from
                // their strings: two "房费" rows of 200 each on one day become one row with count 2
                // and 400.
                midBillInfoListS.GroupBy(x => new { x.Time, x.BusinessItem }).Select(h => new { h.Key.Time, h.Key.BusinessItem, count = h.Sum(l => Convert.ToInt32(l.Count)), money = h.Sum(l => l.Payment) }).ToList().ForEach(a =>
                {
                    BillInfoS bis = new BillInfoS { BusinessItem = a.BusinessItem, Count = a.count.ToString(), Payment = a.money, Time = a.Time };
                    billInfoListS.Add(bis);
                });
            }
            else if (flag == 2)
            { //分类账单             
                // Flag 2 groups by item alone, with no date, and sums room nights and RoomPrice;
                // this list is built unless the per-room layout is on for a non-team order.
                if (!showEachRoom || hasTeamTitle)
                {
                    midBillInfoListS.GroupBy(x => new { x.BusinessItem }).Select(h => new { h.Key.BusinessItem, count = h.Sum(l => Convert.ToInt32(l.Count)), money = h.Sum(l => l.Payment), days = h.Sum(l => l.Days), totalRoomPrice = h.Sum(l => l.RoomPrice) }).ToList().ForEach(a =>
                        {
                            BillInfoS bis = new BillInfoS { BusinessItem = a.BusinessItem, Count = a.count.ToString(), Payment = a.money, Time = null, Days = a.days, RoomPrice = a.totalRoomPrice };
                            billInfoListS.Add(bis);
                        });
                }
                // The per-room layout adds rows grouped by room and item; for a team header both
                // groupings land in the same list, by-item rows first.
                if (showEachRoom)
                {
                    midBillInfoListS.GroupBy(x => new { x.RoomNo, x.BusinessItem }).Select(h => new { h.Key.RoomNo, h.Key.BusinessItem, count = h.Sum(l => Convert.ToInt32(l.Count)), money = h.Sum(l => l.Payment), days = h.Sum(l => l.Days) }).ToList().ForEach(a =>
                        {
                            BillInfoS bis = new BillInfoS { RoomNo = a.RoomNo, BusinessItem = a.BusinessItem, Count = a.count.ToString(), Payment = a.money, Time = null, Days = a.days };
                            billInfoListS.Add(bis);
                        });
                }
            }
            // PublicPay is filled only for MainMark "1" when a team was found: it is the name of
            // the first TUMaleModel whose Code is the team's MaleCode.
            hzzd.PublicPay = selectOrders.MainMark == "1" ? (team != null ? ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel { Code = team.MaleCode }).First().Name : null) : null;
            hzzd.TeamName = newOrder.Name;
            hzzd.Arrival = newOrder.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm");
            // Uses the same InState rule as the detail bill; a null departure leaves the field
            // null through the ?. operator.
            hzzd.Departure = GetDepartureTime(SelectOrders)?.ToString("yyyy-MM-dd HH:mm");
            hzzd.ConsumeList = billInfoListS;
            hzzd.BillNo = newOrder.OrderNo; //账单码
            hzzd.RoomMoney = roommoney.ToString(); //现房价格
            hzzd.Deposit = newOrder.ExistDeposit.ToString(); //账户余额
            hzzd.Invoice = Xjtk.ToString(); //发票金额 == 现金退款
            // GuaMoney adds Medi and Unit from the recomputed balance; if either is null the
            // nullable sum is null and prints as an empty string.
            hzzd.GuaMoney = (newOrder.Medi + newOrder.Unit).ToString();
            var hotel = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = User.GetUser().HotelCode }).FirstOrDefault();
            hzzd.BookTel = hotel.ReserveTel; // 服务电话
            hzzd.Address = hotel.Address; // 地址
            hzzd.Cashier = User.GetUser().Name;
            hzzd.OrderSocuce = p;
            hzzd.RoomCount = count.ToString();
            // Total consumption is room charges plus Sp, with a null Sp counted as zero: 600 and
            // 150 give "750".
            hzzd.TotalConsumption = (roommoney + (newOrder.Sp ?? 0)).ToString();
            hzzd.TotalReceipts = newOrder.Zsk.Value.ToString();

            #region 打印会员信息

            TUMember tumember = new TUMember();
            // Without a member account number an empty TUMember is used, as it is when the lookup
            // finds nothing, so the fields read null and show "0".
            if (!string.IsNullOrWhiteSpace(newOrder.MemberAccNo))
            {
                tumember = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = newOrder.MemberAccNo }).FirstOrDefault() ?? new TUMember();
            }
            // Balance and points appear only when MarketType equals Common.Constants.KYHY;
            // otherwise both stay null.
            hzzd.VipCardBalance = newOrder.MarketType == Common.Constants.KYHY ? (tumember.ConsumeMoney == null ? "0" : tumember.ConsumeMoney.ToString()) : null; // 会员卡余额 
            hzzd.AvailablePoints = newOrder.MarketType == Common.Constants.KYHY ? (tumember.RemainPoint == null ? "0" : tumember.RemainPoint.ToString()) : null;

            hzzd.CustomerNew = PrintAccounts2Common.SetCustomerNewInfor(newOrder, tumember);

            #endregion

            var pricemodel = selectOrders.RoompriceSecrecy;
            hzzd.RoomNoList = RoomNolist;
            hzzd.Roomprice = newOrder.Price.HasValue ? newOrder.Price.Value.ToString() : string.Empty;
            hzzd.OtherMoney = newOrder.Sp.ToString();
            hzzd.OutMoney = Xjtk.ToString();
            hzzd.OtherTotal = othertatol.ToString();
            hzzd.DataID = relatedNoList;
            hzzd.Balance = newOrder.SelectedAccountsBlance.Value.ToString();
            hzzd.OrderRemark = newOrder.Remark;

            // Prices are masked with "*" when RoompriceSecrecy is 1 or the order has MainMark "1".
            // && binds tighter than ||, so the MainMark case masks whatever the secrecy value is.
            if (pricemodel != null && pricemodel == 1 || selectOrders.MainMark == "1")
            {
                hzzd.Roomprice = "*";
                hzzd.TotalPrice = "*";
            }
            else
            {
                // A TotalPrice already supplied with the template is kept; only an empty one is
                // fetched.
                if (string.IsNullOrWhiteSpace(hzzd.TotalPrice))
                {
                    // GroupMark "1" totals by RelaCode. InState "6" orders total by
                    // RelatedOrderNo, except a GroupMark "2" order whose related order has
                    // MainMark "1", which prints "*". All others total by their own order number.
                    if (selectOrders.GroupMark == "1")
                    {
                        hzzd.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", selectOrders.RelaCode).ToString();
                    }
                    else
                    {
                        if (selectOrders.InState == "6")
                        {
                            if (selectOrders.GroupMark == "2")
                            {
                                TUOrderRela reletedorder = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { OrderNo = selectOrders.RelatedOrderNo }).FirstOrDefault();
                                if (reletedorder != null && reletedorder.MainMark == "1")
                                {
                                    hzzd.TotalPrice = "*";
                                }
                                else
                                {
                                    hzzd.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(selectOrders.RelatedOrderNo, "").ToString();
                                }
                            }
                            else
                            {
                                hzzd.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(selectOrders.RelatedOrderNo, "").ToString();
                            }
                        }
                        else
                        {
                            hzzd.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(selectOrders.OrderNo, "").ToString();
                        }
                    }
                }
            }

            // The summary bill and every layout that isn't per-room print here and return; team
            // headers use GroupName as the customer and the team renderer.
            if (!showEachRoom || flag == 1)
            {
                if (hasTeamTitle)
                {
                    hzzd.Customer = newOrder.GroupName;
                    PrintDocument.CommonPrintNew.Print(hzzd, new TeamSummarizingRendererNew()); // 汇总账单团队专用单据
                }
                else
                {
                    PrintDocument.CommonPrintNew.Print(hzzd, new SummarizingRendererNew());
                }
                return;
            }

            // Only the per-room categorized layout gets here. It prints s as the room price, which
            // is null for GroupMark "1" and team-header orders unless InState "6" reset it.
            if (showEachRoom)
            {
                hzzd.Roomprice = s;
            }
            // Receipts are replaced by the deposit sum from the account loop.
            hzzd.TotalReceipts = reckontotalYj.ToString();
            // A template customer of "团队总账务" is replaced by the group name; anything else is
            // replaced by the guest name.
            hzzd.Customer = hzzd.Customer == "团队总账务" ? newOrder.GroupName : newOrder.Name;
            hzzd.BillTime = DateTime.Now;
            hzzd.InvoiceName = "旅客退房结账单";
            hzzd.DocName = "SummaryByBusinessDoc";
            PrintDocument.CommonPrintNew.Print(hzzd, new SummarizingRendererNew());
            #endregion
        }

        #endregion



        #region 补录单据
        public DelegateCommand<object> PrintBillCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecPrintBill, CanExecPrintBill);
            }
        }
        /// <summary>
        /// Prints one receipt for the entry passed as the command parameter, chosen by its
        /// BusinessType prefix; entries of any other type print nothing.
        /// </summary>
        private void ExecPrintBill(object o)
        {
            Accounts value = o as Accounts;

            // Deposit receipt: the data is fetched by entry Id, and the transaction number is
            // shown only for "微信" or "支付宝" payments.
            if (value.BusinessType.StartsWith("YW-JS-YJ"))
            {
                DepositPrintModelS model = new DepositPrintModelS();
                model = ServiceConnect.HotelConnect.GetDepositPrintDataSource(value.Id.ToString(), User.GetUser().HotelCode, true);

                if (value.PayName == "微信" || value.PayName == "支付宝")
                {
                    model.TransactionId = value.CustomAccNo;
                    model.TransactionVisibility = Visibility.Visible;
                }
                else
                {
                    model.TransactionVisibility = Visibility.Collapsed;
                }

                // Printed only when the fetched Deposit text is non-empty; the amount is followed
                // by the text MoneyToString.GetCnString returns for it.
                if (!string.IsNullOrEmpty(model.Deposit))
                {
                    model.Deposit = model.Deposit + MoneyToString.GetCnString(model.Deposit);
                    model.IsPintDescribe = "押金单";
                    model.InvoiceName = "押金单";
                    model.DataID = new List<string> { model.OrderNo };
                    PrintDocument.CommonPrintNew.Print(model, new DepositRenderer());
                }
            }
            else if (value.BusinessType.StartsWith("YW-JS-SK-WXinPay") || value.BusinessType.StartsWith("YW-JS-SK-AliPay"))
            {

                // Collection receipt: fetched by order number and entry Id, then the transaction
                // number, amount text and payment detail are overwritten from the entry.
                var model = ServiceConnect.HotelConnect.GetCollectionDataSource(value.No, User.GetUser().HotelCode, null, 2, (long)value.Id, true);
                model.TransactionId = value.CustomAccNo;
                model.Money = value.Money + MoneyToString.GetCnString(value.Money.ToString());
                model.PayWay = value.BusinessDetail;
                PrintDocument.CommonPrintNew.Print(model, new CollectionRenderer());
            }
            else if (value.BusinessType.StartsWith("YW-JS-TK-WeChatPay") || value.BusinessType.StartsWith("YW-JS-TK-AliPay"))
            {
                // Refunds marked "阿里自助机结账" in BusinessDetail or Remark are refused with a message,
                // and nothing is printed.
                if (value.BusinessDetail.Equals("阿里自助机结账") || "阿里自助机结账".Equals(value.Remark))
                {
                    CustomShowMessage.ShowMessage("提示：", new EventHandlerArgs { Message = "阿里自助机支付宝退款不允许打印！" });
                    return;
                }
                // Refund data is keyed by RichId, not Id; the cashier is replaced by the user
                // matching the entry's Creater when one is found.
                var model = ServiceConnect.HotelConnect.GetRefundDataSource(value.No, User.GetUser().HotelCode, null, 2, (long)value.RichId, true);
                model.RefundId = value.CustomAccNo;
                model.Money = value.Money + MoneyToString.GetCnString(value.Money.ToString());
                model.PayWay = value.BusinessDetail;
                var cashier = ServiceConnect.HotelConnect.SearchHUser(new THUser { UserId = value.Creater });
                if (cashier != null)
                {
                    model.Cashier = cashier;
                }
                PrintDocument.CommonPrintNew.Print(model, new RefundRenderer());
            }
        }

        private bool CanExecPrintBill(object o)
        {
            return true;
        }
        #endregion




        /// <summary>
        /// Single-receipt print flag, set in QueryInfo(1) together with the two summary flags.
        /// </summary>
        private bool _PrintBillEnabled;
        public bool PrintBillEnabled
        {
            get
            {
                return _PrintBillEnabled;
            }
            set
            {
                _PrintBillEnabled = value;
                RaisePropertyChanged("PrintBillEnabled");
            }
        }
    }
}
