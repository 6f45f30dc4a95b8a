/*
 * Lists a guest's usable coupons for an order and redeems the one the user selects. The
 * constructor keeps the order, its dish lines, an optional batch number and the order total. The
 * search only runs once a non-blank DishKey has been set through a search command. Each search
 * sends the key, the current hotel and site, the batch filter, the reduced total and the dish
 * lines to the service, then formats validity text on the returned records and replaces
 * SendLogList. Confirming builds a redemption record and a payment entry from the selected record
 * and the order, saves both in one call and broadcasts a close message on success.
 */
using ALMERO.SvcModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class AddCouponVerificateVM : BaseViewModel
    {
        public int flag = 0;
        /// <summary>
        /// 可以不用传
        /// </summary>
        string CouponBatchNo;
        public AddCouponVerificateVM(int? SumConsume,YUOrder order,List<YUOrderDishes> OrderDishesList,string couponBatchNo)
        {
            CouponBatchNo = couponBatchNo;
            // The incoming total is divided by 100 with integer division for the coupon query, e.g.
            // 12345 becomes 123; fractions are dropped and null stays null. The payment cap keeps
            // the whole total in cents.
            sumConsume =SumConsume/ 100;
            sumConsumeCents = SumConsume;
            orderDishesList = OrderDishesList;
            YUOrderItem = order;
            // DishKey is still null at this point, so this first Refresh makes no service call and
            // the list stays empty.
            Refresh();
        }
        
        public void Refresh()
        {
            try
            {
               
                // A blank key skips the service call entirely and leaves SendLogList as it was.
                if(!String.IsNullOrWhiteSpace(DishKey))
                {
                    YMSendLog YMDs = new YMSendLog
                    {
                        QueryCondition = DishKey,
                        HotelCode=StockUsers.GetStockUser().HotelCode,
                        SiteCode=StockUsers.GetStockUser().SiteCode,
                    };
                    // An empty batch number is sent as null so the search is not limited to one
                    // batch; a null number stays null.
                    YMDs.CouponBatchNo = CouponBatchNo == "" ? null : CouponBatchNo;
                    ObservableCollection<YMSendLog> llog = new ObservableCollection<YMSendLog>();
                    // sumConsume here is the total after the division by 100, not the amount in
                    // cents; the last argument is passed as null.
                    var list = MarketingConnect.SearchCanUseSendLogInfo(YMDs,sumConsume,orderDishesList,null);
                    // This is an exact match on the remark; any other remark shows a warning and
                    // keeps the previous list.
                    if (list.ResultRemark.Equals("成功"))
                    {
                        foreach (var item in list.SendLogForList)
                        {
                            // A missing date shows as "***", so a record with no start date but
                            // with an end date gives "*** 至 " followed by the end date in short
                            // form.
                            string begindata = item.EffectiveBeginDate == null ? "***" : ((DateTime)item.EffectiveBeginDate).ToShortDateString();
                            string enddata = item.EffectiveEndDate == null ? "***" : ((DateTime)item.EffectiveEndDate).ToShortDateString();
                            item.EffectiveDate = begindata + " 至 " + enddata;
                            llog.Add(item);
                        }
                        // The whole list is replaced at once, which raises a single change
                        // notification instead of one per item.
                        SendLogList = llog;
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox(list.ResultRemark);
                    }
                    
                }

               
            }
            catch (Exception)
            {
                throw;
            }
        }
        #region 绑定方法

        public RelayCommand<object> DishSearchCommand
        {
            get
            {
                // A new command object is returned on every read, unlike ComfirmCommand, which is
                // cached.
                return new RelayCommand<object>(DishSearchCom);
            }
        }
        public void DishSearchCom(object obj)
        {
            // A parameter that is not a string becomes null, which makes Refresh skip the query.
            string key = obj as string;
            DishKey = key;
            Refresh();
        }
        public RelayCommand SearchCommand
        {
            get
            {
                return new RelayCommand(SearchCom);
            }
        }
        public void SearchCom()
        {
            Refresh();
        }
        private RelayCommand _confirmCommand;
        public RelayCommand ComfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(ComfirmFunc));
            }
        }
        /// <summary>
        /// Reduced order total passed to the coupon search; the payment cap in accountItem uses
        /// sumConsumeCents instead.
        /// </summary>
        public int? sumConsume = 0;
        /// <summary>
        /// 消费总额（分），核销入账金额以它为上限
        /// </summary>
        int? sumConsumeCents;
        /// <summary>
        /// 确定核销优惠券
        /// </summary>
        private void ComfirmFunc()
        {
            try
            {
                // SendLogList is created empty on first read, so before any successful search this
                // warning is shown.
                if (SendLogList.Count == 0)
                {
                    NotificationShow.ShowWarningBox("没有可用的优惠券！");
                    return;

                }
                // SelectSendLogItem creates an empty record on first read, so a missing selection
                // usually shows up as a null CouponNo rather than a null item.
                if (SelectSendLogItem == null || SelectSendLogItem.CouponNo == null)
                {
                    NotificationShow.ShowWarningBox("请选择需要核销的优惠券！");
                    return;

                }
                YMVerificateLog log = new YMVerificateLog
                {
                    CouponName = SelectSendLogItem.CouponName,
                    CouponType = SelectSendLogItem.CouponType,
                    CouponBatchNo = SelectSendLogItem.CouponBatchNo,
                    CouponNo = SelectSendLogItem.CouponNo,
                    Money = SelectSendLogItem.Money,
                    OrderNo = YUOrderItem.OrderNo,
                    Verificater = StockUsers.GetStockUser().UserId,
                    SiteCode = StockUsers.GetStockUser().SiteCode,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    BusinessSource = (short)2,//暂定前台
                    TableOrRoomNo = YUOrderItem.TableNumber,
                    MemberNo = YUOrderItem.MemberNo,
                    MemberName = SelectSendLogItem.MemberName,
                    Tel = SelectSendLogItem.Tel,
                };
                // The redemption record and the payment entry from accountItem go to the service
                // in one call. Success is detected when the reply contains the success text, a
                // looser test than the exact match in Refresh.
                var data = MarketingConnect.SaveVoucher(log,accountItem());
                if (data.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(data);
                    // No target type is given, so every recipient registered for string messages
                    // receives this and must check the text.
                    Messenger.Default.Send("CloseAddCouponVerificate");
                    
                }
                else
                {
                    NotificationShow.ShowErrorBox(data);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the payment entry for the selected coupon. The face value is converted to cents
        /// and capped at the order total in cents: a coupon of 50 gives 5000, and with a total of
        /// 3000 the entry becomes 3000. If either value is null the comparison is false and the
        /// uncapped product is used, which is null when Money is null.
        /// </summary>
        private YUAccounts accountItem()
        {
            YUAccounts account = new YUAccounts
            {
                OrderNo = YUOrderItem.OrderNo,
                BusinessType = "YW-JS-DJQ",
                BusinessDetail = "代金券(" + SelectSendLogItem.CouponNo + ")",
                Money =(SelectSendLogItem.Money * 100 > sumConsumeCents ? sumConsumeCents : SelectSendLogItem.Money * 100),//代金券面额应小于等于消费总额
                PaymentMethod = "ZFFS-DJQ",
                ChequeNo = SelectSendLogItem.CouponNo,
                AccAttr = 1,//账务类型：主账户
                CheckoutState = 1,//支付状态：已支付
                DiscardFlag = 0,//是否有效：有效
                Creater = StockUsers.GetStockUser().UserId,
                SiteCode = StockUsers.GetStockUser().SiteCode,
                HotelCode = StockUsers.GetStockUser().HotelCode,
                BatchNumber =YUOrderItem.BatchNumber,
            };
            return account;
        }
        #endregion
        /// <summary>
        /// 搜索关键字
        /// </summary>
        private string _dishKey;
        public string DishKey
        {
            get { return _dishKey; }
            set
            {
                _dishKey = value;
                RaisePropertyChanged("DishKey");
            }
        }

        /// <summary>
        /// 优惠劵使用记录列表
        /// </summary>
        private DataPage<YMSendLog> _page;
        /// <summary>
        /// Created on first read; the search and confirm logic in this class do not read it.
        /// </summary>
        public DataPage<YMSendLog> Page
        {
            get
            {
                return _page ?? (_page = new DataPage<YMSendLog>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// 优惠劵发放记录列表
        /// </summary>
        private ObservableCollection<YMSendLog> _SendLogList;
        public ObservableCollection<YMSendLog> SendLogList
        {
            get
            {
                return _SendLogList ?? (_SendLogList = new ObservableCollection<YMSendLog>());
            }
            set
            {
                _SendLogList = value;
                RaisePropertyChanged("SendLogList");
            }
        }
        /// <summary>
        /// 订单表明细
        /// </summary>
        List<YUOrderDishes> orderDishesList = new List<YUOrderDishes>();
        /// <summary>
        /// 选择优惠劵发放记录某一行明细
        /// </summary>
        private YMSendLog _SelectSendLogItem;
        public YMSendLog SelectSendLogItem
        {
            get
            {
                return _SelectSendLogItem ?? (_SelectSendLogItem = new YMSendLog());
            }
            set
            {
                _SelectSendLogItem = value;
                RaisePropertyChanged("SelectSendLogItem");
            }
        }
        private YUOrder _YUOrderItem;

        /// <summary>
        /// Assigned by the constructor; ComfirmFunc and accountItem read the order number, table,
        /// member and batch number from it, so it must not be null when confirming.
        /// </summary>
        public YUOrder YUOrderItem
        {
            get { return _YUOrderItem; }
            set { _YUOrderItem = value; RaisePropertyChanged("YUOrderItem"); }
        }
    }
}
