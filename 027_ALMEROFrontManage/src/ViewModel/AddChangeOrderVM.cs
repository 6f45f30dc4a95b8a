/*
 * Backs a WPF window that builds, edits and prints an adjusted restaurant bill. A dish list and a
 * list of business payment rows are filled in one of three ways: from a blank start, from an
 * existing order, or from a stored adjustment record. Relay commands then edit both lists through
 * modal child dialogs. Every dish change ends in CountTotalMoney and every payment change in
 * CountTotalAccMoney, which keeps the bound totals in step. Setting InternalMode always clears the
 * form, so any loading has to follow the mode change. Confirm prints first and then saves the
 * header, the flattened dish rows and the payment rows in one service call.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ChangeOrder;
using ALMERO.FrontManage.ChildView;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.ChangeOrder;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.CommonBusiness.Model;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>  
    /// 调单业务  VM层
    /// </summary>     
    /// <version>V1.0.0</version>
    public class AddChangeOrderVM : BaseViewModel, IValidationExceptionHandler
    {
        #region 字段

        /// <summary>
        /// 会员账户
        /// </summary>
        private string _memberAccNo;

        /// <summary>
        /// 依赖的窗口
        /// </summary>
        readonly Window _window;

        #region 命令

        #region 读取订单命令

        /// <summary>
        /// 读取订单命令
        /// </summary>      
        /// <returns>读取订单命令</returns>
        private ICommand _readOrderCommand;

        #endregion



        #region 读取历史调单命令

        /// <summary>
        /// 读取历史调单命令
        /// </summary>      
        /// <returns>读取历史调单命令</returns>
        private ICommand _readChangeOrderCommand;

        #endregion

        #region 选择客户 命令

        /// <summary>
        /// 选择客户 命令
        /// </summary>      
        /// <returns>选择客户命令</returns>
        private ICommand _selectGustCommand;

        #endregion

        #region [清空信息]命令

        /// <summary>
        /// [清空信息]命令
        /// </summary>       
        /// <returns>清空信息 命令</returns>
        private ICommand _ClearComm;

        #endregion

        #region 批量移除

        /// <summary>
        /// 批量移除
        /// </summary>       
        /// <returns>移除命令</returns>
        private ICommand _batchDeleteCommand;

        #endregion

        #region 添加菜品

        /// <summary>
        /// 添加菜品
        /// </summary>      
        /// <returns>添加菜品命令</returns>
        private ICommand _addDishCommand;

        #endregion

        #region 打折

        /// <summary>
        /// 打折
        /// </summary>      
        /// <returns>打折命令</returns>
        private ICommand _discountCommand;

        #endregion

        #region 赠送

        /// <summary>
        /// 赠送
        /// </summary>     
        ///  <returns>赠送命令</returns>
        private ICommand _gifhCommand;

        #endregion

        #region 删除菜品

        /// <summary>
        /// 删除菜品
        /// </summary>        
        /// <returns>删除菜品</returns>
        private ICommand _deleteDishCommand;

        #endregion

        #region 添加挂账命令

        /// <summary>
        /// 添加挂账命令
        /// </summary>       
        /// <returns>添加挂账命令</returns>
        private ICommand _accountCommand;

        #endregion

        #region 添加会员命令

        /// <summary>
        /// 添加会员命令
        /// </summary>       
        /// <returns>添加会员命令</returns>
        private ICommand _memberCommand;

        #endregion

        #region 添加商务命令

        /// <summary>
        /// 添加商务命令
        /// </summary>       
        /// <returns>添加商务命令</returns>
        private ICommand _hangingAccountCommand;

        #endregion

        #region 添加其他命令

        /// <summary>
        /// 添加其他命令
        /// </summary>       
        /// <returns>添加其他命令</returns>
        private ICommand _otherCommand;

        #endregion

        #region 删除商务

        /// <summary>
        /// 删除商务
        /// </summary>       
        /// <returns>删除商务命令</returns>
        private ICommand _deleteBusinessCommand;

        #endregion

        #region 预览命令

        /// <summary>
        /// 预览命令
        /// </summary>
        /// <returns>预览命令</returns>
        private ICommand _previewCommand;

        #endregion

        #region 确认命令

        /// <summary>
        /// 确认命令
        /// </summary>      
        /// <returns>确认命令</returns>
        private ICommand _confirmCommand;

        #endregion

        #region 取消命令

        /// <summary>
        /// 取消命令
        /// </summary>        
        /// <returns>取消命令</returns>
        private ICommand _cancelCommand;

        #endregion



        #endregion

        #region 内部使用模式

        /// <summary>
        /// 内部使用模式
        /// </summary>
        private int _internalMode;

        #endregion

        #region 调单是否可编辑

        /// <summary>
        /// 调单是否可编辑
        /// </summary>
        private bool _canEdit;

        #endregion

        #region 是否正忙

        /// <summary>
        /// 是否正忙
        /// </summary>    
        private bool _isBusy;

        #endregion

        #region 开台菜品明细列表

        /// <summary>
        /// 开台菜品明细列表
        /// </summary>        
        private ObservableCollection<ChangeOrderDishModel> _dishList;

        #endregion

        #region  商务支付列表

        /// <summary>
        /// 商务支付列表
        /// </summary>        
        private ObservableCollection<YUChangeOrderAccount> _businessList;

        #endregion

        #region 总商务金额

        /// <summary>
        /// 总商务金额
        /// </summary>       
        /// <returns>总商务金额</returns>
        private int _totalAccMoney;

        #endregion

        #region 账单号

        /// <summary>
        /// 账单号
        /// </summary>       
        /// <returns>账单号</returns>
        private string _orderNo;

        #endregion

        #region 台号

        /// <summary>
        /// 台号
        /// </summary>        
        /// <returns>台号</returns>
        private string _tableNumber;

        #endregion

        #region 开台人数

        /// <summary>
        /// 开台人数
        /// </summary>        
        /// <returns>开台人数</returns>
        private int? _dinerNum;

        #endregion

        #region 服务员

        /// <summary>
        /// 服务员
        /// </summary>        
        /// <returns>服务员</returns>
        private string _waiter;

        #endregion

        #region 客户来源

        /// <summary>
        /// 客户来源
        /// </summary>       
        /// <returns>客户来源</returns>
        private string _consumer;

        #endregion

        #region 营业日期

        /// <summary>
        /// 营业日期
        /// </summary>       
        /// <returns>营业日期</returns>
        private DateTime? _checkoutTime;

        #endregion

        #region 服务费

        /// <summary>
        /// 服务费
        /// </summary>        
        /// <returns>服务费</returns>
        private int? _serviceRecharge;

        #endregion

        #region 打印时间

        /// <summary>
        /// 打印时间
        /// </summary>       
        /// <returns>打印时间</returns>
        private DateTime? _printTime;

        #endregion

        #region 总金额

        /// <summary>
        /// 总金额
        /// </summary>       
        /// <returns>总金额</returns>
        private int _totalMomey;

        #endregion

        #region 消费金额

        /// <summary>
        /// 消费金额
        /// </summary>        
        /// <returns>消费金额</returns>
        private int _consumeMoney;

        #endregion

        #region 折扣金额

        /// <summary>
        /// 折扣金额
        /// </summary>       
        /// <returns>折扣金额</returns>
        private int _discountMoney;

        #endregion

        #region 赠送金额

        /// <summary>
        /// 赠送金额
        /// </summary>        
        /// <returns>赠送金额</returns>
        private int _giftMoney;

        #endregion

        #endregion

        #region 构造函数

        /// <summary>
        /// The window is the owner of every child dialog and is closed by Confirm and Cancel. A
        /// blank changeOrderCode starts a new, editable adjustment; any other code opens that
        /// stored record.
        /// </summary>
        public AddChangeOrderVM(Window window, string changeOrderCode)
        {
            _window = window;
            // Init throws when a non-blank code matches no stored record, so construction fails
            // instead of showing an empty read-only form.
            Init(changeOrderCode);
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>       
        private void Init(string changeOrderCode)
        {
            // Only a null, empty or whitespace code makes the form editable; opening a stored
            // record leaves CanEdit false.
            var flag = string.IsNullOrWhiteSpace(changeOrderCode);
            CanEdit = flag;
            if (CanEdit)
            {
                // Setting the mode raises the mode notifications and runs Clear. On a new instance
                // Clear only resets fields and lazily creates the two empty lists.
                InternalMode = 0;
                return;
            }
            // The mode must be set before anything is loaded, because the InternalMode setter
            // always calls Clear; assigning it after the loads below would wipe them.
            InternalMode = 2;
            // SingleOrDefault returns null when nothing matches and throws when more than one
            // record has this code; the null case becomes an exception on the next line.
            var changeOrder = ServiceConnect.FrontConnect.SearchChangeOrderForList(new YUChangeOrder()
            {
                ChangeOrderCode = changeOrderCode
            }).SingleOrDefault();
            if (changeOrder == null) throw new Exception();

            OrderNo = changeOrder.OrderNo;
            CheckoutTime = changeOrder.CheckoutTime;
            Consumer = changeOrder.Consumer;
            DinerNum = changeOrder.DinerNum;
            PrintTime = changeOrder.PrintTime;
            // The ServiceRecharge setter recomputes totals, but DishList is still empty at this
            // point, so the figures only become right after the CountTotalMoney call at the end.
            ServiceRecharge = changeOrder.ServiceRecharge;
            TableNumber = changeOrder.TableNumber;
            Waiter = changeOrder.Waiter;
            // The member account lives only in this field and raises no notification; it is read
            // when the print model and the saved order are built.
            _memberAccNo = changeOrder.MemberAccNo;

            var accounts = ServiceConnect.FrontConnect.SearchChangeOrderAccountForList(new YUChangeOrderAccount()
            {
                ChangeOrderCode = changeOrderCode
            });

            // Assigning a new collection raises the BusinessList notification; TotalAccMoney is
            // recomputed from it at the end of Init.
            BusinessList = accounts.ToObservableCollection();

            var yuChangeOrderDishes = ServiceConnect.FrontConnect.SearchChangeOrderDishForList(new YUChangeOrderDish()
            {
                ChangeOrderCode = changeOrderCode
            });

            // ConvertDishModel keeps the flag 0 rows as top-level dishes and nests the flag 9 rows
            // that share a MenuAndDetailGuid under them.
            DishList = ConvertDishModel(yuChangeOrderDishes).ToObservableCollection();
            // The list setters do not recompute totals, so both sums are worked out here once the
            // lists are in place.
            CountTotalMoney();
            CountTotalAccMoney();
        }

        /// <summary>
        /// 清空
        /// </summary>        
        private void Clear()
        {
            // Every header field is reset to empty or null. Both lists are emptied in place, so
            // bound grids keep the same collection instances.
            OrderNo = "";
            TableNumber = "";
            DinerNum = null;
            Waiter = "";
            Consumer = "";
            CheckoutTime = null;
            // The ServiceRecharge setter already recomputes totals at this point, using the dishes
            // that have not been cleared yet; the call at the end gives the final zeros.
            ServiceRecharge = null;
            PrintTime = null;
            _memberAccNo = "";
            // The DishList and BusinessList getters create their collections on first use, so
            // Clear works on a fresh instance as well.
            DishList.Clear();
            BusinessList.Clear();
            // Only the dish totals are recomputed. With an empty DishList and a null service
            // charge they all become 0.
            CountTotalMoney();
        }

        #endregion

        #region 计算总消费

        /// <summary>
        /// 计算总消费
        /// </summary>        
        private void CountTotalMoney()
        {
            // Worked example: dish A has TotalMoney 3000 and DiscountedMoney 2400, gifted dish B
            // has TotalMoney 1000, and the service charge is 500. ConsumeMoney comes out as 4000.
            // A null TotalMoney counts as 0.
            ConsumeMoney = DishList.Sum(x => x.TotalMoney ?? 0);
            // Gifted rows count in full towards GiftMoney; their DiscountedMoney is ignored. In
            // the example GiftMoney is 1000.
            GiftMoney = DishList.Where(x => x.IsGive == 1).Sum(x => x.TotalMoney ?? 0);
            // The discount is the gap between the list total and the discounted total, taken over
            // non-gifted rows only, so a gifted row is never subtracted twice. In the example it
            // is 3000 - 2400 = 600.
            DiscountMoney = DishList.Where(x => x.IsGive != 1).Sum(y => (y.TotalMoney ?? 0) - (y.DiscountedMoney ?? 0));
            // In the example the total is 4000 + 500 - 600 - 1000 = 2900. All values are integers
            // in hundredths, so this is shown as 29 wherever the code divides by 100.
            TotalMomey = ConsumeMoney + (ServiceRecharge ?? 0) - DiscountMoney - GiftMoney;
        }

        /// <summary>
        /// 计算总商务金额
        /// </summary>        
        private void CountTotalAccMoney()
        {
            // A null Money counts as 0. This sum stands apart from TotalMomey and is never
            // subtracted from it.
            TotalAccMoney = BusinessList.Sum(x => x.Money ?? 0);
        }

        #endregion

        #region SetectedDishInfoToChangeDish 转换为调单的菜品

        /// <summary>
        /// SetectedDishInfoToChangeDish 转换为调单的菜品
        /// </summary>
        /// <param name="SelectList">原始的菜品</param>
        /// <returns>转换后的调单的菜品</returns>
        private List<ChangeOrderDishModel> SetectedDishInfoToChangeDish(ObservableCollection<SelectDishInfoModel> SelectList)
        {
            // Only new rows are built here. The caller appends them to DishList and recomputes the
            // totals.
            List<ChangeOrderDishModel> list = new List<ChangeOrderDishModel>();
            foreach (SelectDishInfoModel item in SelectList)
            {
                // A selected dish is skipped when DishList already holds its DishCode. The check
                // looks only at DishList, not at the rows built in this loop, so one selection can
                // still yield two rows with the same code.
                var find = DishList.Where(x => x.DishCode == item.DishCode).FirstOrDefault();
                if (find == null)
                {
                    // A new dish starts undiscounted: Discount is 100 and DiscountedMoney equals
                    // SumMoney, so it adds nothing to DiscountMoney until the discount command
                    // changes it.
                    ChangeOrderDishModel dish = new ChangeOrderDishModel()
                    {
                        DishCode = item.DishCode,
                        DishName = item.DishName,
                        DishUnit = item.UnitTitle,
                        Amount = item.OrderNum == null ? null : (decimal?)item.OrderNum,
                        Price = item.Price,
                        Discount = 100,
                        TotalMoney = item.SumMoney,
                        DiscountedMoney = item.SumMoney,
                        IsGive = 0,
                        IsShowDetail = item.IsShowDetail
                    };
                    // When MenuDishDetail is null, the null-conditional Count gives null and null
                    // > 0 is false, so only non-empty detail lists are copied.
                    if (item.MenuDishDetail?.Count > 0)
                    {
                        ObservableCollection<ChangeOrderDishModel> details = new ObservableCollection<ChangeOrderDishModel>();
                        foreach (SelectDishInfoModel x in item.MenuDishDetail)
                        {
                            // Detail rows get no money or discount of their own, and they take
                            // Price and unit from the parent selection rather than from the detail
                            // item.
                            ChangeOrderDishModel detailsDish = new ChangeOrderDishModel()
                            {
                                DishCode = x.DishCode,
                                DishName = x.DishName,
                                Amount = x.OrderNum == null ? null : (decimal?)x.OrderNum,
                                Price = item.Price,
                                DishUnit = item.UnitTitle
                            };
                            details.Add(detailsDish);
                        }

                        // A non-null MenuDishDetail makes the row a package. AddPrintDish prints
                        // it with the package unit, and ConfirmCommandFunc links its children to
                        // it through a new GUID.
                        dish.MenuDishDetail = details;
                    }

                    list.Add(dish);

                }
            }

            return list;
        }

        #endregion

        #region 项目  数据检查

        /// <summary>
        /// 修改时 数据检查
        /// </summary>        
        private bool CheckData()
        {
            // The order number is the only field checked. Preview and confirm both stop here,
            // before printing or saving, when it is null or empty.
            if (string.IsNullOrEmpty(OrderNo))
            {
                NotificationShow.ShowWarningBox("请先填写单号！");
                return false;
            }

            return true;
        }

        #endregion

        #region 静态方法

        #region 方法  将数据库数据转换为ModelList

        /// <summary>
        /// 将数据库数据转换为ModelList
        /// </summary>        
        internal static IEnumerable<ChangeOrderDishModel> ConvertDishModel(ICollection<YUChangeOrderDish> dishes)
        {

            // A null collection gives null, not an empty sequence.
            if (dishes == null) return null;
            var list = new List<ChangeOrderDishModel>();
            foreach (var dish in dishes)
            {
                // Only flag 0 rows become top-level entries. Flag 9 rows are gathered below as
                // children, and rows with any other flag are dropped.
                if (dish.DishFlag == 0)
                {
                    var inModel = new ChangeOrderDishModel()
                    {
                        Amount = dish.Amount,
                        Discount = dish.Discount,
                        DiscountedMoney = dish.DiscountedMoney,
                        DishCode = dish.DishCode,
                        DishName = dish.DishName,
                        DishUnit = dish.Unit,
                        Id = dish.Id,
                        IsChecked = false,
                        IsGive = dish.IsGive,
                        IsShowDetail = false,
                        Price = dish.Price,
                        TotalMoney = dish.TotalMoney
                    };
                    // Every row with a non-blank MenuAndDetailGuid gets a MenuDishDetail
                    // collection, even when no child rows match, so later code treats it as a
                    // package.
                    if (!string.IsNullOrWhiteSpace(dish.MenuAndDetailGuid))
                    {
                        // Children are found by scanning the whole input for each package row, so
                        // the work grows with the square of the row count.
                        var details = dishes.Where(x => x.MenuAndDetailGuid == dish.MenuAndDetailGuid && x.DishFlag == 9).ToList();
                        inModel.MenuDishDetail = new ObservableCollection<ChangeOrderDishModel>();
                        foreach (var child in details)
                        {
                            var inChild = new ChangeOrderDishModel()
                            {
                                Amount = child.Amount,
                                Discount = child.Discount,
                                DiscountedMoney = child.DiscountedMoney,
                                DishCode = child.DishCode,
                                DishName = child.DishName,
                                DishUnit = child.Unit,
                                Id = child.Id,
                                IsChecked = false,
                                IsGive = child.IsGive,
                                IsShowDetail = false,
                                Price = child.Price,
                                TotalMoney = dish.TotalMoney
                            };
                            inModel.MenuDishDetail.Add(inChild);
                        }
                    }

                    list.Add(inModel);
                }

            }

            return list;
        }

        #endregion

        #region 方座  添加菜品到打印Model

        /// <summary>
        /// 方法  添加菜品到打印Model
        /// </summary>
        internal static List<PrintDetailsModel> AddPrintDish(ObservableCollection<ChangeOrderDishModel> parmOrderDisheList)
        {
            try
            {
                List<PrintDetailsModel> DishDetailList = new List<PrintDetailsModel>();
                foreach (var dish in parmOrderDisheList)
                {
                    var detailModel = new PrintDetailsModel();
                    // Package rows print with the unit text 套 instead of their own unit, and that
                    // same text goes into the quantity column.
                    if (dish.MenuDishDetail?.Count > 0)
                    {
                        detailModel.UnitName = "套";
                    }
                    else
                    {
                        detailModel.UnitName = dish.DishUnit;
                    }

                    detailModel.DishName = dish.DishName;
                    // The quantity uses up to two decimals with no trailing zeros: an amount of
                    // 2.50 with unit U prints as 2.5/U, and a missing amount prints as 0.
                    var amout = !dish.Amount.HasValue ? "0" : dish.Amount.Value.ToString("0.##");
                    detailModel.Number = amout + "/" + detailModel.UnitName;
                    // Money is stored as integer hundredths and printed divided by 100: a price of
                    // 1250 prints as 12.5. Price needs a value here, while a missing TotalMoney
                    // prints as 0.
                    detailModel.Price = (dish.Price.Value / 100M).ToString();
                    detailModel.TotalMoney = !dish.TotalMoney.HasValue ? "0" : (dish.TotalMoney.Value / 100M).ToString();
                    detailModel.Remark = "";
                    DishDetailList.Add(detailModel);
                    // Package children follow right after their parent, indented by two spaces,
                    // with price and quantity but no total or remark.
                    if (dish.MenuDishDetail?.Count > 0)
                    {
                        foreach (var detailDish in dish.MenuDishDetail)
                        {
                            var detail = new PrintDetailsModel()
                            {
                                UnitName = detailDish.DishUnit,
                                DishName = "  " + detailDish.DishName,
                                Number = detailDish.Amount.Value.ToString("0.##") + "/" + detailDish.DishUnit,
                                Price = (detailDish.Price.Value / 100M).ToString()
                            };
                            DishDetailList.Add(detail);
                        }
                    }
                }

                return DishDetailList;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region 获取消费金额详情文字信息

        /// <summary>
        /// 获取消费金额详情文字信息
        /// </summary>        
        internal static List<CheckOutBusiness> GetCollectionMoneyStr(ICollection<YUChangeOrderAccount> accounts)
        {
            // Empty input gives an empty list, so the bill shows no payment detail block.
            List<CheckOutBusiness> CheckOutBusinesslist = new List<CheckOutBusiness>();
            //手动输入商务详列不为空
            if (accounts.Any())
            {
                // Rows sharing both BusinessType and BusinessDetail fold into one line holding
                // their summed money divided by 100. For example, two rows of type T and detail D
                // with 500 and 1500 give the item "T : 20".
                CheckOutBusinesslist =
                accounts.GroupBy(x => new { x.BusinessType, x.BusinessDetail })
                        .Select(x => new CheckOutBusiness
                        {
                            BusinessItem = x.Key.BusinessType + " : " + x.Sum(l => ((decimal)l.Money.Value) / 100M).ToString(),
                            BusinessDetail = x.Key.BusinessDetail
                        }).ToList();

            }
            return CheckOutBusinesslist;
        }
        #endregion 获取消费金额详情文字信息

        #region 获取会员卡详细文字信息

        /// <summary>
        /// 获取会员卡详细文字信息
        /// </summary>        
        internal static string GetMemberInfoStr(string memberAccNo)
        {
            StringBuilder stringBuilder = new StringBuilder();

            // A null or blank account gives an empty string, so no member block appears on the
            // bill.
            if (!string.IsNullOrWhiteSpace(memberAccNo))
            {
                // First throws when the lookup returns nothing, so an account that no longer
                // matches a member makes building the print model fail.
                var memberModel = ServiceConnect.SysConnect.SearchMemberForList(new MemberModel()
                {
                    AccNo = memberAccNo
                }).First();
                // Three lines are built: card number, remaining points and available balance,
                // joined by newlines with none after the last.
                stringBuilder.Append("会员卡号：" + memberModel.CardNo + "\n");
                stringBuilder.Append("剩余积分：" + memberModel.RemainPoint + "\n");
                stringBuilder.Append("可用余额：" + memberModel.Overage);
            }

            return stringBuilder.ToString();


        }

        #endregion

        #region 获取打印的数据

        /// <summary>
        /// 获取打印的数据
        /// </summary>        
        internal static BillAccountsModel GetPrintModel(YUChangeOrder order, ObservableCollection<YUChangeOrderAccount> accounts, ObservableCollection<YUChangeOrderDish> dishes, int? operationType = null)
        {
            // Entry point for stored dish rows: they go through ConvertDishModel into the nested
            // model form and then to the overload below. The operation type defaults to null.
            var inDishList = ConvertDishModel(dishes).ToObservableCollection();//转换为调单菜品能绑定的
            return GetPrintModel(order, accounts, inDishList, operationType);
        }

        /// <summary>
        /// 获取打印的数据
        /// </summary>        
        internal static BillAccountsModel GetPrintModel(YUChangeOrder order, ObservableCollection<YUChangeOrderAccount> accounts, ObservableCollection<ChangeOrderDishModel> dishes, int? operationType)
        {
            // Builds the whole bill model. Dishes come from the nested model list, the amount
            // lines from the order header, the payment lines from accounts, and site, printer and
            // bill settings from the current user and the print configuration.
            BillAccountsModel getSettleAccountsXML = new BillAccountsModel();
            getSettleAccountsXML.PrintDetailsList = AddPrintDish(dishes);//菜品详细
            // Same formula as CountTotalMoney: consume plus service minus discount minus gift. It
            // is taken from the header figures rather than recounted from the dish rows, so 4000 +
            // 500 - 600 - 1000 = 2900 prints as 29.
            var total = order.ConsumeMoney + (order.ServiceRecharge ?? 0) - order.DiscountsMoney - order.GivingMoney;
            // Payments are summed separately and printed as the settled amount; they are not taken
            // off the receivable figure.
            var money = accounts.Sum(x => x.Money ?? 0);
            //应付金额合计排除掉商务
            getSettleAccountsXML.ReceivableTotalMoney = (total.Value / 100M).ToString("0.##");

            StringBuilder settleStr = new StringBuilder();
            // Each breakdown line is added only when its amount is not 0, and each ends in a
            // newline. Discount and gift lines carry the minus label.
            if (order.ConsumeMoney != 0)
            {
                settleStr.Append("菜品消费：" + (Convert.ToDecimal(order.ConsumeMoney) / 100M).ToString("0.##") + "\n");
            }

            if (order.ServiceRecharge != 0)
            {
                settleStr.Append("服务费：" + (Convert.ToDecimal(order.ServiceRecharge) / 100M).ToString("0.##") + "\n");
            }

            if (order.DiscountsMoney != 0)
            {
                settleStr.Append("(减)折扣金额：" + (Convert.ToDecimal(order.DiscountsMoney) / 100M).ToString("0.##") + "\n");
            }
            if (order.GivingMoney != 0)
            {
                settleStr.Append("(减)赠送金额：" + (Convert.ToDecimal(order.GivingMoney) / 100M).ToString("0.##") + "\n");
            }

            getSettleAccountsXML.ConsumeMoneyStr = settleStr.ToString();

            // The division here is by a double: 2950 prints as 29.5, and an empty payment list
            // prints as 0.
            getSettleAccountsXML.CheckoutMoney = (money / 100D).ToString("0.##");//实结金额合计


            getSettleAccountsXML.CheckOutDetail = GetCollectionMoneyStr(accounts);

            getSettleAccountsXML.MemberInfo = GetMemberInfoStr(order.MemberAccNo);

            // The bill remark is the first value of the P-BILL parameter for the current hotel and
            // site; no match gives an empty remark.
            getSettleAccountsXML.BillRemark = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "P-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault()?.FirstValue ?? "";

            getSettleAccountsXML.DocName = "BillAccountsDoc";
            getSettleAccountsXML.SiteName = User.GetSiteCode().SiteName;
            getSettleAccountsXML.NumberCopies = PrintSetConfig.GetBillCopies();

            // The configured format text is tested for 76, then 58, then A4, and the first match
            // wins. When none matches, PrintFormat is not assigned here.
            if (PrintSetConfig.GetBillPrintFormat().Contains("76"))
                getSettleAccountsXML.PrintFormat = 1;
            else if (PrintSetConfig.GetBillPrintFormat().Contains("58"))
                getSettleAccountsXML.PrintFormat = 0;
            else if (PrintSetConfig.GetBillPrintFormat().Contains("A4"))
                getSettleAccountsXML.PrintFormat = 2;


            getSettleAccountsXML.OrderNo = order.OrderNo;
            getSettleAccountsXML.TableNo = order.TableNumber;
            // DataID holds just the order number, copied from the field set above.
            getSettleAccountsXML.DataID = new List<string> { getSettleAccountsXML.OrderNo };//订单号
            getSettleAccountsXML.DishNumber = order.DinerNum;//开台人数
            getSettleAccountsXML.WaiterName = order.Waiter;//服务员
            // A missing checkout or print time is replaced by the current time. Both use the
            // yyyy-MM-dd HH:mm:ss pattern.
            getSettleAccountsXML.SubmitTime = !order.CheckoutTime.HasValue ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : order.CheckoutTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            getSettleAccountsXML.PrintTime = !order.PrintTime.HasValue ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : order.PrintTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            getSettleAccountsXML.SiteCode = User.GetSiteCode().SiteCode;
            // Only the uppercase Latin letters of the order number are kept: "AB123C" gives "ABC",
            // and an empty or null number gives an empty string.
            getSettleAccountsXML.PrintBillType = string.IsNullOrEmpty(order.OrderNo) ? "" : Regex.Replace(order.OrderNo, "[^A-Z]+", "");
            getSettleAccountsXML.CustomerSource = order.Consumer;//客户来源


            // Only bill settings in the usable state for the current hotel and site are loaded.
            // They are passed to AccountDetailVM.GetBillContentList together with the model, so
            // every model field above has to be filled before that call.
            var settings = ServiceConnect.SysConnect.SearchBillSettingsForList(new YDBillSettings()
            {
                HotelCode = User.GetUser().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                State = (short)BillSetState.UseAble
            }).ToList();

            List<string> contentList = AccountDetailVM.GetBillContentList(settings, getSettleAccountsXML);
            getSettleAccountsXML.PrintBillSettingsList = contentList;

            // Carries the caller's print or preview choice. Stored-row callers that leave it out
            // pass null.
            getSettleAccountsXML.PrintType = operationType;
            return getSettleAccountsXML;

        }


        #endregion

        #endregion

        #region 打印

        /// <summary>
        /// 打印或预览账单
        /// </summary>
        private void PrintFunc(int operationType)
        {
            // Dispatcher.Invoke runs the body synchronously on the UI thread, so callers such as
            // ConfirmCommandFunc wait for printing to finish before going on.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // The header is built from the same form fields ConfirmCommandFunc saves, so the
                // printed bill matches the stored one. This call sits outside the try, so its
                // exceptions reach the caller.
                var printModel = GetPrintModel(new YUChangeOrder()
                {
                    Id = null,
                    ChangeOrderCode = null,
                    OrderNo = OrderNo,
                    CheckoutTime = CheckoutTime,
                    ConsumeMoney = ConsumeMoney,
                    Consumer = Consumer,
                    DinerNum = DinerNum,
                    DiscountsMoney = DiscountMoney,
                    GivingMoney = GiftMoney,
                    PrintTime = PrintTime,
                    ServiceRecharge = ServiceRecharge,
                    TableNumber = TableNumber,
                    Waiter = Waiter,
                    MemberAccNo = _memberAccNo,
                    Creator = StockUsers.GetStockUser().UserId,
                    CreateTime = DateTime.Now,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    SiteCode = StockUsers.GetStockUser().SiteCode
                }, BusinessList, DishList, operationType);
                try
                {
                    // A missing printer blocks only real printing; preview goes ahead. The return
                    // leaves only this lambda, so a confirm still goes on to save.
                    if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()) && operationType == (int)PrintSwitch.Print)
                    {
                        NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                        return;
                    }

                    // Sends the model to the print layer under the renderer name, for both print
                    // and preview.
                    ALMERO.FrontPrint.FrontRealPrint.FrontPrint(printModel, "BillAccountsRenderer");
                }
                catch (Exception ex)
                {
                    // Any print error is shown as a warning and goes no further, so it does not
                    // stop the caller.
                    NotificationShow.ShowWarningBox(ex.Message);
                }
            }));
        }

        #endregion

        #region 命令



        #region 读取订单命令

        /// <summary>
        /// 读取订单命令
        /// </summary>
        /// <returns>读取订单命令</returns>
        public ICommand ReadOrderCommand
        {
            get
            {
                // Each command is created on first access and cached in its field, so bindings
                // always get the same instance. The same pattern is used by every command property
                // below.
                return _readOrderCommand ?? (_readOrderCommand = new RelayCommand(ReadOrderCommandFunc));
            }
        }

        /// <summary>
        /// 读取订单命令方法
        /// </summary>
        private void ReadOrderCommandFunc()
        {
            // Modal order picker owned by this window. Its view model's Flag is true only when an
            // order was confirmed, and SelectedOrderItem then holds that order.
            ChangeOrderReadOrderView readOrderView = new ChangeOrderReadOrderView();
            readOrderView.Owner = _window;
            readOrderView.ShowDialog();
            if (readOrderView._vm.Flag)
            {
                // Header fields are copied from the chosen order. PrintTime and the member account
                // keep their previous values.
                OrderNo = readOrderView._vm.SelectedOrderItem.OrderNo;
                DinerNum = readOrderView._vm.SelectedOrderItem.DinerNum;
                TableNumber = readOrderView._vm.SelectedOrderItem.TableNumber;
                Consumer = readOrderView._vm.SelectedOrderItem.CustomName;
                CheckoutTime = readOrderView._vm.SelectedOrderItem.CheckoutTime;
                // The ServiceRecharge setter recomputes totals against the old DishList; the call
                // at the end of this method gives the final figures.
                ServiceRecharge = readOrderView._vm.SelectedOrderItem.ServiceCharge;
                Waiter = readOrderView._vm.SelectedOrderItem.WaiterName;

                // The order number is sent wrapped in single quotes, together with the current
                // hotel and site codes.
                var orderDishes = ServiceConnect.FrontConnect.SearchOrderDishesForList(new YUOrderDishes()
                {
                    OrderNo = "'" + readOrderView._vm.SelectedOrderItem.OrderNo + "'",
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                });
                // Keeps flag 0 and flags above 4, except 7, 8, 10, 11 and 12, ordered by Id. The
                // loops below work on this filtered list only.
                var orderDishModels = orderDishes.Where(x => (x.DishFlag == 0 || x.DishFlag > 4) && x.DishFlag != 7 && x.DishFlag != 11 && x.DishFlag != 12 && x.DishFlag != 8 && x.DishFlag != 10).OrderBy(x => x.Id).ToList();
                List<YUOrderDishes> yUOrderDishesList = new List<YUOrderDishes>();
                foreach (YUOrderDishes itemOrder in orderDishModels)
                {
                    // ViewAmount falls back to Amount when unset. Values written into ViewAmount
                    // later in this loop are kept when the loop reaches that row.
                    itemOrder.ViewAmount = itemOrder.ViewAmount == null ? itemOrder.Amount : itemOrder.ViewAmount;
                    // Rows with a shown quantity of 0 are dropped. This includes rows zeroed
                    // earlier in this loop while handling a related row.
                    if (itemOrder.ViewAmount != 0)
                    {
                        //如果这个菜是菜谱菜，找到所有详情
                        if (!string.IsNullOrEmpty(itemOrder.MenuAndDetailGuid))
                        {
                            // Within a package, only the flag 0 row goes on. Detail rows and any
                            // other rows sharing the GUID are skipped, so they appear only nested
                            // under their parent.
                            if (itemOrder.DishFlag != 0)
                            {
                                continue;
                            }

                            // Detail rows show the absolute value of their stored amount, with a
                            // null amount treated as 0.
                            var itemOrderMenuDetaiDishList = orderDishModels.Where(x => x.MenuAndDetailGuid == itemOrder.MenuAndDetailGuid && x.DishFlag == 9).ToObservableCollection();
                            if (null != itemOrderMenuDetaiDishList && itemOrderMenuDetaiDishList.Count > 0)
                            {
                                foreach (YUOrderDishes itemChild in itemOrderMenuDetaiDishList)
                                {
                                    itemChild.ViewAmount = Math.Abs(itemChild.Amount ?? 0);
                                }

                                // The children are attached to the parent row and IsShowDetail is
                                // set, so the build step below copies them into the package entry.
                                itemOrder.MenuDishDetail = itemOrderMenuDetaiDishList;
                                itemOrder.IsShowDetail = true;
                            }
                        }

                        //转菜检查
                        if (itemOrder.RelaId == null)
                        {
                            //关联菜品列表
                            var relaDishList = orderDishModels.Where(x => x.RelaId == itemOrder.Id).ToList();
                            //如果有关联菜品
                            if (relaDishList.Any())
                            {
                                //0数量菜品移除
                                relaDishList.Where(x => x.TurnOutDishFlag == 1).ToList().ForEach(y => { y.ViewAmount = 0; });
                                //赠送菜品
                                var giveDish = relaDishList.Where(x => x.IsGiving == 1).ToList();
                                // Linked rows flagged with TurnOutDishFlag 1 were set to 0 just
                                // above. Linked gift rows now show the absolute value of their
                                // amount, which needs Amount to have a value.
                                giveDish.ForEach(y => { y.ViewAmount = Math.Abs(y.Amount.Value); });
                                //设置转出菜品为0数量
                                bool flag = false;//判断是或否有特殊菜
                                // flag1 becomes true when any linked gift row has a positive row
                                // linked to it. flag stays true only when at least one such
                                // matched row has a CookAndDishGuid and the number of gift rows
                                // with a CookAndDishGuid equals the number of those matches.
                                bool flag1 = false;//是否是转菜
                                int index = 0;
                                foreach (var item in giveDish)
                                {
                                    // A gift row with a positive row linked to it counts as moved.
                                    // Both get ViewAmount 0, which drops them at the zero check if
                                    // the loop has not reached them yet. Single throws when more
                                    // than one positive row links to the same gift row.
                                    var itemOut = orderDishModels.Where(x => x.RelaId == item.Id && x.Amount > 0);
                                    if (itemOut.Any())
                                    {
                                        itemOut.Single().ViewAmount = 0;
                                        item.ViewAmount = 0;
                                        flag1 = true;
                                        if (itemOut.Single().CookAndDishGuid != null)
                                        {
                                            flag = true;
                                            index++;
                                        }
                                    }
                                }

                                //如果为转赠菜品
                                int giveAmount = 0;
                                if (itemOrder.RelaId == null)
                                {
                                    // Counts linked gift rows that carry a CookAndDishGuid. For
                                    // example, 2 such rows against index 1 clears flag.
                                    giveDish.ForEach(x =>
                                    {
                                        if (x.CookAndDishGuid != null) giveAmount++;
                                    });
                                    if (giveAmount != index)
                                    {
                                        flag = false;
                                    }
                                }
                                // When a move was found but flag ended false, the row's
                                // CookingRemark is copied to CookAndRemark, with an empty remark
                                // becoming null.
                                if (flag1 == true && flag == false)
                                {
                                    itemOrder.CookAndRemark = string.IsNullOrEmpty(itemOrder.CookingRemark) ? null : itemOrder.CookingRemark;
                                }

                                //退菜与转出菜品关联，退菜菜品为0数量
                                if (itemOrder.SurplusAmount == 0)
                                {
                                    // When nothing of this row is left, its linked return rows are
                                    // zeroed and continue keeps the row itself out of the result.
                                    relaDishList.Where(x => x.ReturnDishesFlag == 1).ToList().ForEach(y => { y.ViewAmount = 0; });
                                    continue;
                                }

                                //退菜的数量累加
                                decimal? returnAmount = relaDishList.Where(x => x.ReturnDishesFlag == 1).ToList().Sum(y => y.Amount);
                                // The shown quantity is what remains after returns. A surplus of 3
                                // with linked returns of 1 gives 2, and null return amounts are
                                // skipped by Sum.
                                itemOrder.ViewAmount = itemOrder.SurplusAmount - returnAmount;
                            }
                        }

                        // Rows without linked rows, and rows that have a RelaId themselves, reach
                        // this point with only their ViewAmount possibly changed.
                        yUOrderDishesList.Add(itemOrder);
                    }
                }

                List<ChangeOrderDishModel> changeOrderDishList = new List<ChangeOrderDishModel>();
                foreach (var itemOrder in yUOrderDishesList)
                {
                    // Rows flagged as returns never become dish entries.
                    if (itemOrder.ReturnDishesFlag != 1)
                    {
                        var itemOrderModel = new ChangeOrderDishModel();
                        itemOrderModel.DishCode = itemOrder.DishCode;
                        itemOrderModel.DishName = itemOrder.DishName;
                        itemOrderModel.Price = itemOrder.Price;
                        itemOrderModel.DishUnit = itemOrder.UnitTitle;
                        // Non-gift entries take their amount from SurplusAmount, not from the
                        // ViewAmount worked out above; only gift entries use ViewAmount.
                        itemOrderModel.Amount = itemOrder.SurplusAmount;
                        if (itemOrder.IsGiving == 1)//如果是赠送菜
                        {
                            // A gift entry gets Discount 0, DiscountedMoney 0 and IsGive 1,
                            // matching what GifhCommandFunc sets, so CountTotalMoney counts its
                            // full total as GiftMoney.
                            itemOrderModel.Discount = 0;
                            itemOrderModel.DiscountedMoney = 0;
                            itemOrderModel.Amount = Math.Abs(itemOrder.ViewAmount ?? 0);
                            itemOrderModel.IsGive = 1;
                        }
                        else//不是赠送菜
                        {
                            itemOrderModel.Discount = itemOrder.Discount;
                            // The discounted total is DiscountPrice times the amount, cast to int,
                            // which drops the fraction: 1.5 times 1999 is 2998.5, which becomes
                            // 2998.
                            itemOrderModel.DiscountedMoney = (int?)((decimal?)itemOrder.DiscountPrice * itemOrderModel.Amount);
                        }

                        // The list total is the amount times Price, truncated the same way. A null
                        // amount or price gives null, which CountTotalMoney counts as 0.
                        itemOrderModel.TotalMoney = (int?)(itemOrderModel.Amount * ((decimal?)itemOrder.Price));
                        if (itemOrder.MenuDishDetail?.Count > 0)
                        {
                            // Package children are copied with code, name, amount, unit and price
                            // only, so they add nothing to the totals.
                            if (itemOrder.MenuAndDetailGuid != null)
                            {
                                ObservableCollection<ChangeOrderDishModel> details = new ObservableCollection<ChangeOrderDishModel>();
                                foreach (var x in itemOrder.MenuDishDetail)
                                {
                                    ChangeOrderDishModel detailsDish = new ChangeOrderDishModel();
                                    detailsDish.DishCode = x.DishCode;
                                    detailsDish.DishName = x.DishName;
                                    detailsDish.Amount = x.Amount;
                                    detailsDish.DishUnit = x.UnitTitle;
                                    detailsDish.Price = x.Price;
                                    details.Add(detailsDish);
                                }

                                itemOrderModel.MenuDishDetail = details;
                                itemOrderModel.IsShowDetail = true;
                            }
                        }

                        changeOrderDishList.Add(itemOrderModel);
                    }
                }

                // Clearing the old collection first updates anything still bound to it; the new
                // collection then replaces it and raises DishList. BusinessList is left as it was.
                DishList.Clear();
                DishList = changeOrderDishList.ToObservableCollection();
                CountTotalMoney();
            }
        }



        #endregion

        #region 读取历史调单命令

        /// <summary>
        /// 读取历史调单命令
        /// </summary>
        /// <returns>读取历史调单命令</returns>
        public ICommand ReadChangeOrderCommand
        {
            get
            {
                return _readChangeOrderCommand ?? (_readChangeOrderCommand = new RelayCommand(ReadChangeOrderCommandFunc));
            }
        }

        /// <summary>
        /// 读取历史调单命令方法
        /// </summary>
        private void ReadChangeOrderCommandFunc()
        {

            // Modal picker for stored adjustments. Its view model's Flag and SelectedOrderItem
            // work like those of the order picker above.
            QueryChangeHistoryOrderView view = new QueryChangeHistoryOrderView();
            view.Owner = _window;
            view.ShowDialog();
            if (view._vm.Flag)
            {
                // FirstOrDefault gives null when no record matches the code for the current hotel
                // and site. The header then stays unchanged, but the dishes below are still loaded
                // by that code.
                var order = ServiceConnect.FrontConnect.SearchChangeOrderForList(new YUChangeOrder { ChangeOrderCode = view._vm.SelectedOrderItem.ChangeOrderCode, HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault();
                if (order != null)
                {
                    OrderNo = order.OrderNo;
                    DinerNum = order.DinerNum;
                    TableNumber = order.TableNumber;
                    Consumer = order.Consumer;
                    CheckoutTime = order.CheckoutTime;
                    ServiceRecharge = order.ServiceRecharge;
                    Waiter = order.Waiter;
                    PrintTime = order.PrintTime;
                }

                // Unlike Init, this lookup passes only the adjustment code, with no hotel or site
                // filter.
                var list = ServiceConnect.FrontConnect.SearchChangeOrderDishForList(new YUChangeOrderDish()
                {
                    ChangeOrderCode = view._vm.SelectedOrderItem.ChangeOrderCode
                });

                ObservableCollection<ChangeOrderDishModel> tempList = new ObservableCollection<ChangeOrderDishModel>();
                foreach (var item in list)
                {
                    // Unlike ConvertDishModel, every row whose flag is not 9 is kept, and
                    // IsShowDetail is set only when child rows are actually found.
                    if (item.DishFlag != 9)
                    {
                        var model = YUChangeOrderDishToChangeOrderDishModel(item);
                        if (item.MenuAndDetailGuid != null)
                        {

                            // Children are the flag 9 rows with the same MenuAndDetailGuid. The
                            // query is re-run by each Count and foreach below.
                            var details = list.Where(x => x.MenuAndDetailGuid == item.MenuAndDetailGuid && x.DishFlag == 9);
                            if (details != null)
                            {
                                if (details.Count() > 0)
                                {
                                    ObservableCollection<ChangeOrderDishModel> result = new ObservableCollection<ChangeOrderDishModel>();
                                    foreach (var child in details)
                                    {
                                        var inModel = YUChangeOrderDishToChangeOrderDishModel(child);
                                        result.Add(inModel);
                                    }

                                    model.MenuDishDetail = result;
                                    model.IsShowDetail = true;
                                }
                            }

                        }

                        tempList.Add(model);
                    }
                }

                // The new collection replaces the old one without clearing it. Only the dish
                // totals are recomputed, and BusinessList and the member account stay as they
                // were.
                DishList = tempList;
                CountTotalMoney();
            }
        }


        /// <summary>
        /// 读取历史菜单转换为模型 YUChangeOrderDish=》ChangeOrderDishModel 
        /// </summary>
        private ChangeOrderDishModel YUChangeOrderDishToChangeOrderDishModel(YUChangeOrderDish yUChangeOrderDish)
        {
            // The stored fields are copied one to one. Id, MenuDishDetail and IsShowDetail keep
            // their defaults, and the caller fills in the last two for packages.
            return new ChangeOrderDishModel()
            {
                DishCode = yUChangeOrderDish.DishCode,
                DishName = yUChangeOrderDish.DishName,
                Amount = yUChangeOrderDish.Amount,
                DishUnit = yUChangeOrderDish.Unit,
                Price = yUChangeOrderDish.Price,
                Discount = yUChangeOrderDish.Discount,
                TotalMoney = yUChangeOrderDish.TotalMoney,
                DiscountedMoney = yUChangeOrderDish.DiscountedMoney,
                IsGive = yUChangeOrderDish.IsGive
            };
        }

        #endregion

        #region 选择客户命令

        /// <summary>
        /// 选择客户命令
        /// </summary>
        /// <returns>选择客户命令</returns>
        public ICommand SelectGustCommand
        {
            get
            {
                return _selectGustCommand ?? (_selectGustCommand = new RelayCommand(SelectGustCommandFunc));
            }
        }

        /// <summary>
        /// 选择客户命令方法
        /// </summary>
        private void SelectGustCommandFunc()
        {
            // Customer picker limited to the listed customer states. When no customer is returned,
            // the form is left unchanged.
            SelectCustomer selectCustomerManage = new SelectCustomer(new GuestState { State = CustomStateJugment.Checkouted, StateList = { CustomStateJugment.Checkouted, CustomStateJugment.Maintenance }, UseType = QueryCustomUserType.ForQueryCustoms });
            selectCustomerManage.ShowDialog();

            //会员
            if (selectCustomerManage != null && selectCustomerManage._Customer != null)
            {
                Consumer = selectCustomerManage._Customer.CustormerName;
                // Only customer type "1" stores the customer code as the member account, which
                // later adds the member block to the printed bill; any other type clears it.
                if (selectCustomerManage._Customer.CustomerType == "1")
                {
                    _memberAccNo = selectCustomerManage._Customer.CustomerCode;
                }
                else
                {
                    _memberAccNo = "";
                }
            }

        }

        #endregion

        #region [清空信息] 命令

        /// <summary>
        /// [清空信息] 命令
        /// </summary>
        /// <returns>[清空信息] 命令</returns>
        public ICommand ClearComm
        {
            get
            {
                return _ClearComm ?? (_ClearComm = new RelayCommand(ClearMethod));
            }
        }

        /// <summary>
        /// [清空信息] 方法
        /// </summary>
        public void ClearMethod()
        {
            // Clears only the customer and its member account. Dishes, payments and the rest of
            // the header stay, unlike Clear.
            _memberAccNo = "";
            Consumer = "";
        }

        #endregion

        #region 批量移除命令

        /// <summary>
        /// 批量移除命令
        /// </summary>
        /// <returns>移除命令</returns>
        public ICommand BatchDeleteCommand
        {
            get
            {
                return _batchDeleteCommand ?? (_batchDeleteCommand = new RelayCommand(BatchDeleteCommandFunc));
            }
        }

        /// <summary>
        /// 批量移除命令方法
        /// </summary>
        private void BatchDeleteCommandFunc()
        {
            // Nothing is removed, and a warning is shown, unless at least one row is ticked.
            if (!DishList.Any(x => x.IsChecked))
            {
                NotificationShow.ShowWarningBox("请选择要移除的菜品");
                return;
            }

            // ToList takes a snapshot first; removing from the live collection while enumerating
            // it would throw.
            foreach (var item in DishList.Where(x => x.IsChecked).ToList())
            {
                DishList.Remove(item);
            }
            CountTotalMoney();
        }

        #endregion

        #region 添加菜品命令

        /// <summary>
        /// 添加菜品命令
        /// </summary>
        /// <returns>添加菜品命令</returns>
        public ICommand AddDishCommand
        {
            get
            {
                return _addDishCommand ?? (_addDishCommand = new RelayCommand(AddDishCommandFunc));
            }
        }

        /// <summary>
        /// 添加菜品命令方法
        /// </summary>
        private void AddDishCommandFunc()
        {
            //添加菜品界面                  
            var window = new SelectDish((short)1, (short)1, 3);
            // A fresh selection list is assigned before the dialog opens, so picks from an earlier
            // use do not carry over.
            window._VM.SelectList = new ObservableCollection<SelectDishInfoModel>();
            window.Owner = _window;
            window.ShowDialog();
            // Only flag 1 from the dialog counts as a confirmed selection; any other value leaves
            // DishList untouched.
            if (window._VM.flag == 1)
            {
                // Already listed dish codes are skipped by SetectedDishInfoToChangeDish. The new
                // rows are appended at the end, undiscounted.
                SetectedDishInfoToChangeDish(window._VM.SelectList).ForEach(x =>
                {
                    DishList.Add(x);
                });
                CountTotalMoney();
            }
        }

        #endregion

        #region 打折命令

        /// <summary>
        /// 打折命令
        /// </summary>
        /// <returns>打折命令</returns>
        public ICommand DiscountCommand
        {
            get
            {
                return _discountCommand ?? (_discountCommand = new RelayCommand(DiscountCommandFunc));
            }
        }

        /// <summary>
        /// 打折命令方法
        /// </summary>
        private void DiscountCommandFunc()
        {
            // Like the other bulk actions, this needs at least one ticked row and warns otherwise.
            if (!DishList.Any(x => x.IsChecked))
            {
                NotificationShow.ShowWarningBox("请选择要打折的菜品");
                return;
            }

            // Modal dialog whose view model gives Flag for confirmation and Discount as a
            // percentage.
            ChangeOrderDiscountView view = new ChangeOrderDiscountView();
            view.Owner = _window;
            view.ShowDialog();
            if (view._vm.Flag)
            {
                // Every ticked row gets the same percentage. Rows that are not ticked keep their
                // current discount or gift state.
                foreach (ChangeOrderDishModel model in DishList.Where(x => x.IsChecked).ToList())
                {
                    ChangeOrderDishModel changeOrderDish = model;
                    //按折扣 映射到表上
                    changeOrderDish.IsGive = 0;
                    // IsGive is reset to 0 first, so a gifted row that gets discounted moves from
                    // GiftMoney back into the discount sum.
                    changeOrderDish.Discount = view._vm.Discount;
                    int? total = changeOrderDish.TotalMoney;
                    // A null percentage is treated as 100, meaning no reduction.
                    int discount = changeOrderDish.Discount ?? 100;
                    // Integer arithmetic truncates: a total of 999 at 85 gives 84915 / 100 = 849.
                    // A null total stays null and counts as 0 in the sums.
                    changeOrderDish.DiscountedMoney = total * discount / 100;
                }

                CountTotalMoney();
            }
        }

        #endregion

        #region 赠送命令

        /// <summary>
        /// 赠送命令
        /// </summary>
        /// <returns>赠送命令</returns>
        public ICommand GifhCommand
        {
            get
            {
                return _gifhCommand ?? (_gifhCommand = new RelayCommand(GifhCommandFunc));
            }
        }

        /// <summary>
        /// 赠送命令方法
        /// </summary>
        private void GifhCommandFunc()
        {
            if (!DishList.Any(x => x.IsChecked))
            {
                NotificationShow.ShowWarningBox("请选择要赠送的菜品");
                return;
            }

            // Each ticked row becomes a gift: IsGive 1, Discount 0 and DiscountedMoney 0.
            // CountTotalMoney then moves its whole total into GiftMoney and out of the discount
            // sum.
            foreach (ChangeOrderDishModel model in DishList.Where(x => x.IsChecked).ToList())
            {
                //IsGive=1或者Discount=0 （当折扣等于0时 赠送）
                model.IsGive = 1;
                model.Discount = 0;
                model.DiscountedMoney = 0;//折后价
            }
            // TotalMomey drops by the full value of the gifted rows; their earlier discount no
            // longer applies.
            CountTotalMoney();
        }

        #endregion

        #region 删除菜品命令

        /// <summary>
        /// 删除菜品命令
        /// </summary>
        /// <returns>删除菜品</returns>
        public ICommand DeleteDishCommand
        {
            get
            {
                // The row to delete arrives as the command parameter, typed as a dish model.
                return _deleteDishCommand ?? (_deleteDishCommand = new RelayCommand<ChangeOrderDishModel>(DeleteDishCommandFunc));
            }
        }

        /// <summary>
        /// 删除菜品命令方法
        /// </summary>
        private void DeleteDishCommandFunc(ChangeOrderDishModel changeOrderDish)
        {
            // A null parameter does nothing; otherwise that instance is removed and the totals
            // recomputed.
            if (changeOrderDish != null)
            {
                DishList.Remove(changeOrderDish);
                CountTotalMoney();
            }
        }

        #endregion

        #region 添加挂账命令

        /// <summary>
        /// 添加挂账命令
        /// </summary>
        /// <returns>添加挂账命令</returns>
        public ICommand AccountCommand
        {
            get
            {
                return _accountCommand ?? (_accountCommand = new RelayCommand(AccountCommandFunc));
            }
        }

        /// <summary>
        /// 添加挂账命令方法
        /// </summary>
        private void AccountCommandFunc()
        {

            // Modal dialog that returns one payment row in its view model's AccountModel when Flag
            // is true.
            ChangOrderYUAccountView view = new ChangOrderYUAccountView();
            view.Owner = _window;
            view.ShowDialog();
            if (view._vm.Flag)
            {
                // The returned instance is added as it is. Only TotalAccMoney is recomputed, since
                // payments do not feed TotalMomey.
                BusinessList.Add(view._vm.AccountModel);
                CountTotalAccMoney();
            }
        }

        #endregion

        #region 添加会员命令

        /// <summary>
        /// 添加会员命令
        /// </summary>
        /// <returns>添加会员命令</returns>
        public ICommand MemberCommand
        {
            get
            {
                return _memberCommand ?? (_memberCommand = new RelayCommand(MemberCommandFunc));
            }
        }

        /// <summary>
        /// 添加会员命令方法
        /// </summary>
        private void MemberCommandFunc()
        {
            ChangeOrderMemberCardView view = new ChangeOrderMemberCardView();
            view.Owner = _window;
            view.ShowDialog();
            // Same flow as AccountCommandFunc, but the row comes from the member card dialog.
            if (view._vm.Flag)
            {
                BusinessList.Add(view._vm.AccountModel);
                CountTotalAccMoney();
            }

        }

        #endregion

        #region 添加商务命令

        /// <summary>
        /// 添加商务命令
        /// </summary>
        /// <returns>添加商务命令</returns>
        public ICommand HangingAccountCommand
        {
            get
            {
                return _hangingAccountCommand ?? (_hangingAccountCommand = new RelayCommand(HangingAccountCommandFunc));
            }
        }

        /// <summary>
        /// 添加商务命令方法
        /// </summary>
        private void HangingAccountCommandFunc()
        {
            ChangeOrderHangingAccountView view = new ChangeOrderHangingAccountView();
            view.Owner = _window;
            view.ShowDialog();
            // Same flow as AccountCommandFunc, with the row from the hanging account dialog.
            if (view._vm.Flag)
            {
                BusinessList.Add(view._vm.AccountModel);
                CountTotalAccMoney();
            }
        }

        #endregion

        #region 添加其他命令

        /// <summary>
        /// 添加其他命令
        /// </summary>
        /// <returns>添加其他命令</returns>
        public ICommand OtherCommand
        {
            get
            {
                return _otherCommand ?? (_otherCommand = new RelayCommand(OtherCommandFunc));
            }
        }

        /// <summary>
        /// 添加其他命令方法
        /// </summary>
        private void OtherCommandFunc()
        {
            ChangeOrderOtherCollectionView view = new ChangeOrderOtherCollectionView();
            view.Owner = _window;
            view.ShowDialog();
            // Same flow as AccountCommandFunc, with the row from the other collection dialog.
            if (view._vm.Flag)
            {
                BusinessList.Add(view._vm.AccountModel);
                CountTotalAccMoney();
            }
        }

        #endregion

        #region 删除商务

        /// <summary>
        /// 删除商务命令
        /// </summary>
        /// <returns>删除商务命令</returns>
        public ICommand DeleteBusinessCommand
        {
            get
            {
                return _deleteBusinessCommand ?? (_deleteBusinessCommand = new RelayCommand<object>(DeleteBusinessCommandFunc));
            }
        }

        /// <summary>
        /// 删除商务命令方法
        /// </summary>
        private void DeleteBusinessCommandFunc(object o)
        {
            YUChangeOrderAccount model;
            // The parameter arrives as object. Anything that is not a payment row is ignored; a
            // match is removed by reference and the payment total recomputed.
            if ((model = o as YUChangeOrderAccount) != null)
            {
                BusinessList.Remove(model);
                CountTotalAccMoney();
            }
        }

        #endregion

        #region 预览命令

        /// <summary>
        /// 预览命令
        /// </summary>
        /// <returns>预览命令</returns>
        public ICommand PreviewCommand
        {
            get
            {
                return _previewCommand ?? (_previewCommand = new RelayCommand(PreviewCommandFunc));
            }
        }

        /// <summary>
        /// 预览命令方法
        /// </summary>
        private void PreviewCommandFunc()
        {
            if (!CheckData()) return;//检查数据格式合法性
            // A preview skips the printer check in PrintFunc and saves nothing.
            PrintFunc((int)PrintSwitch.PrintPreview);//预览
        }

        #endregion

        #region 确认命令

        /// <summary>
        /// 确认命令
        /// </summary>
        /// <returns>确认命令</returns>
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandFunc));
            }
        }

        /// <summary>
        /// 确认命令方法
        /// </summary>
        private void ConfirmCommandFunc()
        {
            // Nothing is printed or saved while the order number is empty.
            if (!CheckData()) return;//检查数据格式合法性
            // Printing comes before saving and runs synchronously. Print errors and a missing
            // printer are reported inside PrintFunc and do not stop the save below.
            PrintFunc((int)PrintSwitch.Print);
            // The saved header mirrors the one used for printing. Id and ChangeOrderCode are left
            // null, and the creator, hotel and site come from the current stock user.
            var order = new YUChangeOrder()
            {
                Id = null,
                ChangeOrderCode = null,
                OrderNo = OrderNo,
                CheckoutTime = CheckoutTime,
                ConsumeMoney = ConsumeMoney,
                Consumer = Consumer,
                DinerNum = DinerNum,
                DiscountsMoney = DiscountMoney,
                GivingMoney = GiftMoney,
                PrintTime = PrintTime,
                ServiceRecharge = ServiceRecharge,
                TableNumber = TableNumber,
                Waiter = Waiter,
                MemberAccNo = _memberAccNo,
                Creator = StockUsers.GetStockUser().UserId,
                CreateTime = DateTime.Now,
                HotelCode = StockUsers.GetStockUser().HotelCode,
                SiteCode = StockUsers.GetStockUser().SiteCode
            };

            // Nested packages are flattened into one row list: for each package, its children come
            // first, then the parent.
            var dishs = new List<YUChangeOrderDish>(); //子项

            foreach (var childItem in DishList)
            {
                string relaId = null;
                // Any non-null detail list, even an empty one, makes the row a package and gives
                // it a GUID.
                if (childItem.MenuDishDetail != null)//菜谱菜
                {
                    // A new 32-character GUID without hyphens links the children to their parent
                    // through MenuAndDetailGuid. Non-package rows keep a null GUID.
                    relaId = Guid.NewGuid().ToString("N");
                    foreach (var detailDish in childItem.MenuDishDetail)
                    {
                        // Children are saved with flag 9 and take their gift state from the
                        // parent, so gifting a package carries over to its contents.
                        dishs.Add(new YUChangeOrderDish()
                        {
                            Id = null,
                            ChangeOrderCode = null,
                            Amount = detailDish.Amount,
                            Discount = detailDish.Discount,
                            DiscountedMoney = detailDish.DiscountedMoney,
                            DishCode = detailDish.DishCode,
                            DishFlag = 9,
                            DishName = detailDish.DishName,
                            MenuAndDetailGuid = relaId,
                            Price = detailDish.Price,
                            TotalMoney = detailDish.TotalMoney,
                            Unit = detailDish.DishUnit,
                            IsGive = childItem.IsGive
                        });
                    }
                }

                // The top-level row is saved with flag 0. ConvertDishModel relies on this when it
                // rebuilds the nesting on load.
                dishs.Add(new YUChangeOrderDish()
                {
                    Id = null,
                    ChangeOrderCode = null,
                    Amount = childItem.Amount,
                    Discount = childItem.Discount,
                    DiscountedMoney = childItem.DiscountedMoney,
                    DishCode = childItem.DishCode,
                    DishFlag = 0,
                    DishName = childItem.DishName,
                    MenuAndDetailGuid = relaId,
                    Price = childItem.Price,
                    TotalMoney = childItem.TotalMoney,
                    Unit = childItem.DishUnit,
                    IsGive = childItem.IsGive
                });

            }

            // Payment rows are copied into new objects carrying only type, detail and money, with
            // Id and ChangeOrderCode left null.
            var accounts = new List<YUChangeOrderAccount>();//子项
            foreach (var item in BusinessList)
            {
                accounts.Add(new YUChangeOrderAccount()
                {
                    Id = null,
                    ChangeOrderCode = null,
                    BusinessDetail = item.BusinessDetail,
                    BusinessType = item.BusinessType,
                    Money = item.Money
                });
            }

            // Header, payments and dishes go in one call, which returns Constants.SUCCESS or a
            // message text.
            string result = ServiceConnect.FrontConnect.SaveChangeOrder(order, accounts, dishs);
            // Only on success is the window closed. Otherwise the returned text is shown and the
            // form stays open with its data, so the user can try again.
            if (result == Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                _window.Close();
            }
            else
            {
                NotificationShow.ShowWarningBox(result);
            }
        }

        #endregion

        #region 取消命令

        /// <summary>
        /// 取消命令
        /// </summary>
        /// <returns>取消命令</returns>
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelFunc));
            }
        }

        /// <summary>
        /// 取消命令方法
        /// </summary>
        private void CancelFunc()
        {
            // Closes without saving or printing; all form state is dropped with the window.
            _window.Close();
        }

        #endregion



        #endregion

        #region 属性

        #region 内部使用模式

        /// <summary>
        /// 内部使用模式
        /// </summary>
        private int InternalMode
        {
            set
            {
                // The field is written only when the value changes, but the notifications and
                // Clear below run on every assignment, even with the same mode.
                if (_internalMode != value)
                {
                    _internalMode = value;
                }
                // All three mode flags are raised together, so radio-style bindings stay
                // consistent.
                RaisePropertyChanged("InternalMode");
                RaisePropertyChanged("IsDirectMode");
                RaisePropertyChanged("IsLoadOrderMode");
                RaisePropertyChanged("IsLoadHistoryChangeOrderMode");
                // Any mode change, including re-selecting the current mode, empties the header and
                // both lists.
                Clear();
            }
            get
            {
                return _internalMode;
            }
        }

        /// <summary>
        /// 是否是 直接调单模式
        /// </summary>
        public bool IsDirectMode
        {
            set
            {
                // The assigned value is never read: any write, even false, switches to mode 0 and
                // clears the form through InternalMode.
                InternalMode = 0;
            }
            get
            {
                return InternalMode == 0;
            }
        }

        /// <summary>
        /// 是否是 读取订单模式
        /// </summary>
        public bool IsLoadOrderMode
        {
            set
            {
                // Same rule as IsDirectMode: any write switches to mode 1 and clears the form.
                InternalMode = 1;
            }
            get
            {
                return InternalMode == 1;
            }
        }


        /// <summary>
        /// 是否是 读取历史调单模式
        /// </summary>
        public bool IsLoadHistoryChangeOrderMode
        {
            set
            {
                // Any write switches to mode 2 and clears the form, the mode Init uses for an
                // opened record.
                InternalMode = 2;
            }
            get
            {
                return InternalMode == 2;
            }
        }
        #endregion

        #region 调单是否可编辑

        /// <summary>
        /// 调单是否可编辑
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return _canEdit;
            }
            set
            {
                // Notification is raised on every assignment, even when the value is unchanged.
                _canEdit = value;
                RaisePropertyChanged("CanEdit");
            }
        }
        #endregion

        #region 是否正忙

        /// <summary>
        /// 是否正忙
        /// </summary>    
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        #endregion//

        #region 是否有效

        /// <summary>
        /// 是否有效
        /// </summary>        
        public bool IsValid
        {
            // Plain auto-property without change notification; nothing in this class reads or
            // writes it.
            get;
            set;
        }

        #endregion

        #region 开台菜品明细列表

        /// <summary>
        /// 开台菜品明细列表
        /// </summary>  
        public ObservableCollection<ChangeOrderDishModel> DishList
        {
            get
            {
                // Created on first read, so code that reads DishList never sees null unless null
                // was assigned.
                return _dishList ?? (_dishList = new ObservableCollection<ChangeOrderDishModel>());
            }
            set
            {
                // Replacing the list raises DishList but does not recompute totals; every caller
                // follows up with CountTotalMoney.
                _dishList = value;
                RaisePropertyChanged("DishList");
            }
        }

        #endregion//

        #region  商务支付列表

        /// <summary>
        /// 商务支付列表
        /// </summary>  
        public ObservableCollection<YUChangeOrderAccount> BusinessList
        {
            get
            {
                // Created on first read like DishList; Clear and the add commands depend on that.
                return _businessList ?? (_businessList = new ObservableCollection<YUChangeOrderAccount>());
            }
            set
            {
                // Replacing the list does not recompute TotalAccMoney; Init calls
                // CountTotalAccMoney itself.
                _businessList = value;
                RaisePropertyChanged("BusinessList");
            }
        }

        #endregion

        #region 总商务金额

        /// <summary>
        /// 总商务金额
        /// </summary>        
        public int TotalAccMoney
        {
            get
            {
                return _totalAccMoney;
            }
            set
            {
                _totalAccMoney = value;
                RaisePropertyChanged("TotalAccMoney");
            }
        }

        #endregion

        #region 账单号

        /// <summary>
        /// 账单号
        /// </summary>        
        public string OrderNo
        {
            get
            {
                return _orderNo;
            }
            set
            {
                _orderNo = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        #endregion

        #region 台号

        /// <summary>
        /// 台号
        /// </summary>        
        public string TableNumber
        {
            get
            {
                return _tableNumber;
            }
            set
            {
                _tableNumber = value;
                RaisePropertyChanged("TableNumber");
            }
        }

        #endregion

        #region 开台人数

        /// <summary>
        /// 开台人数
        /// </summary>        
        public int? DinerNum
        {
            get
            {
                return _dinerNum;
            }
            set
            {
                _dinerNum = value;
                RaisePropertyChanged("DinerNum");
            }
        }

        #endregion

        #region 服务员

        /// <summary>
        /// 服务员
        /// </summary>        
        public string Waiter
        {
            get
            {
                return _waiter;
            }
            set
            {
                _waiter = value;
                RaisePropertyChanged("Waiter");
            }
        }

        #endregion

        #region 客户来源

        /// <summary>
        /// 客户来源
        /// </summary>        
        public string Consumer
        {
            get
            {
                return _consumer;
            }
            set
            {
                _consumer = value;
                RaisePropertyChanged("Consumer");
            }
        }

        #endregion

        #region 营业日期

        /// <summary>
        /// 营业日期
        /// </summary>        
        public DateTime? CheckoutTime
        {
            get
            {
                return _checkoutTime;
            }
            set
            {
                _checkoutTime = value;
                RaisePropertyChanged("CheckoutTime");
            }
        }

        #endregion

        #region 服务费

        /// <summary>
        /// 服务费
        /// </summary>        
        public int? ServiceRecharge
        {
            get
            {
                return _serviceRecharge;
            }
            set
            {
                _serviceRecharge = value;
                RaisePropertyChanged("ServiceRecharge");
                // The service charge is the only header field that recomputes totals when set,
                // since it feeds TotalMomey.
                CountTotalMoney();//重新计算
            }
        }

        #endregion

        #region 打印时间

        /// <summary>
        /// 打印时间
        /// </summary>      
        public DateTime? PrintTime
        {
            get
            {
                return _printTime;
            }
            set
            {
                _printTime = value;
                RaisePropertyChanged("PrintTime");
            }
        }

        #endregion

        #region 总金额

        /// <summary>
        /// 总金额
        /// </summary>
        public int TotalMomey
        {
            get
            {
                return _totalMomey;
            }
            set
            {
                // Written only by CountTotalMoney. It is the receivable figure in hundredths and
                // excludes payment rows.
                _totalMomey = value;
                RaisePropertyChanged("TotalMomey");
            }
        }

        #endregion

        #region 消费金额

        /// <summary>
        /// 消费金额
        /// </summary>       
        public int ConsumeMoney
        {
            get
            {
                return _consumeMoney;
            }
            set
            {
                _consumeMoney = value;
                RaisePropertyChanged("ConsumeMoney");
            }
        }

        #endregion

        #region 折扣金额

        /// <summary>
        /// 折扣金额
        /// </summary>
        public int DiscountMoney
        {
            get
            {
                return _discountMoney;
            }
            set
            {
                _discountMoney = value;
                RaisePropertyChanged("DiscountMoney");
            }
        }

        #endregion

        #region 赠送金额

        /// <summary>
        /// 赠送金额
        /// </summary>
        public int GiftMoney
        {
            get
            {
                return _giftMoney;
            }
            set
            {
                _giftMoney = value;
                RaisePropertyChanged("GiftMoney");
            }
        }

        #endregion

        #endregion












    }
}
