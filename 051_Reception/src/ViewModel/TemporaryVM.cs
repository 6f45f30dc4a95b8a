/*
 * Builds and submits a temporary consumption order for a non-resident guest. Each constructor
 * either uses the given order or creates one on the server, and the second constructor also stamps
 * each consumption line with order, shift, creator and default codes while totalling them into the
 * order. SaveHandle turns the added entries (AddAccountsList) and the consumption lines
 * (GoodAccountsList) into THAccounts and sends them by the parking or the plain save call. On
 * success it prints breakfast vouchers or a detail bill. The two delete methods remove a line from
 * one list and move the order's Zsk, Zxf and Ye totals to match, so these totals stay in step with
 * the lists only if removals go through them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Model;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.PrintModel;

namespace Reception.ViewModel
{
    /// <summary>
    /// 暂存
    /// </summary>
    public class TemporaryVM : BaseViewModel
    {
        /// <summary>
        /// 是否停车加暂存
        /// </summary>
        public bool isTCJ = false;    
        /// <summary>
        /// 提交用的早餐券
        /// </summary>
        private TUBreakfastVoucher TU_BREAK_FAST;
        /// <summary>
        /// 选中的订单
        /// </summary>
       private OrderRelaModel _selectOrders;
       /// <summary>
       /// 消费对象
       /// </summary>
       private THAccounts _addHAccounts;
       /// <summary>
       /// 选择的表格
       /// </summary>
       private ObservableCollection<Model.HotelModels.Accounts> _good_Accountses;
       /// <summary>
       /// 原消费数据
       /// </summary>
       private Model.HotelModels.Accounts _selectAccounts;
       /// <summary>
       /// 新增的表格
       /// </summary>
       private ObservableCollection<Model.HotelModels.Accounts> _addAccounts;
       /// <summary>
       /// 新增消息的数据
       /// </summary>
       private Model.HotelModels.Accounts _selectAddAccounts;

       /// <summary>
        /// 订单号
        /// </summary>
        public string orderno = String.Empty;
        
       /// <summary>
       /// 日志管理器
       /// </summary>
       log4net.ILog log = log4net.LogManager.GetLogger(typeof(TemporaryVM));

        /// <summary>
       /// 初始化暂存数据
       /// </summary>
       /// <param name="orderRelaModel">选中的订单</param>
        public TemporaryVM(OrderRelaModel orderRelaModel)
        {
            // With no order passed in, a temporary order is saved on the server and then read back
            // by its number. orderno is set only on this path and stays empty when an order is
            // supplied.
            if (orderRelaModel == null)
            {
                //1.保存一条订单信息
                TUOrderRela tUOrderRela = ServiceConnect.HotelConnect.SaveTemporaryOrder();
                orderno = tUOrderRela.OrderNo;

                // FirstOrDefault yields null if the lookup finds nothing. The SelectOrders getter
                // then hands out a fresh empty OrderRelaModel rather than null.
                orderRelaModel = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela() { OrderNo = tUOrderRela.OrderNo }, null).List.FirstOrDefault();
            }
            
            SelectOrders = orderRelaModel;
        }

       /// <summary>
       /// 刷新账目
       /// </summary>
        public void RefreshAccList()
        {
            // The existing collection is cleared and refilled item by item instead of replaced, so
            // views bound to GoodAccountsList keep the same instance.
            GoodAccountsList.Clear();
            ObservableCollection<Accounts> osAccounts = ServiceConnect.HotelConnect.QueryHAccounts(new THAccounts { RelaCode = SelectOrders.RelaCode });
            // A line is kept only if TransferState, SplitState and MergeState are each neither "0"
            // nor "1". For example, states "2", null and "2" pass, because null differs from "0".
            // Any single state of "0" or "1" drops the line.
            osAccounts.Where((cc) => cc.TransferState != "0" && cc.TransferState != "1"
                                     && cc.SplitState != "0" && cc.SplitState != "1" && cc.MergeState != "0" && cc.MergeState != "1").ToList().ForEach(cc =>
                                                                                                       {
                                                                                                           GoodAccountsList.Add(cc);
                                                                                                       });
        }

       /// <summary>
       /// 初始化暂存数据
       /// </summary>
       /// <param name="orderRelaModel">选中的订单</param>
       /// <param name="goodAccountsList">选中的账单</param>
       /// <param name="tuBreakFastList"> </param>
       public TemporaryVM(OrderRelaModel orderRelaModel, ObservableCollection<Accounts> goodAccountsList, ObservableCollection<TUBreakfastVoucher> tuBreakFastList = null)
       {
           // Same order setup as the single-argument constructor: a missing order is created on
           // the server and re-queried by its number.
           if (orderRelaModel == null)
           {
               //1.保存一条订单信息
               TUOrderRela tUOrderRela = ServiceConnect.HotelConnect.SaveTemporaryOrder();
               orderno = tUOrderRela.OrderNo;

               orderRelaModel = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela() { OrderNo = tUOrderRela.OrderNo }, null).List.FirstOrDefault();
           }
           SelectOrders = orderRelaModel;
           // The caller's collection itself becomes the list, so the stamping below changes the
           // caller's Accounts objects as well.
           GoodAccountsList = goodAccountsList;

           // Zxf is nullable and null plus a number stays null, so it is seeded with 0 before the
           // running sum below.
           if (SelectOrders.UOrder.Zxf == null)
           {
               SelectOrders.UOrder.Zxf = 0;
           }    
           // tuBreakFastList, when given, is indexed with the same i as the accounts, so it needs
           // at least as many items as goodAccountsList. Voucher i gets the same order number,
           // shift and creator as account i.
           for (int i = 0; i < goodAccountsList.Count; i++)
           {
               if (GoodAccountsList[i].Zsk == null)
               {
                   GoodAccountsList[i].Zsk = 0;
               }
               if (GoodAccountsList[i].Zxf == null)
               {
                   GoodAccountsList[i].Zxf = 0;
               }
               // Gets String.Empty when an existing order was passed in, because orderno is filled
               // only when the order is created here.
               GoodAccountsList[i].No = orderno;

               if (tuBreakFastList != null)
               {
                   tuBreakFastList[i].OrderNo = orderno;
               }

               // The shift number is fetched from the server again on each pass of the loop.
               String shiftNo1 = ServiceConnect.HotelConnect.SearchHShiftNo();
               GoodAccountsList[i].ClassNo = shiftNo1;
               if (tuBreakFastList != null)
               {
                   tuBreakFastList[i].ShifNo = shiftNo1;
               }

               GoodAccountsList[i].Creater = Common.User.GetUser().UserId;
               if (tuBreakFastList != null)
               {
                   tuBreakFastList[i].Creater = Common.User.GetUser().UserId;
               }
               // PaymentMethod and WarehouseCode are both the hotel code followed by "000001". For
               // example, hotel code "H01" gives "H01000001".
               GoodAccountsList[i].PaymentMethod = Common.User.GetHotel().HotelCode + "000001";
               GoodAccountsList[i].WarehouseCode = Common.User.GetHotel().HotelCode + "000001";
               // A line whose Money is null makes Zxf null, and it stays null for all later lines.
               // The next step then treats it as 0.
               SelectOrders.UOrder.Zxf = SelectOrders.UOrder.Zxf + GoodAccountsList[i].Money;
           }
           // Ye is the negated total rounded to two places. For example, lines of 12.5 and 7.456
           // give Zxf 19.956 and Ye -19.96. An exact midpoint rounds to even under Math.Round's
           // default.
           SelectOrders.UOrder.Ye = -Math.Round((SelectOrders.UOrder.Zxf ?? 0), 2);
       }

       /// <summary>
       /// 执行保存
       /// </summary>
       /// <param name="flag">保存操作标志</param>
       /// <param name="tuBreakFast">免费早餐券</param>
       /// <param name="pm">停车计费管理表</param>
       /// <returns>是否保存成功</returns>
       public bool SaveHandle(string flag, ObservableCollection<TUBreakfastVoucher> tuBreakFast = null,TUParkingManagement pm=null)
       {
           // At least one consumption line is required. Entries only in AddAccountsList do not
           // allow a submit.
           if (GoodAccountsList.Count > 0)
           {
               // Entries whose BusinessName is exactly 支付宝 (Alipay) or 微信 (WeChat) are left out. A
               // null BusinessName passes the filter.
               IEnumerable<Accounts> osAccountsWxAli = AddAccountsList.Where(x => !"支付宝".Equals(x.BusinessName) && !"微信".Equals(x.BusinessName));
               List<THAccounts> saveaccountlist=new List<THAccounts>();
               foreach (Accounts accounts in osAccountsWxAli)
               {
                   // Each kept added entry is copied field by field into a THAccounts with the
                   // fixed name 非在住客.
                   THAccounts thAccounts = new THAccounts
                                               {
                                                   Id = accounts.Id,
                                                   ArchivesNo = accounts.ArchivesNo,
                                                   Name = "非在住客",
                                                   BusinessDetail = accounts.BusinessDetail,
                                                   BusinessType = accounts.BusinessType,
                                                   ClassNo = accounts.ClassNo,
                                                   ConsumeTime = accounts.ConsumeTime,
                                                   CreateTime = accounts.CreateTime,
                                                   Creater = accounts.Creater,
                                                   CustomAccNo = accounts.CustomAccNo,
                                                   No = accounts.No,
                                                   Num = accounts.Num,
                                                   Page = accounts.Page,
                                                   PaymentMethod = accounts.PaymentMethod,
                                                   Red = accounts.Red,
                                                   RelaCode = accounts.RelaCode,
                                                   Money = accounts.Money,
                                                   Remark = accounts.Remark,
                                                   RoomNightNo = accounts.RoomNightNo,
                                                   RoomNo = accounts.RoomNo,
                                                   SerialNo = accounts.SerialNo,
                                                   VoucherNo = accounts.VoucherNo,
                                                   Flag = accounts.Flag,
                                                   Info = accounts.Info,
                                                   HUnitAccount = accounts.HUnitAccount,
                                                   HAccounts_paid = accounts.HAccounts_paid,
                                                   WarehouseCode = accounts.WarehouseCode,
                                                   RoomCode = accounts.RoomCode

                                               };
                   saveaccountlist.Add(thAccounts);
               }
               // Consumption lines are appended after the added entries, with the same mapping
               // except that RoomCode is not carried over.
               foreach (Accounts accounts in GoodAccountsList)
               {
                   THAccounts thAccounts = new THAccounts
                                               {
                                                   Id = accounts.Id,
                                                   ArchivesNo = accounts.ArchivesNo,
                                                   Name = "非在住客",
                                                   BusinessDetail = accounts.BusinessDetail,
                                                   BusinessType = accounts.BusinessType,
                                                   ClassNo = accounts.ClassNo,
                                                   ConsumeTime = accounts.ConsumeTime,
                                                   CreateTime = accounts.CreateTime,
                                                   Creater = accounts.Creater,
                                                   CustomAccNo = accounts.CustomAccNo,
                                                   No = accounts.No,
                                                   Num = accounts.Num,
                                                   Page = accounts.Page,
                                                   PaymentMethod = accounts.PaymentMethod,
                                                   Red = accounts.Red,
                                                   RelaCode = accounts.RelaCode,
                                                   Money = accounts.Money,
                                                   Remark = accounts.Remark,
                                                   RoomNightNo = accounts.RoomNightNo,
                                                   RoomNo = accounts.RoomNo,
                                                   SerialNo = accounts.SerialNo,
                                                   VoucherNo = accounts.VoucherNo,
                                                   Flag = accounts.Flag,
                                                   Info = accounts.Info,
                                                   HUnitAccount = accounts.HUnitAccount,
                                                   HAccounts_paid = accounts.HAccounts_paid,
                                                   WarehouseCode = accounts.WarehouseCode,
                                                  
                                               };
                   saveaccountlist.Add(thAccounts);
               }
               String s = string.Empty;
               try
               {
                   // isTCJ selects the parking save, which takes the parking record pm but no
                   // breakfast vouchers. The other path takes the vouchers but no pm.
                   if (isTCJ)//停车加暂存
                   {
                       s = ServiceConnect.HotelConnect.SaveTemporaryByAddParkingRecord(saveaccountlist, flag, SelectOrders.OrderNo,null,pm);
                       // The reply is read as dash-separated: the part before the first '-' is
                       // shown to the user, and the second part is used as the bill number on
                       // success.
                       CustomShowMessage.ShowMessage(null,new EventHandlerArgs(){Message = s.Split('-')[0]});
                   }
                   else
                   {
                       // The voucher collection is passed as a List copy, or as null when none was
                       // given.
                       s = ServiceConnect.HotelConnect.SaveTemporary(saveaccountlist, flag, SelectOrders.OrderNo,
                                                                    tuBreakFast == null
                                                                        ? null
                                                                        : tuBreakFast.ToList());
                       CustomShowMessage.ShowMessage(null,new EventHandlerArgs(){Message = s.Split('-')[0]});
                   }
                   // Success is decided only by the reply starting with Constants.SUCCESS. Any
                   // other reply has already been shown and ends in false.
                   if (s.StartsWith(Constants.SUCCESS))
                   {
                       // A success reply without a '-' makes index 1 throw
                       // IndexOutOfRangeException. The catch below then logs it, shows it and
                       // returns false.
                       string billNo = s.Split('-')[1];
                       //直接打印
                       //打印早餐券
                       if (tuBreakFast != null)
                       {
                           // Only the first voucher's Type is checked. When it is 0, every voucher
                           // prints Num copies, so vouchers with Num 2 and 3 print five times.
                           // When tuBreakFast is null, a detail bill is printed instead, but only
                           // for a plain save with flag "1" and at least one line.
                           if (tuBreakFast.Count > 0)
                           {
                               if (tuBreakFast[0].Type == 0)
                               {
                                   foreach (TUBreakfastVoucher item in tuBreakFast)
                                   {
                                       for (int i = 0; i < item.Num; i++)
                                       {
                                           BreakFastPrintMode breakFastPrintMode = new BreakFastPrintMode();
                                           // Print data is fetched from the server once per copy
                                           // for the same billNo, and each copy gets the voucher's
                                           // Valid_date.
                                           breakFastPrintMode = ServiceConnect.HotelConnect.GetBreakFastDataSource(billNo, null,
                                                                                                       Common.User.GetHotel().
                                                                                                           HotelCode);
                                           breakFastPrintMode.UserDate = item.Valid_date;
                                           CommonPrintNew.Print(breakFastPrintMode);
                                       }
                                   }
                               }
                           }
                       }
                       else if (saveaccountlist != null && saveaccountlist.Count() > 0&&!isTCJ&&flag=="1")
                       {
                           //打印明细账单
                           PrintMXZD_Temporary(billNo);
                       }

                       // Reached only after all printing finishes. A print failure goes to the
                       // catch and returns false even though the server already saved.
                       return true;
                   }
                   return false;
               }
               catch (Exception e)
               {
                   // Service, parsing and printing exceptions all end here: they are logged with
                   // the exception, shown to the user and reported as false.
                   log.Error(e.Message, e);
                   CustomShowMessage.ShowMessage(null, new EventHandlerArgs(){Message = e.Message});
                   return false;
               }
           }
           else
           {
               // An empty consumption list is rejected without calling the server.
               CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "空消费不能提交" });
               return false;
           }
       }

        /// <summary>
        /// 打印明细账单
        /// </summary>
        public static void PrintMXZD_Temporary(string orderNo)
        {

            // 获取交易流水数据。
            PrintDocument.PrintModel.DetailBillPrintModel detailBillPrintModel = new PrintDocument.PrintModel.DetailBillPrintModel();

            // The bill number given by SaveHandle is looked up as an order. If no order matches, a
            // message is shown and nothing prints.
            TUOrderRela myOrder = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { OrderNo = orderNo }).FirstOrDefault();
            if (myOrder == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "获取打印数据失败" });
                return;
            }
            THHotel thHotel = Common.User.GetHotel();
            HUser user = Common.User.GetUser();
            ObservableCollection<TUOrderRela> orderList = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = myOrder.RelaCode });
            // If any order sharing this RelaCode has InvoicState "2", the local order's OrderNo is
            // cleared. The account query below is then built with No null and only RelaCode set.
            // BillNo on the printout still uses the orderNo argument.
            if (orderList.Where(x => x.InvoicState == "2").ToList().Count > 0)
            {
                myOrder.OrderNo = null;
            }
            List<BillInfo> billInfoList = new List<BillInfo>();
            List<string> relatedNoList = new List<string>();
            BalanceMode<Accounts> balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(new THAccounts() { No = myOrder.OrderNo, RelaCode = myOrder.RelaCode }, "#");
            // Each returned account becomes one bill row, and its Id is added to relatedNoList in
            // the same order. ConsumeTime.Value throws when a line has no consume time.
            balanceMode.List.ToList().ForEach(a =>
            {
                BillInfo billInfo = new BillInfo()
                    {
                        BusinessDetails = a.BusinessDetail,
                        BusinessItem = a.BusinessDetail,
                        Count = a.Num.ToString(),
                        Money = a.Money.ToString(),
                        Operator = user.Name,
                        RoomNo = a.RoomNo,
                        Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd HH:mm"),
                    };
                billInfoList.Add(billInfo);
                relatedNoList.Add(a.Id.ToString());
            });

            // 生成账目的账户计算数据
            AccountsOrder ao = new AccountsOrder();
            // The order totals from the balance query are copied into ao, which supplies the
            // totals and remark below.
            SetAccountOrderComputeData(balanceMode, ao);

            // 设置打印数据
            detailBillPrintModel.InvoiceName = "明细账单";
            detailBillPrintModel.HotelName = thHotel.Name;
            detailBillPrintModel.PrintTime = DateTime.Now.ToString();
            // A new serial number for the "MXZD" bill type is drawn on every print.
            detailBillPrintModel.InvoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("MXZD");// 交易流水号。
            detailBillPrintModel.LogoSourceA4 = CommonFun.GetHotelLogo();
            detailBillPrintModel.SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png";
            detailBillPrintModel.LogoSource76 = CommonFun.GetHotelLogo();
            detailBillPrintModel.QRSource76 = CommonFun.GetHotelQR();
            detailBillPrintModel.ClientName = "非在住客";
            detailBillPrintModel.Customer = "非在住客";
            detailBillPrintModel.BillInfoList = billInfoList;
            detailBillPrintModel.BillNo = orderNo;
            // Both totals are read with .Value, so a null Zxf or Zsk from the server throws here.
            detailBillPrintModel.TotalConsumption = ao.Zxf.Value.ToString();
            detailBillPrintModel.TotalReceipts = ao.Zsk.Value.ToString();
            detailBillPrintModel.Cashier = user.Name;
            detailBillPrintModel.BookTel = thHotel.ReserveTel;
            detailBillPrintModel.Address = thHotel.Address;
            detailBillPrintModel.OrderRemark = ao.Remark;
            // 打印账单
            CommonPrint.Print("MXZD", relatedNoList, false, detailBillPrintModel);

        }

       /// <summary>
       /// 设置账目的账户计算数据
       /// </summary>
       /// <param name="balance">账目余额、统计数据</param>
       /// <param name="ao">需要设置的对象</param>
       public static void SetAccountOrderComputeData(BalanceMode<Accounts> balance, AccountsOrder ao)
       {
           // 直接设置引用对象为其相应的引用对象。
           ao.YsYt = balance.OrderAccount.YsYt;
           // Every total is copied from balance.OrderAccount to the same-named member of ao, so
           // balance.OrderAccount must not be null.
           ao.DisYe = balance.OrderAccount.DisYe;
           ao.Ye = balance.OrderAccount.Ye;
           ao.Ff = balance.OrderAccount.Ff;
           ao.Sp = balance.OrderAccount.Sp;
           ao.Zxf = balance.OrderAccount.Zxf;
           ao.Cy = balance.OrderAccount.Cy;
           ao.Ysq = balance.OrderAccount.Ysq;
           ao.GFE = balance.OrderAccount.GFE;
           ao.Hydb = balance.OrderAccount.Hydb;
           ao.Xj = balance.OrderAccount.Xj;
           ao.Yhk = balance.OrderAccount.Yhk;
           ao.Hyk = balance.OrderAccount.Hyk;
           ao.Qtsk = balance.OrderAccount.Qtsk;
           ao.Zsk = balance.OrderAccount.Zsk;
           ao.ExistDeposit = balance.OrderAccount.ExistDeposit;
           // The source member WxPay maps to the target member WxPAY, which is spelled
           // differently.
           ao.WxPAY = balance.OrderAccount.WxPay;
           ao.ZfbPay = balance.OrderAccount.ZfbPay;
           ao.Unit = balance.OrderAccount.Unit;
           ao.Medi = balance.OrderAccount.Medi;
           ao.Grr = balance.OrderAccount.Grr;
           ao.Grc = balance.OrderAccount.Grc;
           ao.Md = balance.OrderAccount.Md;
           ao.Zp = balance.OrderAccount.Zp;
           ao.Djq = balance.OrderAccount.Djq;
           ao.Fq = balance.OrderAccount.Fq;
           ao.Zdy = balance.OrderAccount.Zdy;
       }

       /// <summary>
       /// 删除action
       /// </summary>
       /// <param name="obj">删除的对象</param>
       public void DeleteCommand(Accounts obj)
       {
           // Works on AddAccountsList. With Zsk 100, Ye 20 and Money 30, the result is Zsk 70 and
           // Ye -10. The totals change even if obj is not in the list, because Remove then just
           // returns false.
           SelectAccounts = obj;

           try
           {
               // Zsk and Ye are both lowered by SelectAccounts.Money. If Zsk, Ye or Money is
               // null, the result is null.
               SelectOrders.UOrder.Zsk = SelectOrders.UOrder.Zsk - SelectAccounts.Money;
               SelectOrders.UOrder.Ye = SelectOrders.UOrder.Ye - SelectAccounts.Money; ;
               AddAccountsList.Remove(SelectAccounts);
           }
           catch (Exception)
           {
               // A bare throw rethrows the same exception with its stack intact, so the caller
               // sees the original failure.
               throw;
           }
       }

       /// <summary>
       /// 删除action
       /// </summary>
       /// <param name="obj">删除的对象</param>
       public void DeleteCommand_mini(Accounts obj)
       {
           // Works on GoodAccountsList. Assigning SelectAddAccounts also runs its setter's
           // payment-name check.
           SelectAddAccounts = obj;
           try
           {
               // Keeps Ye equal to minus Zxf as set by the constructor. With Zxf 50, Ye -50 and
               // Money 20, the result is Zxf 30 and Ye -30.
               SelectOrders.UOrder.Zxf = SelectOrders.UOrder.Zxf - SelectAddAccounts.Money;
               SelectOrders.UOrder.Ye = SelectOrders.UOrder.Ye + SelectAddAccounts.Money;
               GoodAccountsList.Remove(SelectAddAccounts);
           }
           catch (Exception)
           {
               throw;
           }
       }

       /// <summary>
       /// 放弃处理
       /// </summary>
       public void CancelHandle()
       {
           // Only the server is told to cancel by order number. The local lists and totals are
           // left as they are.
           ServiceConnect.UserConnect.CancelCheckOut(SelectOrders.OrderNo);
       }

       /// <summary>
       /// 选中的订单
       /// </summary>
       public OrderRelaModel SelectOrders
       {
           get
           {
               // The getter never returns null. Assigning null resets the value to a fresh empty
               // model on the next read.
               if (_selectOrders == null)
               {
                   _selectOrders = new OrderRelaModel();
               }
               return _selectOrders;
           }
           set
           {
               _selectOrders = value;
               RaisePropertyChanged("SelectOrders");
           }
       }

       /// <summary>
       /// 消费对象
       /// </summary>
       public THAccounts AddHAccounts
       {
           get
           {
               // Lazily created like SelectOrders, so bindings to AddHAccounts always have an
               // object to read.
               if (_addHAccounts == null)
               {
                   _addHAccounts = new THAccounts();
               }
               return _addHAccounts;
           }
           set
           {
               _addHAccounts = value;
               RaisePropertyChanged("AddHAccounts");
           }
       }
       /// <summary>
       /// 账户列表
       /// </summary>
       public ObservableCollection<Accounts> GoodAccountsList
       {
           get
           {
               // A missing list is created empty on first read, so Clear, Add and Count in the
               // methods above never hit null.
               if (_good_Accountses == null)
               {
                   _good_Accountses = new ObservableCollection<Accounts>();
               }
               return _good_Accountses;
           }
           set
           {
               _good_Accountses = value;
               RaisePropertyChanged("GoodAccountsList");
           }
       }
       /// <summary>
       /// 账户对象
       /// </summary>
       public Accounts SelectAccounts
       {
           get
           {
               // If null is assigned, an empty Accounts is handed out on the next read, so
               // DeleteCommand's Money reads go to that new object.
               if (_selectAccounts == null)
               {
                   _selectAccounts = new Accounts();
               }
               return _selectAccounts;
           }
           set
           {
               _selectAccounts = value;
               RaisePropertyChanged("SelectAccounts");
           }
       }

       /// <summary>
       /// 添加的账户列表
       /// </summary>
       public ObservableCollection<Accounts> AddAccountsList
       {
           get
           {
               if (_addAccounts == null)
               {
                   // Created empty on demand, so SaveHandle's filter over added entries works even
                   // when nothing was ever added.
                   _addAccounts = new ObservableCollection<Accounts>();
               }
               return _addAccounts;
           }
           set
           {
               _addAccounts = value;
               RaisePropertyChanged("AddAccountsList");
           }
       }

       /// <summary>
       /// 添加的账户
       /// </summary>
       public Accounts SelectAddAccounts
       {
           get
           {
               if (_selectAddAccounts == null)
               {
                   _selectAddAccounts = new Accounts();
               }
               return _selectAddAccounts;
           }
           set
           {
               _selectAddAccounts = value;
               // WeChat and Alipay entries, matched by PayName against the two constants, are made
               // non-editable by setting isCanEnable to false. Other entries keep whatever
               // isCanEnable they had, and null skips the check.
               if (_selectAddAccounts!=null)
               {
                   if (_selectAddAccounts.PayName == Constants.ZFFS_WXin_Name ||
                       _selectAddAccounts.PayName == Constants.ZFFS_Ali_Name)
                   {
                       _selectAddAccounts.isCanEnable = false;
                   }
               }
               RaisePropertyChanged("SelectAddAccounts");
           }
       }
    }
}
