/*
 * Loads checked-out orders (CheckoutState 1) one page at a time, exports them to Excel, and prints
 * a bill for the selected order. The constructor calls Init to fill the filter lists and defaults,
 * then Refresh(1). Refresh turns the filter properties into a fresh YUOrder, stores it in the
 * order field, and requests one page. The export reads that same order field, so it returns what
 * the last search returned, not filter edits made since. PrintAcc starts from YUOrderItem, loads
 * its detail, builds a BillAccountsModel with the helper methods below, and sends it to the
 * printer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using ALMERO.Common;
using ALMERO.FrontPrint;
using ALMERO.SvcModel.User;
using ALMERO.Services;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using System.Windows.Input;
using System.Windows;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.Print.RealPrint;
using System.Text.RegularExpressions;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.Dining;

namespace ALMERO.FrontManage.ViewModel
{
   /// <summary>
   /// Amounts from the services are whole hundredths and are divided by 100 wherever they are shown
   /// or exported, for example 12345 becomes 123.45.
   /// </summary>
   public class QueryAccVM: BaseViewModel
    {
        /// <summary>
        /// Holds the page number of the last Refresh request. Refresh's parameter has the same
        /// name, which is why the assignment there uses this.pageIndex.
        /// </summary>
        public int pageIndex = 0;

        /// <summary>
        /// The filter built by the last Refresh. CreateExportDataSoure reads it, so an export
        /// started before the first load finishes uses this empty instance.
        /// </summary>
        YUOrder order = new YUOrder();

      public QueryAccVM()
      {
         // Must run before Refresh, because Refresh reads CycleItem, SelectOrderType,
         // SelectBusinessSiteInfo and SiteCodeList, which Init sets.
         Init();
          Refresh(1);
      }

      public void Refresh(int pageIndex)
      {
          IsBusy = true;
          this.pageIndex = pageIndex;
          // The first delegate builds the filter and queries the services; the second clears the
          // busy mask set just above.
          new AsyncLoadData().LoadData(() =>
          {
              //初始化时间查询条件
              DateTime toDaySysTime = DateTime.Today;
              // A new filter object is built on every call, so no criterion from an earlier search
              // carries over.
              order = new YUOrder();

              // Only these four strings set a time range; any other CycleItem value leaves the
              // filter with no date criteria. ToShortDateString followed by Parse brings each
              // value back to midnight of its day.
              switch (CycleItem)
              {
                  case "今天":
                      // Tomorrow at midnight minus one second is today at 23:59:59.
                      order.SysTime = DateTime.Parse(toDaySysTime.AddDays(1).ToShortDateString()).AddSeconds(-1);
                      break;
                 case "昨天":
                      // Today at midnight minus one second is yesterday at 23:59:59.
                      order.SysTime = DateTime.Parse(toDaySysTime.ToShortDateString()).AddSeconds(-1);
                      break;
                 case "两天内":
                      // The range runs from yesterday at 00:00:00 to today at 23:59:59, and
                      // SysTime is cleared so only the range applies.
                      order.BeginTime = DateTime.Parse(toDaySysTime.ToShortDateString()).AddDays(-1);
                      order.EndTime = DateTime.Parse(toDaySysTime.AddDays(1).ToShortDateString()).AddSeconds(-1);
                      order.SysTime = null;
                      break;
                  case "自定义":
                      // BeginTime keeps whatever time of day it holds, while the end is pushed to
                      // 23:59:59 of the EndTime date so that the whole last day is included.
                      order.BeginTime = BeginTime;
                      order.EndTime = DateTime.Parse(EndTime.AddDays(1).ToShortDateString()).AddSeconds(-1);
                      order.SysTime = null;
                      break;
              }
              order.CheckoutName = this.CreateName;
              order.TableNumber = this.TableNum;
              order.CheckoutState = 1;
              // TypeId is null for the "全部" entry, which leaves the order type unfiltered.
              order.OrderType = SelectOrderType.TypeId;
              order.HotelCode = User.GetSiteCode().HotelCode;
              string whereSiteCode=null;
              // The "全部" entry has a null SiteCode, and so does the empty object the getter
              // creates when nothing is selected. In both cases every site code the user has
              // access to is used.
              if (SelectBusinessSiteInfo.SiteCode == null)
              {
                  // This produces a quoted, comma-separated list, for example SiteCodeList
                  // ["S1","S2"] gives "'S1','S2'". An empty list gives "''".
                  whereSiteCode = "'" + string.Join("','", SiteCodeList) + "'";
              }
              else
              {
                  whereSiteCode = "'"+SelectBusinessSiteInfo.SiteCode+"'";
              }
              order.WhereSiteCode = whereSiteCode;
              // Requests the page given by pageIndex, with Constants.PageSize rows per page.
              Page = ServiceConnect.FrontConnect.SelectOrderAcc(order, new PageUtil(pageIndex) { Pagesize = Constants.PageSize });
              YUOrderList = Page.List;
              // The total is recomputed only when page 1 is loaded. Later pages keep the total
              // from the last page-1 load.
              if (pageIndex == 1)
              {
                  List<YUOrder> sumList = null;
                  // A first page with fewer rows than the page size already holds the whole
                  // result, so it is summed directly. For example, with a page size of 20, a page
                  // of 12 rows means 12 orders in total.
                  if (YUOrderList.Count < Constants.PageSize)
                  {
                      sumList = YUOrderList.ToList();
                  }
                 else
                  {

                      // A full page may have more rows behind it, so the same filter is queried
                      // again with no paging and the full result is summed. This second query also
                      // runs when the result fills exactly one page.
                      sumList = ServiceConnect.FrontConnect.SelectOrderAcc(order, null).List.ToList();
                  }

                 // Sums SumConsume in the units the service returns, with no division by 100.
                 SumAmountCollected = sumList.Sum(x => x.SumConsume);
              }
          }, () =>
          {
              IsBusy = false;
          });
      }

      /// <summary>
      /// Runs once from the constructor. It sets the default filters and loads the sites the
      /// current user belongs to.
      /// </summary>
      private void Init()
      {
         
              // The custom date pickers start hidden.
              IsShowDateTime = Visibility.Collapsed;

              // The first CycleList entry, "今天", is the default period.
              CycleItem = CycleList.First();

              BeginTime = DateTime.Today;
              // The custom range defaults to today through one month from now.
              EndTime=DateTime.Now.AddMonths(1);

              // The null TypeId entry stands for every order type; the other entries filter by
              // types 0, 1 and 2.
              OrderTypeList = new ObservableCollection<OrderType>
              {
                  new OrderType{TypeId=null,TypeName="全部"},
                  new OrderType{TypeId=0,TypeName="散席"},
                  new OrderType{TypeId=1,TypeName="宴席"},
                   new OrderType{TypeId=2,TypeName="团餐"},
              };
              SelectOrderType = OrderTypeList.First();
              // Loads the business-site links for the current user with BusinessType 1.
              BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
              {
                  BusinessCode = User.GetUser().UserId,
                  BusinessType = 1,
                  HotelCode = User.GetUser().HotelCode,
              });
              // The site codes are collected before the "全部" entry is inserted, so the entry's
              // null code never enters SiteCodeList. Because Init runs only once, the list is not
              // filled twice.
              BusinessSiteInfoList.ToList().ForEach(x=>SiteCodeList.Add(x.SiteCode));
              BusinessSiteInfoList.Insert(0,new YUSubjectionBusiness { SiteName="全部",SiteCode=null});
              // Preselects the entry matching the current site. If the current site code is null,
              // this matches "全部". First throws InvalidOperationException when nothing matches.
              SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x=>x.SiteCode==User.GetSiteCode().SiteCode).First();
             

      }
       /// <summary>
       /// 查询账单
       /// </summary>
      private ICommand _SearchComm;
       public ICommand SearchComm 
       {
           get
           {
              // The command is created on first access and reused after that.
              return _SearchComm ?? (_SearchComm = new RelayCommand((param =>
                {
                    SelectAccCom();
                })));
                   
           }
       }
       /// <summary>
       /// 查询账单
       /// </summary>
       public void SelectAccCom()
       {
           // A new search always starts again from the first page.
           Refresh(1);
       }


       /// <summary>
       /// 导出
       /// </summary>
       public RelayCommand _ExportComm;
       public ICommand ExportComm
       {
           get
           {
               // Created once, on first access, like SearchComm.
               return _ExportComm ?? (_ExportComm = new RelayCommand((param =>
               {
                   exportMethod();
               })));
           }
       }

       private void exportMethod()
       {


           ExportData();
           
       }

       private void ExportData()
       {
           // Sends the title, the column map, a page-by-page data source, a value formatter and a
           // notification callback. CreateExportDataSoure fetches 1000 rows per call, the same
           // figure passed here.
           ExportToExcel.ExcelPartial<YUOrder, List<YUOrder>>("订单查询", CreateDic(), CreateExportDataSoure, DataTransformFunc, () => { NotificationShow.ShowInformationBox("正在后台导出中，请稍后"); }, null, 1000, 10000);
       }
       /// <summary>
       /// 处理数据格式的接口
       /// </summary>
       /// <param name="name">导出属性</param>
       /// <param name="value">原始值</param>
       /// <returns>处理后的值</returns>
       object DataTransformFunc(string name, object value)
       {
           // Converts one exported cell, given the property name and the raw value.
           object val = null;
           switch (name)
           {
               case "IsLink":
                   // Convert.ToInt16 turns null into 0, so a missing IsLink exports as "否". Values
                   // other than 0 and 1 export as null.
                   if (Convert.ToInt16(value) == 0)
                   {
                       val = "否";
                   }
                   else if (Convert.ToInt16(value) == 1)
                   {
                       val = "是";

                   }
                   break;
               case "SumConsume":
                   {
                       long res = 0;
                       // A value that cannot be parsed leaves res at 0, so it exports as 0.
                       long.TryParse(value.ToString(), out res);
                       // Converts hundredths to a decimal amount, for example 12345 gives 123.45.
                       val = ((decimal)res) /(decimal)100;
                   }
                   break;
               default:
                   // Every other property is exported unchanged.
                   val = value;
                   break;
           }

           return val;
       }

       /// <summary>
       /// 建立导出查询项和中文字典
       /// </summary>
       /// <returns></returns>
       Dictionary<string, string> CreateDic()
       {
           // Maps YUOrder property names to Excel column headers. Only properties listed here are
           // named for export.
           return new Dictionary<string, string>
           { 
               {"OrderNo","订单号"},
               {"CheckoutTime","结账时间"},
               {"TableNumber","桌台号"},
               {"DinerNum","人数"}, 
               {"SumConsume","消费金额"},
               { "CreateTime","开台时间"},
               {"DinnerTime","时长(分)"},
               {"IsLink","联台"},
               {"DiningType","就餐类型"}, 
               {"CheckoutName","收银员"},
               {"WaiterName","服务员"},
               {"SiteName","来源"},
           };
       }

       /// <summary>
       /// 创建导出数据
       /// </summary>
       /// <param name="exeCount"></param>
       /// <returns></returns>
       List<YUOrder> CreateExportDataSoure(int exeCount)
       {
           //获取数据，注意页码和每页大小
          var lstRes =  ServiceConnect.FrontConnect.SelectOrderAcc(order, new PageUtil(exeCount) { Pagesize = 1000 }).List;
           // exeCount is used as the page number, and each call returns up to 1000 rows filtered
           // by the order field from the last Refresh.
           return lstRes.ToList();
       }
        
       /// <summary>
       /// 打印账单的方法
       /// </summary>
       public void PrintAcc()
       {
            // Works on YUOrderItem, the currently selected row. Because its getter creates an
            // empty order when nothing is set, the detail request always receives an object.
            try
            {
                var orderDetail = ServiceConnect.FrontConnect.SelectForQueryAccDetail(YUOrderItem);
                var BillModel = new BillAccountsModel();
                List<PrintDetailsModel> listPrintDetailsModel = new List<PrintDetailsModel>();
                foreach (YUOrderDishes info in orderDetail.DishesList)
                {
                    // Quantities use the "0.##" format, so 1.50 portions with unit "份" print as
                    // "1.5/份". Price and total are hundredths divided by 100, for example 2850
                    // becomes 28.5.
                    var detailInfo = new PrintDetailsModel()
                    {
                        UnitName = info.UnitTitle,
                        DishName = info.DishName,
                        Number = info.ViewAmount.Value.ToString("0.##") + "/" + info.UnitTitle,
                        Price = ((decimal)info.Price.Value / 100).ToString(),
                        TotalMoney =((decimal)info.SumMoney.Value/100).ToString(),
                        Remark = info.CookingRemark,
                    };
                    listPrintDetailsModel.Add(detailInfo);
                    // Each nested item is listed under its parent, indented by two spaces, with no
                    // price or total.
                    if (info.MenuDishDetail.Count > 0)
                    {
                        foreach (var subdetail in info.MenuDishDetail)
                        {
                            var detailSubInfo = new PrintDetailsModel()
                            {
                                UnitName = subdetail.UnitTitle,
                                DishName = "  " + subdetail.DishName,
                                Number = subdetail.ViewAmount.Value.ToString("0.##") + "/" + subdetail.UnitTitle,
                                Remark = subdetail.CookingRemark,
                            };
                            listPrintDetailsModel.Add(detailSubInfo);
                        }
                    }
                }
                BillModel.PrintDetailsList = listPrintDetailsModel;

                // A linked order (IsLink 1) prints its RelaCode instead of its own order number.
                BillModel.OrderNo = YUOrderItem.IsLink == 1 ? orderDetail.RelaCode : orderDetail.OrderNo;
                BillModel.TableNo = orderDetail.TableNumber;
                BillModel.DishNumber = orderDetail.DinerNum;


                BillModel.WaiterName = orderDetail.WaiterName;


                // The receivable amount and the checkout amount below both come from SumMoney.
                BillModel.ReceivableTotalMoney =((decimal)orderDetail.SumMoney.Value/100).ToString("0.##");
                BillModel.ConsumeMoneyStr = GetConsumeMoneyStr(orderDetail);
                BillModel.CheckoutMoney = ((decimal)orderDetail.SumMoney.Value / 100).ToString("0.##");
                BillModel.CheckOutDetail = GetCollectionMoneyStr(orderDetail);
                BillModel.MemberInfo = GetMemberInfoStr();

                BillModel.SiteName = User.GetSiteCode().SiteName;
                BillModel.DocName = "BillAccountsDoc";
                BillModel.NumberCopies = PrintSetConfig.GetBillCopies();
                // The format is chosen by substring, checked in the order 76, 58, A4. A setting
                // that contains none of these leaves PrintFormat at its default.
                if (PrintSetConfig.GetBillPrintFormat().Contains("76"))
                {
                    BillModel.PrintFormat = 1;
                }
                else if (PrintSetConfig.GetBillPrintFormat().Contains("58"))
                {
                    BillModel.PrintFormat = 0;
                }
                else if (PrintSetConfig.GetBillPrintFormat().Contains("A4"))
                {
                    BillModel.PrintFormat = 2;
                }
                BillModel.SubmitTime = orderDetail.CheckoutTime.ToString();
                BillModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                BillModel.SiteCode = User.GetSiteCode().SiteCode;
                // The first P-BILL parameter for this hotel and site supplies the bill remark. If
                // there is no such parameter, the remark is null.
                var billPara = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel { Code = "P-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault();
                BillModel.BillRemark = billPara != null ? billPara.FirstValue : null;
                BillModel.DataID = new List<string>{ orderDetail.OrderNo };
                // Removes every run of characters other than A–Z from the order number, for
                // example "AB12C3" gives "ABC".
                BillModel.PrintBillType = Regex.Replace(BillModel.OrderNo, "[^A-Z]+", "");
                string MemberResContent = string.Empty;
                // A protocol unit takes precedence over a member name. If neither is present,
                // CustomerSource is an empty string.
                if (!string.IsNullOrEmpty(orderDetail.ProtocolunitName))
                {
                    MemberResContent = "(单位)" + orderDetail.ProtocolunitName;
                }
                else if (!string.IsNullOrEmpty(orderDetail.MemberName))
                {
                    MemberResContent = "(会员)" + orderDetail.MemberName;
                }
                BillModel.CustomerSource = MemberResContent;
                // The active (State 0) bill settings for this site are combined with the finished
                // model to produce the content layout. That is why this step comes after every
                // other field is set.
                var printContentDesignList = AccountDetailVM.GetBillContentList(ServiceConnect.SysConnect.SearchBillSettingsForList(new YDBillSettings
                {
                    HotelCode=User.GetUser().HotelCode,
                    SiteCode=User.GetSiteCode().SiteCode,
                    State=0,
                }).ToList(),BillModel);
                BillModel.PrintBillSettingsList = printContentDesignList;
                // The printer check comes after the model is fully built and every query has run.
                // When no printer is set, the method shows a warning and returns without printing.
                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                {
                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");

                    return;
                }
                try
                {
                    FrontRealPrint.FrontPrint(BillModel, "BillAccountsRenderer");
                }
                catch (Exception ex)
                {
                    // A print failure is shown as a warning and is not passed to the caller.
                    NotificationShow.ShowWarningBox(ex.Message);
                    return;
                }
            }
            catch
            {

                // Any other failure goes to the caller unchanged, with its original stack trace,
                // because a bare throw is used.
                throw;
            }
            
       }
       string GetConsumeMoneyStr(YUOrderDetail pringBillModel)
       {
           // Each non-zero component is added as "label：amount" on its own line. Labels marked (减)
           // are amounts taken off the bill.
           StringBuilder sb = new StringBuilder();
           //菜品消费
           if (pringBillModel.ConsumeMoney != 0)
           {
               sb.Append("菜品消费：" + (Convert.ToDecimal(pringBillModel.ConsumeMoney) / 100).ToString("0.##") + "\n");
           }
           //打包费
           if (pringBillModel.PackageFee != 0)
           {
               sb.Append("打包费：" + (Convert.ToDecimal(pringBillModel.PackageFee) / 100).ToString("0.##") + "\n");
           }
           //配送费
           if (pringBillModel.DispatchFee != 0)
           {
               sb.Append("配送费：" + (Convert.ToDecimal(pringBillModel.DispatchFee) / 100).ToString("0.##") + "\n");
           }
           //服务费
           if (pringBillModel.ServiceCharge != 0)
           {
               sb.Append("服务费：" + (Convert.ToDecimal(pringBillModel.ServiceCharge) / 100).ToString("0.##") + "\n");
           }
           //补低消
           if (pringBillModel.MinChargeBalance != 0)
           {
               sb.Append("补低消：" + (Convert.ToDecimal(pringBillModel.MinChargeBalance) / 100).ToString("0.##") + "\n");
           }
           //包厢费
           if (pringBillModel.RoomCharge != 0)
           {
               sb.Append("包厢费：" + (Convert.ToDecimal(pringBillModel.RoomCharge) / 100).ToString("0.##") + "\n");
           }
           //团餐补差
           if (pringBillModel.ConsumeOthers != 0)
           {
               sb.Append("团餐补差：" + (Convert.ToDecimal(pringBillModel.ConsumeOthers) / 100).ToString("0.##") + "\n");
           }
           //折扣金额
           if (pringBillModel.Discounts != 0)
           {
               sb.Append("(减)折扣金额：" + (Convert.ToDecimal(pringBillModel.Discounts) / 100).ToString("0.##") + "\n");
           }
           //赠送金额
           if (pringBillModel.Giving != 0)
           {
               sb.Append("(减)赠送金额：" + (Convert.ToDecimal(pringBillModel.Giving) / 100).ToString("0.##") + "\n");
           }
           //系统优惠
           if (pringBillModel.PreferentialPrice != 0)
           {
               sb.Append("(减)系统优惠：" + (Convert.ToDecimal(pringBillModel.PreferentialPrice) / 100).ToString("0.##") + "\n");
           }
           // The last newline is removed. For example, ConsumeMoney 10000 and ServiceCharge 500
           // give "菜品消费：100\n服务费：5", and an order with every component at zero gives an empty
           // string.
           return sb.ToString().TrimEnd('\n');
       }

       /// <summary>
       /// 获取收款信息
       /// </summary>
       /// <param name="orderDetail"></param>
       /// <returns></returns>
       private List<CheckOutBusiness> GetCollectionMoneyStr(YUOrderDetail orderDetail)
       {
           List<CheckOutBusiness> listCheckOutBusiness = new List<CheckOutBusiness>();
           //查询本次结帐，非返现的账单
           var accountsList = ServiceConnect.FrontConnect.SearchAccountsForList(new YUAccounts { OrderNo = orderDetail.OrderNo });
           // Rows with Red equal to 1 are left out of every total below.
           var realAccountsList = accountsList.Where(x => x.Red != 1);

           //拼接收款
           if (realAccountsList.Any())
           {
               //获取现金支付收款
               var cashMoney = realAccountsList.Where(x => x.PaymentMethod == "ZFFS-XJ").Sum(y => y.Money);
               //获取支付宝收款
               var alipayMoney = realAccountsList.Where(x => x.PaymentMethod == "ZFFS-AliPay").Sum(y => y.Money);
               //获取微信收款
               var wechatMoney = realAccountsList.Where(x => x.PaymentMethod == "ZFFS-WXinPay").Sum(y => y.Money);
               //拼接 现金
               if (cashMoney > 0)
               {
                   // Only payment totals above zero are listed. For example, two rows of 3000 and
                   // 2000 give "现金：50".
                   listCheckOutBusiness.Add(new CheckOutBusiness() { BusinessItem = "现金：" + ((decimal)cashMoney / 100).ToString(), BusinessDetail = "现金收款" });
               }
               //拼接支付宝金额
               if (alipayMoney > 0)
               {
                   listCheckOutBusiness.Add(new CheckOutBusiness() { BusinessItem = "支付宝：" + ((decimal)alipayMoney / 100).ToString(), BusinessDetail = "支付宝收款" });
               }

               //拼接微信金额
               if (wechatMoney > 0)
               {
                   listCheckOutBusiness.Add(new CheckOutBusiness() { BusinessItem = "微信：" + ((decimal)wechatMoney / 100).ToString(), BusinessDetail = "微信收款" });
               }
               //分组获取其他收款
               var groupList = realAccountsList.GroupBy(x => new { x.PaymentName, x.BusinessDetail });
               foreach (var group in groupList)
               {
                   // These three names are skipped here, because the fixed lines above already
                   // cover those payments.
                   if (group.Key.PaymentName == "现金" || group.Key.PaymentName == "支付宝" ||
                        group.Key.PaymentName == "微信")
                   {
                       continue;
                   }
                   // Null Money values are not handled here; Value is read directly. The sum is
                   // shown without the "0.##" format used elsewhere.
                   listCheckOutBusiness.Add(new CheckOutBusiness()
                        {
                            BusinessItem = group.Key.PaymentName + "：" + group.Sum(x => (decimal)x.Money.Value / 100),
                            BusinessDetail = group.Key.BusinessDetail
                        });
               }

           }
           return listCheckOutBusiness;
       }

       private string GetMemberInfoStr()
       {
           StringBuilder sw = new StringBuilder();
           // Member lines are added only when the selected order has a member number. Otherwise
           // the result is an empty string.
           if (!string.IsNullOrWhiteSpace(YUOrderItem.MemberNo))
           {
               // First throws when no member matches the number.
               var memberModel = ServiceConnect.SysConnect.SearchMemberForList(new MemberModel
               {
                   AccNo = YUOrderItem.MemberNo,
               }).First();
               sw.Append("会员卡号：" + memberModel.CardNo + "\n");
               sw.Append("剩余积分：" + memberModel.RemainPoint + "\n");
               // The last line has no trailing newline, so the text ends cleanly.
               sw.Append("可用余额：" + memberModel.Overage);
           }
           return sw.ToString();
       }
       /// <summary>
       /// 清空
       /// </summary>
       private ICommand _ClearComm;
       public ICommand ClearComm
       {
           get
           {
               // Created once, on first access.
               return _ClearComm ?? (_ClearComm = new RelayCommand((param =>
               {
                   ClearAccCom();
               })));

           }
       }
       /// <summary>
       /// 清空
       /// </summary>
       public void ClearAccCom()
       {
           // Resets the period, the custom dates, the cashier and the table number to the defaults
           // Init uses. The order type and the site selection keep their current values.
           IsShowDateTime = Visibility.Collapsed;

           CycleItem = CycleList.First();

           BeginTime = DateTime.Today;
           EndTime = DateTime.Now.AddMonths(1);
           CreateName = null;
           TableNum = null;
           // Reloads from page 1 with the reset filters.
           Refresh(1);
       }
       /// <summary>
       /// 是否显示时间
       /// </summary>
       private Visibility _IsShowDateTime;
       public Visibility IsShowDateTime
       {
           get { return _IsShowDateTime; }
           set
           {
               _IsShowDateTime= value;
               // Controls whether the custom date range is visible.
               this.RaisePropertyChanged("IsShowDateTime");
           }
       }
       /// <summary>
       /// 时间段列表
       /// </summary>
       private ObservableCollection<string > _CycleList;
       public ObservableCollection<string> CycleList
       {
           get 
           {
               // Created on first read. The order of these four entries matters, because Init and
               // ClearAccCom select the first one.
               if (_CycleList == null)
               {
                   _CycleList = new ObservableCollection<string>();
                   _CycleList.Add("今天");
                   _CycleList.Add("昨天");
                   _CycleList.Add("两天内");
                   _CycleList.Add("自定义");
               }
               return _CycleList; 
           }
           set 
           {
               _CycleList = value;
               this.RaisePropertyChanged("CycleList");
           }
       }
       /// <summary>
       /// 时间段列表项
       /// </summary>
       private string _CycleItem;
       public string CycleItem
       {
           get { return _CycleItem; }
           set
           {
               // Refresh compares this value with the exact strings in CycleList, so any other
               // value means no date filter.
               _CycleItem= value;
               this.RaisePropertyChanged("CycleItem");
           }
       }

       /// <summary>
       /// 开始时间
       /// </summary>
       private DateTime _BeginTime;
       public DateTime BeginTime
       {
           get { return _BeginTime; }
           set
           {
               _BeginTime= value;
               // Used as the start of the range only when CycleItem is "自定义".
               this.RaisePropertyChanged("BeginTime");
           }
       }

       /// <summary>
       /// 结束时间
       /// </summary>
       private DateTime _EndTime;
       public DateTime EndTime
       {
           get { return _EndTime; }
           set
           {
               // Only the date part counts; Refresh moves the end to 23:59:59 of that day.
               _EndTime= value;
               this.RaisePropertyChanged("EndTime");
           }
       }

       /// <summary>
       /// One entry in the order-type list. A null TypeId means all order types.
       /// </summary>
       public class OrderType :BaseViewModel
       {
                    /// <summary>
		///类型ID
		/// </summary>
		private short? _type_id;
		public short? TypeId
		{
			get{return _type_id;}
			set
			{
				_type_id=value;
				this.RaisePropertyChanged("TypeId");
			}
		}
		
		/// <summary>
		///类型名称
		/// </summary>
		private string _type_name;
		public string TypeName
		{
			get{return _type_name;}
			set
			{
				_type_name=value;
				this.RaisePropertyChanged("TypeName");
			}
		}
       }
       /// <summary>
       /// 订单类型列表
       /// </summary>
       private ObservableCollection<OrderType> _orderTypeList;
       /// <summary>
       /// Init replaces this list with the four fixed types; until then the getter returns an empty
       /// collection.
       /// </summary>
       public ObservableCollection<OrderType> OrderTypeList
       {
           get 
           {
               if (_orderTypeList == null)
               {
                   _orderTypeList = new ObservableCollection<OrderType>();

               }
               return _orderTypeList;
          }
           set 
           {
               _orderTypeList = value;
               this.RaisePropertyChanged("OrderTypeList");
           }
       }
       /// <summary>
       /// 选择订单类型
       /// </summary>
       private OrderType _selectOrderType;
       /// <summary>
       /// Refresh reads TypeId without a null check, so this must be set (Init does that) before
       /// any search.
       /// </summary>
       public OrderType SelectOrderType
        {
            get { return _selectOrderType; }
            set
           {
               _selectOrderType= value;
               this.RaisePropertyChanged("SelectOrderType");
           }
       }

       /// <summary>
       /// 总计
       /// </summary>
       private decimal? _SumAmountCollected = 0;
       /// <summary>
       /// Set only when page 1 loads, in the units the service returns.
       /// </summary>
       public decimal? SumAmountCollected
       {
           get { return _SumAmountCollected; }
           set
           {
               _SumAmountCollected = value;
               this.RaisePropertyChanged("SumAmountCollected");
           }
       }
       /// <summary>
       /// 下拉数据
       /// </summary>
       private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
       /// <summary>
       /// After Init, the first entry is "全部" with a null SiteCode, followed by the user's sites.
       /// </summary>
       public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
       {
           get 
           {
               if (_businessSiteInfoList == null) 
               {
                   _businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>();
               }
               return _businessSiteInfoList; 
           }
           set 
           {
               _businessSiteInfoList = value;
               this.RaisePropertyChanged("BusinessSiteInfoList");
           }
       }
       /// <summary>
       /// 下拉数据值
       /// </summary>
       private YUSubjectionBusiness _selectBusinessSiteInfo;
       public YUSubjectionBusiness SelectBusinessSiteInfo
       {
           // Never returns null; with nothing selected it returns an empty object whose null
           // SiteCode means all sites.
           get 
           {
               if (_selectBusinessSiteInfo == null) 
               {
                   _selectBusinessSiteInfo = new YUSubjectionBusiness();
               }
               return _selectBusinessSiteInfo; 
           }
           set 
           {
               _selectBusinessSiteInfo = value;
               this.RaisePropertyChanged("SelectBusinessSiteInfo");
           }
       }
       /// <summary>
       /// 门店编码列表
       /// </summary>
       private List<string> _siteCodeList;

       public List<string> SiteCodeList
       {
           get 
           { 
               // Assigns through the setter, so the first read also raises a change notification.
               return _siteCodeList ?? (SiteCodeList = new List<string>()); 
           }
           set
           {
               _siteCodeList = value;
               this.RaisePropertyChanged("SiteCodeList");
           }
       }
          
       /// <summary>
       /// 加载数据时忙蒙版
       /// </summary>
       private bool _IsBusy;
       /// <summary>
       /// Raises a notification only when the value actually changes.
       /// </summary>
       public bool IsBusy
       {
           get { return _IsBusy; }
           set
           {
               if (_IsBusy != value)
               {
                   _IsBusy = value;
                   RaisePropertyChanged("IsBusy");
               }
           }
       }

       /// <summary>
       ///订单表
       /// </summary>

       private ObservableCollection<YUOrder> _YUOrderList;
       /// <summary>
       /// Replaced as a whole on every Refresh with the rows of the loaded page.
       /// </summary>
       public ObservableCollection<YUOrder> YUOrderList
       {
           get
           {
               if (_YUOrderList == null)
               {
                   _YUOrderList = new ObservableCollection<YUOrder>();
               }
               return _YUOrderList;
           }
           set
           {
               _YUOrderList = value;
               this.RaisePropertyChanged("YUOrderList");
           }
       }
       #region
       private YUOrder _YUOrderItem;
       /// <summary>
       /// The selected order that PrintAcc and GetMemberInfoStr work on. When nothing is set, the
       /// getter creates an empty order.
       /// </summary>
       public YUOrder YUOrderItem
       {
           get
           {
               if (_YUOrderItem == null)
               {
                   _YUOrderItem = new YUOrder();
               }
               return _YUOrderItem;
           }
           set
           {
               _YUOrderItem = value;
               this.RaisePropertyChanged("YUOrderItem");
           }
       }
       #endregion

       #region

       /// <summary>
       /// 分页数据
       /// </summary>
       private DataPage<YUOrder> _page;
       /// <summary>
       /// Holds the last page result returned by the service. The order list is taken from it on
       /// each Refresh.
       /// </summary>
       public DataPage<YUOrder> Page
       {
           get {

               return _page ?? (_page = new DataPage<YUOrder> ());
           }
           set{
               _page = value;
               this.RaisePropertyChanged("Page");
           }
       }
       #endregion

       /// <summary>
       ///收银员
       /// </summary>
       private string _CreateName;
       /// <summary>
       /// Used as the CheckoutName filter. A null value is passed to the service as-is.
       /// </summary>
       public string CreateName
       {
           get { return _CreateName; }
           set
           {
               _CreateName = value;
               this.RaisePropertyChanged("CreateName");
           }
       }
       /// <summary>
       /// 桌台号
       /// </summary>
       private string _TableNum;
       /// <summary>
       /// Used as the TableNumber filter.
       /// </summary>
       public string TableNum
       {
           get { return _TableNum; }
           set
           {
               _TableNum = value;
               this.RaisePropertyChanged("TableNum");
           }
       }
   }
}
