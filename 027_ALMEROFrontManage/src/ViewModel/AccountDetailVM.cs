/*
 * Builds a read-only view of one checked-out order and prints it as a consumption bill. The
 * constructor runs Init once: it loads the order detail, derives per-table minimum-charge and
 * group-meal summaries, and fills the bound lists. CFPrint reads the loaded SelectOrderDetail, so
 * Init must have filled it first. CFPrint maps each dish and set-menu child to a print row, adds
 * totals, payment and member text, fills the placeholders in the bill templates, and hands the
 * model to the printer. Money fields are integers in hundredths and are divided by 100 before
 * display.
 */
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.FrontPrint;
using System.Windows;
using ALMERO.SvcModel.Print.RealPrint;
using System.Data;
using System.Windows.Xps.Packaging;
using ALMERO.SvcModel.Print;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using ALMERO.SvcModel.Member;
using System.Windows.Documents;
using MELREVIO.Controls;

namespace ALMERO.FrontManage.ViewModel
{
    public class AccountDetailVM : BaseViewModel
    {
        /// <summary>
        /// The order passed in; Init and CFPrint both read IsLink from it to decide whether to
        /// query or print by the related code or by the order's own number.
        /// </summary>
        YUOrder _Order;
        /// <summary>
        /// All loading happens here, so an exception from the service calls in Init escapes the
        /// constructor and no view model is produced.
        /// </summary>
        public AccountDetailVM(YUOrder order, bool flag)
        {
            _Order = order;
            Init(flag);
        }
        /// <summary>
        /// Runs only from the constructor. It reads _Order, sets the button flags, and then
        /// overwrites SelectOrderDetail and the three lists with service data.
        /// </summary>
        void Init(bool flag)
        {
            try
            {
                // Orders with WxDiningType 2 get UncheckOutEnabled set to false; every other order
                // keeps the field's default of true.
                if (_Order.WxDiningType == 2)
                {
                    UncheckOutEnabled = false;
                }

                // A true flag collapses the buttons; otherwise IsBtnVisibility keeps the enum
                // default, Visible.
                if (flag)
                {
                    IsBtnVisibility = Visibility.Collapsed;
                }

                //主菜单
                SelectOrderDetail = ServiceConnect.FrontConnect.SelectForQueryAccDetail(_Order);

                //原订单
                YUOrder _params = new YUOrder() { CheckoutState = 1 };
                // A linked order (IsLink 1) is looked up by RelaCode equal to this order's number,
                // which can return several orders. Otherwise only the order's own number is used.
                // CheckoutState is always 1 here.
                _params.OrderNo = _Order.IsLink == 1 ? null : _Order.OrderNo;
                _params.RelaCode = _Order.IsLink == 1 ? _Order.OrderNo : null;
                var order = ServiceConnect.FrontConnect.SelectOrderForQueryAcc(_params, null).List;

                // One entry per distinct order number and table pair. The sums below filter only
                // by OrderNo, so each entry totals every returned row with that order number.
                var list = order.GroupBy(x => new { x.OrderNo, x.TableNumber }).Select(x => new { x.Key.OrderNo, x.Key.TableNumber });
                foreach (var item in list)
                {
                    // Sum over a nullable column skips nulls and yields 0 when no rows match, so
                    // the checks below are false for orders without a balance.
                    var MinChargeBalance = order.Where(x => x.OrderNo == item.OrderNo).Sum(y => y.MinChargeBalance);
                    var ConsumeOthers = order.Where(x => x.OrderNo == item.OrderNo).Sum(y => y.ConsumeOthers);
                    // Example: a balance of 12345 on table A1 becomes 123.45 and appends
                    // "A1(123.45),". The property starts null, and += treats null as empty.
                    if (MinChargeBalance > 0)
                    {
                        double avgMinChargeBalance = (double)MinChargeBalance.Value / 100;
                        var res = new decimal?(Math.Round((decimal)avgMinChargeBalance, 2));
                        MinChargeDetail += item.TableNumber + "(" + res + "),";
                    }
                    // Same formatting as the minimum-charge text, but for ConsumeOthers, and it
                    // builds GroupBalanceDetail.
                    if (ConsumeOthers > 0)
                    {
                        double others = (double)ConsumeOthers.Value / 100;
                        var res = new decimal?(Math.Round((decimal)others, 2));
                        GroupBalanceDetail += item.TableNumber + "(" + res + "),";
                    }
                }
                // Runs only after all tables are appended. It drops the final comma and adds the
                // label once. When no table qualified, the property stays null.
                if (!string.IsNullOrWhiteSpace(MinChargeDetail))
                {
                    MinChargeDetail = "补低消：" + MinChargeDetail.TrimEnd(',');
                }
                if (!string.IsNullOrWhiteSpace(GroupBalanceDetail))
                {
                    GroupBalanceDetail = "团餐差价：" + GroupBalanceDetail.TrimEnd(',');
                }

                //菜单明细
                DishesList = SelectOrderDetail.DishesList.ToObservableCollection();

                //操作日志
                OperationList = SelectOrderDetail.OperationList.ToObservableCollection();

                //账单明细
                AccountsList = SelectOrderDetail.AccountsList.Where(x => x.Red != 1).ToObservableCollection();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Backing field for the detail that Init loads. CFPrint and the three lists are built from
        /// it.
        /// </summary>
        private YUOrderDetail _SelectOrderDetail;
        /// <summary>
        /// 固定详情对象
        /// </summary>
        public YUOrderDetail SelectOrderDetail
        {
            // Creates an empty detail on first read, so bindings and CFPrint never see null before
            // Init assigns it.
            get
            {
                if (_SelectOrderDetail == null)
                {
                    _SelectOrderDetail = new YUOrderDetail();
                }
                return _SelectOrderDetail;
            }
            set
            {
                _SelectOrderDetail = value;
                RaisePropertyChanged("SelectOrderDetail");
            }
        }

        string minChargeDetail;
        public string MinChargeDetail
        {
            get { return minChargeDetail; }
            set { minChargeDetail = value; RaisePropertyChanged("MinChargeDetail"); }
        }

        string groupBalanceDetail;
        public string GroupBalanceDetail
        {
            get { return groupBalanceDetail; }
            set { groupBalanceDetail = value; RaisePropertyChanged("GroupBalanceDetail"); }
        }

        #region 详情绑定

        /// <summary>
        /// 桌台结账菜点明细
        /// </summary>
        private ObservableCollection<YUOrderDishes> _DishesList;
        public ObservableCollection<YUOrderDishes> DishesList
        {
            // Creates an empty collection on first read so the bound grid always has a source. The
            // setter replaces the whole collection and raises the change.
            get
            {
                if (_DishesList == null)
                {
                    _DishesList = new ObservableCollection<YUOrderDishes>();
                }
                return _DishesList;
            }
            set
            {
                _DishesList = value;
                RaisePropertyChanged("DishesList");
            }
        }

        /// <summary>
        /// 账单列表
        /// </summary>
        private ObservableCollection<YUAccounts> _AccountsList;
        public ObservableCollection<YUAccounts> AccountsList
        {
            // Same lazy creation as DishesList. Init assigns the Red-filtered account rows.
            get
            {
                if (_AccountsList == null)
                {
                    _AccountsList = new ObservableCollection<YUAccounts>();
                }
                return _AccountsList;
            }
            set
            {
                _AccountsList = value;
                RaisePropertyChanged("AccountsList");
            }
        }

        /// <summary>
        /// 操作日志
        /// </summary>
        private ObservableCollection<YUOperation> _OperationList;
        public ObservableCollection<YUOperation> OperationList
        {
            // Same lazy creation. Init fills it from the detail's operation log.
            get
            {
                if (_OperationList == null)
                {
                    _OperationList = new ObservableCollection<YUOperation>();
                }
                return _OperationList;
            }
            set
            {
                _OperationList = value;
                RaisePropertyChanged("OperationList");
            }
        }

        /// <summary>
        /// Starts true. Init clears it only for WxDiningType 2.
        /// </summary>
        bool _uncheckOutEnabled = true;
        public bool UncheckOutEnabled
        {
            get { return _uncheckOutEnabled; }
            set { _uncheckOutEnabled = value; RaisePropertyChanged("UncheckOutEnabled"); }
        }

        /// <summary>
        /// Starts as Visible, the enum default. Init collapses it when the constructor flag is
        /// true.
        /// </summary>
        private Visibility _isBtnVisibility;
        public Visibility IsBtnVisibility
        {
            get { return _isBtnVisibility; }
            set { _isBtnVisibility = value; RaisePropertyChanged("IsBtnVisibility"); }
        }
        #endregion

        /// <summary>
        /// 消费账单打印
        /// </summary>
        public void CFPrint()
        {
            // Builds a BillAccountsModel from SelectOrderDetail and sends it to the bill printer.
            // A missing printer and print errors show a warning box instead of throwing. The model
            // is fully built before the printer check.
            try
            {
                BillAccountsModel pringBillModel = new BillAccountsModel();
                List<PrintDetailsModel> printDetailsList = new List<PrintDetailsModel>();
                PrintDetailsModel newPrint = null;
                // Each dish yields one print row. Its set-menu children follow right after it, so
                // the printed order keeps each child under its parent.
                foreach (YUOrderDishes dishItem in SelectOrderDetail.DishesList)
                {
                    newPrint = new PrintDetailsModel();
                    newPrint.UnitName = dishItem.UnitTitle;
                    // Gifted dishes (IsGiving 1) get a marker prefix. Child rows use the same
                    // marker with two leading spaces to show nesting.
                    newPrint.DishName = dishItem.IsGiving == 1 ? "[赠]" + dishItem.DishName : (dishItem.DishName);
                    // Example: ViewAmount 1.5 with unit "kg" prints "1.5/kg". The format drops
                    // trailing zeros, so 2.0 prints "2".
                    newPrint.Number = dishItem.ViewAmount.Value.ToString("0.##") + "/" + dishItem.UnitTitle;
                    newPrint.Price = ((decimal)(dishItem.Price.Value) / 100).ToString();
                    // The parent total always has two decimals (3600 → "36.00"). The child total
                    // on the later line uses default decimal formatting.
                    newPrint.TotalMoney = ((decimal)dishItem.SumMoney.Value / 100).ToString("0.00");
                    newPrint.Remark = dishItem.CookingRemark;
                    printDetailsList.Add(newPrint);

                    #region 套餐子菜
                    // MenuDishDetail is read for Count directly, so every dish must carry a
                    // non-null collection.
                    if (dishItem.MenuDishDetail.Count > 0)
                    {
                        foreach (var child in dishItem.MenuDishDetail)
                        {
                            newPrint = new PrintDetailsModel();
                            newPrint.UnitName = child.UnitTitle;
                            newPrint.DishName = child.IsGiving == 1 ? "  [赠]" + child.DishName : (child.DishName);
                            newPrint.Number = child.ViewAmount.Value.ToString("0.##") + "/" + child.UnitTitle;
                            newPrint.Price = ((decimal)(child.Price.Value) / 100).ToString();
                            newPrint.TotalMoney = ((decimal)child.SumMoney.Value / 100).ToString();
                            newPrint.Remark = child.CookingRemark;
                            printDetailsList.Add(newPrint);
                        }
                    }
                    #endregion
                }
                pringBillModel.PrintDetailsList = printDetailsList;

                // A linked order prints its related code as the order number, which matches how
                // Init queried it. DataID below still uses the detail's own OrderNo.
                pringBillModel.OrderNo = _Order.IsLink == 1 ? SelectOrderDetail.RelaCode : SelectOrderDetail.OrderNo;
                pringBillModel.TableNo = SelectOrderDetail.TableNumber;
                pringBillModel.DishNumber = SelectOrderDetail.DinerNum;
                pringBillModel.WaiterName = SelectOrderDetail.WaiterName;
                // The receivable total and the checkout money show the same SumMoney value,
                // formatted with up to two decimals.
                pringBillModel.ReceivableTotalMoney = ((decimal)SelectOrderDetail.SumMoney.Value / 100).ToString("0.##");
                pringBillModel.ConsumeMoneyStr = GetConsumeMoneyStr(SelectOrderDetail);
                pringBillModel.CheckoutMoney = ((decimal)SelectOrderDetail.SumMoney.Value / 100).ToString("0.##");
                pringBillModel.CheckOutDetail = GetCollectionMoneyStr();
                pringBillModel.MemberInfo = GetMemberInfoStr();
                pringBillModel.NumberCopies = PrintSetConfig.GetBillCopies();
                pringBillModel.DocName = "BillAccountsDoc";
                pringBillModel.SiteName = User.GetSiteCode().SiteName;
                pringBillModel.SubmitTime = SelectOrderDetail.CheckoutTime.ToString();
                // The configured format string is checked for "76", then "58", then "A4", and the
                // first match wins. If none matches, PrintFormat keeps its default.
                if (PrintSetConfig.GetBillPrintFormat().Contains("76"))
                {
                    pringBillModel.PrintFormat = 1;
                }
                else if (PrintSetConfig.GetBillPrintFormat().Contains("58"))
                {
                    pringBillModel.PrintFormat = 0;
                }
                else if (PrintSetConfig.GetBillPrintFormat().Contains("A4"))
                {
                    pringBillModel.PrintFormat = 2;
                }
                pringBillModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                pringBillModel.SiteCode = User.GetSiteCode().SiteCode;
                // The first "P-BILL" system parameter for this hotel and site supplies the bill
                // remark. When there is none, the remark is left unset.
                var billRemarkPara = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel { Code = "P-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault();
                if (billRemarkPara != null)
                {
                    pringBillModel.BillRemark = billRemarkPara.FirstValue;
                }

                string strWXPaymentUserName = string.Empty;
                // A protocol unit name takes precedence over a member name. With neither, the
                // customer source is an empty string.
                if (!string.IsNullOrEmpty(SelectOrderDetail.ProtocolunitName))
                {
                    strWXPaymentUserName = "(单位)" + SelectOrderDetail.ProtocolunitName;
                }
                else if (!string.IsNullOrEmpty(SelectOrderDetail.MemberName))
                {
                    strWXPaymentUserName = "(会员)" + SelectOrderDetail.MemberName;
                }

                pringBillModel.CustomerSource = strWXPaymentUserName;
                // Only bill settings with State 0 are used. GetBillContentList reads OrderNo,
                // TableNo, DishNumber, WaiterName, CustomerSource, SubmitTime,
                // ReceivableTotalMoney and PrintTime from the model, so these must all be set
                // before this call.
                var BillSettingsList = GetBillContentList(ServiceConnect.SysConnect.SearchBillSettingsForList(new YDBillSettings { HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode, State = 0 }).ToList(), pringBillModel);
                pringBillModel.PrintBillSettingsList = BillSettingsList;

                pringBillModel.DataID = new List<string>() { SelectOrderDetail.OrderNo }.ToList();
                // Keeps only the uppercase letters of the printed order number. Example:
                // "AB2023C01" becomes "ABC".
                pringBillModel.PrintBillType = Regex.Replace(pringBillModel.OrderNo, "[^A-Z]+", "");

                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                {
                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                    return;
                }

                // A failure inside the print call is shown as a warning and stops the method.
                // Errors raised earlier while building the model propagate to the caller.
                try
                {
                    FrontRealPrint.FrontPrint<BillAccountsModel>(pringBillModel, "BillAccountsRenderer");
                }
                catch (Exception ex)
                {
                    NotificationShow.ShowWarningBox(ex.Message);
                    return;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Turns each template from HTML into XAML, then replaces every known placeholder with the
        /// model's values. The converted text is written back into each setting's Content, so the
        /// passed-in objects are changed. Output order follows input order, and an empty input
        /// returns an empty list.
        /// </summary>
        public static List<string> GetBillContentList(List<YDBillSettings> BillSettingsList, BillAccountsModel pringBillModel)
        {
            List<string> newsetList = new List<string>();
            foreach (var item in BillSettingsList)
            {
                // Placeholders are replaced after conversion, so they are matched in the XAML
                // text, not the original HTML.
                item.Content = HtmlToXamlConverter.ConvertHtmlToXaml(item.Content, false, 1);

                if (item.Content.Contains("{订单号}"))
                {
                    item.Content = item.Content.Replace("{订单号}", pringBillModel.OrderNo);
                }
                if (item.Content.Contains("{桌号}"))
                {
                    item.Content = item.Content.Replace("{桌号}", pringBillModel.TableNo);
                }
                if (item.Content.Contains("{人数}"))
                {
                    // DishNumber is converted with ToString. The other placeholders take strings
                    // already set on the model.
                    item.Content = item.Content.Replace("{人数}", pringBillModel.DishNumber.ToString());
                }
                if (item.Content.Contains("{服务员}"))
                {
                    item.Content = item.Content.Replace("{服务员}", pringBillModel.WaiterName);
                }
                if (item.Content.Contains("{客源}"))
                {
                    item.Content = item.Content.Replace("{客源}", pringBillModel.CustomerSource);
                }
                if (item.Content.Contains("{结账时间}"))
                {
                    item.Content = item.Content.Replace("{结账时间}", pringBillModel.SubmitTime);
                }
                if (item.Content.Contains("{收款合计}"))
                {
                    item.Content = item.Content.Replace("{收款合计}", pringBillModel.ReceivableTotalMoney);
                }

                if (item.Content.Contains("{打印时间}"))
                {
                    item.Content = item.Content.Replace("{打印时间}", pringBillModel.PrintTime);
                }
                // The result is added even when no placeholder matched.
                newsetList.Add(item.Content);
            }

            return newsetList;
        }

        /// <summary>
        /// 获取消费详情
        /// </summary>
        /// <returns></returns>
        string GetConsumeMoneyStr(YUOrderDetail pringBillModel)
        {
            StringBuilder consumeMoneyStr = new StringBuilder();
            if (pringBillModel.ConsumeMoney != 0)
            {
                consumeMoneyStr.Append("菜品消费：" + ((Convert.ToDecimal(pringBillModel.ConsumeMoney) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.PackageFee != 0)
            {
                consumeMoneyStr.Append("打包费：" + ((Convert.ToDecimal(pringBillModel.PackageFee) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.DispatchFee != 0)
            {
                consumeMoneyStr.Append("配送费：" + ((Convert.ToDecimal(pringBillModel.DispatchFee) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.ServiceCharge != 0)
            {
                consumeMoneyStr.Append("服务费：" + ((Convert.ToDecimal(pringBillModel.ServiceCharge) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.MinChargeBalance != 0)
            {
                consumeMoneyStr.Append("补低消：" + ((Convert.ToDecimal(pringBillModel.MinChargeBalance) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.RoomCharge != 0)
            {
                consumeMoneyStr.Append("包厢费：" + ((Convert.ToDecimal(pringBillModel.RoomCharge) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.ConsumeOthers != 0)
            {
                consumeMoneyStr.Append("团餐补差：" + ((Convert.ToDecimal(pringBillModel.ConsumeOthers) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.Discounts != 0)
            {
                consumeMoneyStr.Append("(减)折扣金额：" + ((Convert.ToDecimal(pringBillModel.Discounts) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.Giving != 0)
            {
                consumeMoneyStr.Append("(减)赠送金额：" + ((Convert.ToDecimal(pringBillModel.Giving) / 100).ToString("0.##")) + "\n");
            }
            if (pringBillModel.PreferentialPrice != 0)
            {
                consumeMoneyStr.Append("(减)系统优惠：" + ((Convert.ToDecimal(pringBillModel.PreferentialPrice) / 100).ToString("0.##")) + "\n");
            }
            // Only the final newline is removed, so the printed block has no trailing blank line.
            return consumeMoneyStr.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// 获取应收结算详情
        /// </summary>
        /// <returns></returns>
        List<CheckOutBusiness> GetCollectionMoneyStr()
        {
            List<CheckOutBusiness> checkOut = new List<CheckOutBusiness>();
            ObservableCollection<YUAccounts> newYUAccounts = ServiceConnect.FrontConnect.SearchAccountsForList(new YUAccounts { OrderNo = SelectOrderDetail.OrderNo });
            var accountsList = newYUAccounts.Where(x => x.Red != 1);
            if (accountsList.Any())
            {
                var xj = accountsList.Where(x => x.PaymentMethod == "ZFFS-XJ").Sum(y => y.Money);
                var alipay = accountsList.Where(x => x.PaymentMethod == "ZFFS-AliPay").Sum(y => y.Money);
                var wxpay = accountsList.Where(x => x.PaymentMethod == "ZFFS-WXinPay").Sum(y => y.Money);

                // A fixed-code line is added only when its sum is positive. A zero or negative
                // total for that code is left out.
                if (xj > 0)
                {
                    checkOut.Add(new CheckOutBusiness { BusinessItem = "现金：" + ((decimal)xj.Value / 100).ToString(), BusinessDetail = "现金收款" });
                }
                if (alipay > 0)
                {
                    checkOut.Add(new CheckOutBusiness { BusinessItem = "支付宝：" + ((decimal)alipay.Value / 100).ToString(), BusinessDetail = "支付宝收款" });
                }
                if (wxpay > 0)
                {
                    checkOut.Add(new CheckOutBusiness { BusinessItem = "微信：" + ((decimal)wxpay.Value / 100).ToString(), BusinessDetail = "微信收款" });
                }
                // Any PaymentName other than the three fixed names adds its summed amount as an
                // unformatted decimal. Example: rows of 5000 and 2500 with the same name and
                // detail print as "name：75".
                var group = accountsList.GroupBy(x => new { x.PaymentName, x.BusinessDetail });
                foreach (var item in group)
                {
                    if (item.Key.PaymentName != "现金" && item.Key.PaymentName != "支付宝" && item.Key.PaymentName != "微信")
                    {
                        checkOut.Add(new CheckOutBusiness { BusinessItem = item.Key.PaymentName + "：" + item.Sum(x => (decimal)x.Money.Value / 100), BusinessDetail = item.Key.BusinessDetail });
                    }
                }
            }
            return checkOut;
        }

        /// <summary>
        /// Returns three lines (card number, remaining points, available balance) only when the
        /// detail has a non-blank MemberNo and attached MemberInfor. Otherwise it returns an empty
        /// string.
        /// </summary>
        string GetMemberInfoStr()
        {
            StringBuilder strMemberInfo = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(SelectOrderDetail.MemberNo))
            {
                MemberModel member = SelectOrderDetail.MemberInfor;
                if (member != null)
                {
                    strMemberInfo.Append("会员卡号：" + member.CardNo + "\n");
                    strMemberInfo.Append("剩余积分：" + member.RemainPoint + "\n");
                    strMemberInfo.Append("可用余额：" + member.Overage);
                }
            }
            return strMemberInfo.ToString();
        }
    }
}
