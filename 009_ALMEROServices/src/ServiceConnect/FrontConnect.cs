/*
 * Wraps calls to the dining back-end services in one static class. The areas covered are
 * reservations, sell-outs, table states, orders and their dishes, accounts and checkout, shifts,
 * print records and takeaway orders. Nearly every method hands its arguments to one service
 * contract through CommonServiceInvoke.Invoke and returns that call's result without checking or
 * changing it. Paged queries copy the service's Page<T> into a DataPage<T> whose rows are an
 * ObservableCollection the callers can bind to. The class has no fields, but KitchenPrint resets
 * and replaces AutoMapper's static, process-wide configuration, and ChkCustomizedConfig turns a
 * configuration string into a bool.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AutoMapper;
using ALMERO.Common;
using CY.Contracts.Account;
using CY.Contracts.ChangeOrder;
using CY.Contracts.Dining;
using CY.Contracts.Order;
using CY.Contracts.User;
using ALMERO.SvcModel.ChangeOrder;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.KitchenPrint;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.Utils;
using Print.Contracts.PrintContracts;
using ALMERO.SvcModel.Hotel;
using CY.Contracts.Hotel;
using CY.Contracts.Print;
using ALMERO.SvcModel.Print.PrintSetting;

namespace ALMERO.Services.ServiceConnect
{
    /// <summary>
    /// 前台业务处理方法库
    /// </summary>
    public class FrontConnect
    {
        #region 预留管理

        /// <summary>
        /// 查询预订菜肴列表
        /// </summary>
        /// <param name="dish">预订菜肴实体类</param>
        /// <returns></returns>
        public static List<YUReserveDish> SearchYUReserveDishForList(YUReserveDish dish)
        {
            // The query entity serves as the filter. It goes unchanged to the reservation-dish
            // contract, and the list that call yields is the result, with no conversion on this
            // side.
            return CommonServiceInvoke.Invoke<IYUReserveDishService, List<YUReserveDish>>
                (client => client.SearchYUReserveDishForList(dish));
        }

        /// <summary>
        /// 新增预订菜肴
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static bool AddYUReserveDish(YUReserveDish dish)
        {
            // Returns the service's bool as it comes. Nothing here validates the dish or catches
            // errors, so a false result or an exception raised through Invoke reaches the caller
            // directly.
            return CommonServiceInvoke.Invoke<IYUReserveDishService, bool>
                (client => client.AddYUReserveDish(dish));
        }

        /// <summary>
        /// 修改预订菜肴(点菜接口)
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static bool UpdateYUReserveDish(YUReserveDish dish)
        {
            // Uses the same contract as AddYUReserveDish but calls its update operation. Success
            // is whatever bool the service reports.
            return CommonServiceInvoke.Invoke<IYUReserveDishService, bool>
                (client => client.UpdateYUReserveDish(dish));
        }

        /// <summary>
        /// 查询预订实体
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static List<YUReserve> SearchYUReserveForList(YUReserve dish)
        {
            // The parameter is named dish, but its type is the reservation header YUReserve, and
            // the call goes to the reservation contract rather than the dish one.
            return CommonServiceInvoke.Invoke<IYUReserveService, List<YUReserve>>
                (client => client.SearchYUReserveForList(dish));
        }

        /// <summary>
        /// 修改预订
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static bool UpdateYUReserve(YUReserve dish)
        {
            // Passes the whole reservation entity to UpdateYUReserve and returns the service's
            // bool unchanged.
            return CommonServiceInvoke.Invoke<IYUReserveService, bool>
                (client => client.UpdateYUReserve(dish));
        }
        /// <summary>
        /// 拒绝订单
        /// </summary>
        /// <param name="dish"></param>
        /// <param name="operation"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public static bool UpdateYUReserveForRejectOrder(YUReserve dish,YUOperation operation,ClientUser user)
        {
            // The reservation, its operation record and the client user travel together in one
            // service call, so the rejection and its log entry go out as a single request.
            return CommonServiceInvoke.Invoke<IYUReserveService, bool>
                (client => client.UpdateYUReserveForRejectOrder(dish, operation, user));
        }

        /// <summary>
        /// 新增预订
        /// </summary>
        /// <param name="dish"></param>
        /// <returns></returns>
        public static bool AddYUReserve(YUReserve dish)
        {
            // Adds a reservation header only. SaveReserve is the method that sends dishes and
            // tables with it.
            return CommonServiceInvoke.Invoke<IYUReserveService, bool>
                (client => client.AddYUReserve(dish));
        }

        #endregion



        /// <summary>
        /// 查询押金账户
        /// </summary>
        /// <param name="Accounts"></param>
        /// <returns></returns>
        public static ObservableCollection<YUAccounts> SearchDepositAccountsForList(YUAccounts Accounts)
        {
            // The conversion to ObservableCollection runs after Invoke returns, on the
            // List<YUAccounts> it yields. That gives callers a bindable collection of deposit
            // accounts.
            return CommonServiceInvoke.Invoke<IYUAccountsService, List<YUAccounts>>
                (client => client.SearchDepositAccountsForList(Accounts)).ToObservableCollection();
        }



        #region 预定接口
        /// <summary>
        /// 预定--分页查询
        /// </summary>
        /// <param name="reserve">查询条件</param>
        /// <param name="page">分页参数</param>
        /// <returns></returns>
        public static DataPage<YUReserve> SearchReserveForPage(YUReserve reserve, PageUtil page)
        {
            // Shows the paged query pattern used throughout this class. The service returns a
            // Page<T>, and this side copies its rows and paging state into a DataPage<T>, the
            // shape callers bind to.
            DataPage<YUReserve> list = new DataPage<YUReserve>();
            // The PageUtil argument goes out with the request. The value stored below is the
            // pageUtil the service sends back, not the argument, so callers should read paging
            // state from the result.
            Page<YUReserve> page1 = CommonServiceInvoke.Invoke<IYUReserveService, Page<YUReserve>>(client => client.SearchReserveForPage(reserve, page));
            // page1 and its List must be non-null at this point. The rows are wrapped in an
            // ObservableCollection, so a bound view is notified when items are later added or
            // removed.
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        /// <summary>
        /// 查询预定餐桌
        /// </summary>
        /// <param name="dish">查询条件</param>
        /// <returns></returns>
        public static List<YUReserveTable> SearchYUReserveTableForList(YUReserveTable dish)
        {
            return CommonServiceInvoke.Invoke<IYUReserveTableService, List<YUReserveTable>>
                (client => client.SearchYUReserveTableForList(dish));
        }

        /// <summary>
        /// 保存预定信息
        /// </summary>
        /// <param name="reserve">预定信息</param>
        /// <param name="dishList">点菜列表</param>
        /// <param name="tableList">预定餐台列表</param>
        /// <param name="oper">操作日志信息</param>
        /// <param name="isSendSms"></param>
        /// <returns></returns>
        public static bool SaveReserve(YUReserve reserve, List<SelectDishInfoModel> dishList, List<YUReserveTable> tableList, YUOperation oper, bool isSendSms)
        {
            // The header, chosen dishes, reserved tables and log entry all reach the service in
            // one call. isSendSms is forwarded untouched and decides nothing on this side.
            return CommonServiceInvoke.Invoke<IYUReserveService, bool>
                (client => client.SaveReserve(reserve, dishList, tableList, oper, isSendSms));
        }

        /// <summary>
        /// 微信点单修改订单
        /// </summary>
        /// <param name="reserve">订单信息</param>
        /// <param name="dishList">订单菜品信息</param>
        /// <param name="operList">操作日志信息</param>
        /// <returns></returns>
        public static bool UpdateWXDCReserve(YUReserve reserve, List<SelectDishInfoModel> dishList, List<YUOperation> operList)
        {
            // Unlike SaveReserve, this method takes a list of operation records instead of one and
            // has no SMS flag. The three arguments go to UpdateWXDCReserve in the order they
            // arrive.
            return CommonServiceInvoke.Invoke<IYUReserveService, bool>
                (client => client.UpdateWXDCReserve(reserve, dishList, operList));
        }
        #endregion


        #region 设置沽清
        /// <summary>
        /// 保存沽清信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="creater"></param>
        public static bool SaveSellOut(SelectDishInfoModel model, string creater)
        {
            // The creator name travels as a separate string beside the dish model and becomes the
            // second argument of the contract's SaveYUSellout operation.
            return CommonServiceInvoke.Invoke<IYUSelloutService, bool>
                (client => client.SaveYUSellout(model, creater));
        }
        /// <summary>
        /// 删除沽清信息
        /// </summary>
        /// <param name="id"></param>
        public static bool DeleteSellOut(YUSellout id)
        {
            // Although the parameter is named id, it is a whole YUSellout entity, and it is passed
            // intact to DeleteSellOut.
            return CommonServiceInvoke.Invoke<IYUSelloutService, bool>
                (client => client.DeleteSellOut(id));
        }

        /// <summary>
        /// 查询沽清信息
        /// </summary>
        /// <param name="model"></param>
        public static List<YUSellout> SearchSellOutForList(YUSellout model)
        {
            // This method always passes null as the second argument of SearchYUSelloutForList, so
            // the model is the only filter supplied.
            return CommonServiceInvoke.Invoke<IYUSelloutService, List<YUSellout>>
                (client => client.SearchYUSelloutForList(model, null));
        }

        #endregion


        #region 查询餐桌状态

        /// <summary>
        /// 查询餐桌状态列表
        /// </summary>
        /// <param name="table">查询条件</param>
        /// <returns></returns>
        public static ObservableCollection<TableStateModel> SearchTableStateForList(TableModel table)
        {
            // Table state rows come back as a List and are converted to an ObservableCollection
            // after Invoke returns. The filter is a TableModel, while the rows are
            // TableStateModel.
            return CommonServiceInvoke.Invoke<IDTableStateService, List<TableStateModel>>
                (client => client.SearchTableStateForList(table)).ToObservableCollection();
        }

        #endregion



        #region 业务接口
        /// <summary>
        /// 换台选择
        /// </summary>
        /// <param name="changetable"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static YUChangeTable SaveTransferTable(YUChangeTable changetable, YUOperation operation)
        {
            // Returns the YUChangeTable that EditOrderTransferTable yields, not the object passed
            // in, so any values the service fills are seen only on the returned one.
            return CommonServiceInvoke.Invoke<IYUOrderService, YUChangeTable>
                (client => client.EditOrderTransferTable(changetable, operation));
        }



        /// <summary>
        /// 前台厨打
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <param name="dishList">订单明细列表信息</param>
        /// <param name="billTypeList">厨打单类型列表；传入空集合时，调用服务器端配置文件，否者调用传入的厨打类型配置</param>
        /// <param name="token">业务凭据；为空时，插入新的业务凭据，插入厨打打印任务；为正常guid时，更新厨打打印任务（一般页面在打印之前请求Print.Services.PrintServices的GetToken接口获取token，然后在调用业务菜品保存的时候将token传入过来）</param>
        /// <param name="isRePrint">是否是重印；true重印，false正常厨打</param>
        public static void KitchenPrint(YUOrder order, List<YUOrderDishes> dishList, List<int> billTypeList, string token = null, bool isRePrint = false)
        {
            // One try block covers everything from mapping to the print call, so mapping errors
            // and print-service errors both pass through the catch below.
            try
            {
                // The payload is assembled locally from the order header, dish rows, bill types,
                // token, reprint flag and this machine's host name.
                KitchenPrintDataModel model = new KitchenPrintDataModel();


                // Mapper is AutoMapper's static configuration, shared across the process. Reset
                // clears it before Initialize installs one holding only the YUOrder map, so any
                // maps other code set on the static Mapper are gone once this method runs.
                Mapper.Reset();
                Mapper.Initialize(cfg => cfg.CreateMap<YUOrder, KitchenPrintOrderModel>());
                // The order must be mapped before the next Reset. Once the dish map replaces this
                // configuration, the YUOrder to KitchenPrintOrderModel map is no longer known.
                model.OrderInfo = Mapper.Map<KitchenPrintOrderModel>(order);


                Mapper.Reset();
                // The second reset installs a configuration that holds only the dish map. The List
                // overload of Map relies on that element map to convert each YUOrderDishes.
                Mapper.Initialize(cfg => cfg.CreateMap<YUOrderDishes, KitchenPrintDishInfoModel>());
                // Mapping List to List keeps the order of dishList, and List.ToArray then turns
                // the result into the array the model holds. Three dishes in, for example, gives
                // three KitchenPrintDishInfoModel entries in the same order.
                model.DishInfoList = Mapper.Map<List<KitchenPrintDishInfoModel>>(dishList).ToArray();

                // The reprint flag is copied as given. Its default of false means an ordinary
                // kitchen print.
                model.IsRePrint = isRePrint;
                // billTypeList must not be null, because List<int>.ToArray is an instance call and
                // a null list throws NullReferenceException, which the catch then rethrows.
                // According to the parameter doc, an empty list leaves the choice of bill types to
                // the server's configuration.
                model.BillTypeList = billTypeList.ToArray();

                // The token defaults to null. According to the parameter doc, null makes the print
                // service insert a new task and a GUID makes it update an existing one. That
                // choice is made by the service, not here.
                model.Token = token;
                // The host name comes from ALMERO.Common.User and identifies the calling machine
                // in the payload.
                model.HostName = ALMERO.Common.User.GetHostName();

                // This call uses the Invoke overload with no result type. Success shows only as
                // the absence of an exception.
                CommonServiceInvoke.Invoke<IPrintService>(client => client.KitchenPrint(model));

            }
            catch (Exception e)
            {
                if ((e.InnerException != null && e.InnerException.Message == "无法连接到远程服务器") || e.Message.Contains("http://"))
                {
                    // The replacement exception carries only the message asking the user to start
                    // the kitchen print service. The original exception is not attached as its
                    // InnerException.
                    throw new Exception("厨打服务端没有启动，请开启厨打服务！");
                }
                // Any other failure, such as the NullReferenceException from a null bill type
                // list, is rethrown with throw; so its original stack trace is kept.
                throw;
            }
        }



        /// <summary>
        /// 新开台业务接口
        /// </summary>
        /// <param name="order">订单实体</param>
        /// <param name="tableList">订单餐桌列表</param>
        /// <param name="reserve">预订信息</param>
        /// <param name="model">操作日志</param>
        /// <returns></returns>
        public static bool OpenTableBusinessHandle(YUOrder order, List<TableModel> tableList, YUReserve reserve, YUOperation model)
        {
            // The order, its tables, the reservation and the log entry are sent together.
            // tableList and reserve are forwarded as given, with no local checks.
            return CommonServiceInvoke.Invoke<IYUOrderService, bool>
                (client => client.OpenTableBusinessHandle(order, tableList, reserve, model));
        }

        
       

        /// <summary>
        /// 查询订单信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static List<YUOrder> SearchOrderForList(YUOrder order)
        {
            // Passes the filter order to SearchOrderForList and returns that list unchanged.
            return CommonServiceInvoke.Invoke<IYUOrderService, List<YUOrder>>
                (client => client.SearchOrderForList(order));
        }


        /// <summary>
        /// 前台修改订单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static string EditOrder(YUOrder order)
        {
            // The service answers with a string rather than a bool. This layer does not read it,
            // so callers must interpret the text according to the contract.
            return CommonServiceInvoke.Invoke<IYUOrderService, string>
                (client => client.EditOrder(order));
        }

        /// <summary>
        /// 前台修改订单列表的餐台
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public static string EditOrderList(List<YUOrder> orderList)
        {
            // Sends the whole order list in one request, and the resulting string is passed
            // through unread.
            return (CommonServiceInvoke.Invoke<IYUOrderService, string>(client => client.EditOrderList(orderList)));
        }
        /// <summary>
        /// 并台方法
        /// </summary>
        /// <param name="changetable"></param>
        /// <param name="orderList"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static string SaveMergeTable(YUOrder changetable, List<YUOrder> orderList, YUOperation operation)
        {
            // The first argument is a YUOrder despite the name changetable. It goes with the list
            // of orders to merge and the log entry to EditOrderMergeTable in one call.
            return CommonServiceInvoke.Invoke<IYUOrderService, string>
                  (client => client.EditOrderMergeTable(changetable, orderList, operation));
        }


        /// <summary>
        /// 查询订单、订单餐桌信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static ObservableCollection<YUOrder> SearchOrderAndTableForList(YUOrder order)
        {
            // ToObservableCollection runs inside the lambda here, so Invoke is typed on
            // ObservableCollection<YUOrder> and returns the converted collection directly. Other
            // methods convert after Invoke instead.
            return CommonServiceInvoke.Invoke<IYUOrderService, ObservableCollection<YUOrder>>
                (client => client.SearchOrderAndTableForList(order).ToObservableCollection());
        }
        #endregion

        #region 订单菜品业务接口
        /// <summary>
        /// 选择复制的菜品
        /// </summary>
        /// <param name="OrderDishes"></param>
        /// <returns></returns>
        public static ObservableCollection<CopyOrderDishes> SelectCopyDishes(CopyOrderDishes OrderDishes)
        {
            // As in SearchOrderAndTableForList, the conversion happens inside the lambda. Both the
            // filter and the rows are CopyOrderDishes.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, ObservableCollection<CopyOrderDishes>>
                (client => client.SelectCopyDishes(OrderDishes).ToObservableCollection());
        }
        /// <summary>
        /// 查询商品菜品
        /// </summary>
        /// <param name="OrderDishes"></param>
        /// <returns></returns>
        public static List<YUOrderDishes> SearchOrderDishesForList(YUOrderDishes OrderDishes)
        {
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<YUOrderDishes>> (
                client => client.SearchOrderDishesForList(OrderDishes));
        }

        /// <summary>
        /// 查询最低消费实体类
        /// </summary>
        /// <param name="OrderDishes"></param>
        /// <returns></returns>
        public static ObservableCollection<YUOrderDishes> SelectBaseOrderDishesList(YUOrderDishes OrderDishes)
        {
            // Uses the same dish contract and entity type as SearchOrderDishesForList but a
            // different operation. The list is converted to an ObservableCollection after Invoke.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<YUOrderDishes>>(
                client => client.SelectBaseOrderDishesList(OrderDishes)).ToObservableCollection();
        }

        /// <summary>
        /// 修改订单菜品
        /// </summary>
        /// <param name="OrderDishes"></param>
        /// <returns></returns>
        public static string EditOrderDishes(YUOrderDishes OrderDishes)
        {
            // Sends one dish entity, and the string the service returns is passed back untouched.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, string>
                (client => client.EditOrderDishes(OrderDishes));
        }

        /// <summary>
        /// Takes only an order number string rather than an entity. Its string result comes
        /// straight from the contract's UpdateDishesList.
        /// </summary>
        public static string UpdateDishesList(string strOrdNo)
        {
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, string>
                (client => client.UpdateDishesList(strOrdNo));
        }

        /// <summary>
        /// 添加订单菜品
        /// </summary>
        /// <param name="OrderDishes"></param>
        /// <returns></returns>
        public static string AddOrderDishes(YUOrderDishes OrderDishes)
        {
            // Adds a single dish. AddAllOrderDishes is the batch form that carries order and table
            // context.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, string>(
                client => client.AddOrderDishes(OrderDishes));
        }


        /// <summary>
        /// 批量插入订单菜品
        /// </summary>
        /// <param name="OrderDishes"></param>
        /// <returns></returns>
        public static string AddAllOrderDishes(List<YUOrderDishes> OrderDishes, string orderNo, short? isWaiting,YUOperation operation , string tabCode, string hotelCode)
        {
            // Besides the dish list, the order number, waiting flag, log entry, table code and
            // hotel code travel as separate arguments. isWaiting may be null and is then forwarded
            // as null.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, string>(
                client => client.AddAllOrderDishes(OrderDishes, orderNo, isWaiting, operation, tabCode, hotelCode));
        }
        /// <summary>
        /// 复制菜品
        /// </summary>
        /// <param name="PlaceOrderDisheslist"></param>
        /// <param name="Orderlist"></param>
        /// <param name="operation"></param>
        /// <param name="HotelCode"></param>
        /// <param name="temp"></param>
        /// <returns></returns>
        public static string CopyOrderDishesToTable(List<CopyOrderDishes> PlaceOrderDisheslist, List<YUOrder> Orderlist, YUOperation operation,string  HotelCode, ref List<CopyOrderDishes> temp)
        {
            // PlaceOrderDisheslist is a by-value parameter captured by the lambda and passed by
            // ref to the contract. If the service call assigns a new list, this method's local now
            // points to it, while the caller's own argument variable stays unchanged.
            string str = CommonServiceInvoke.Invoke<IYUOrderDishesService, string>
                  (client => client.CopyOrderDishesToTable(ref PlaceOrderDisheslist, Orderlist, operation, HotelCode));
            // temp receives Copy() of the list as it stands after the call, and that is how the
            // caller sees the post-call list. The assignment runs only when Invoke returns
            // normally, so temp keeps its earlier value if the call throws.
            temp = PlaceOrderDisheslist.Copy();
            return str;
        }

        #region  菜品操作

        /// <summary>
        /// 菜品操作--已叫菜
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool SaveCallDish(List<YUOrderDishes> list)
        {
            // Sends the list as one batch, and the single bool covers the whole batch.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, bool>
                (client => client.SaveCallDish(list));
        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="list">退菜列表</param>
        /// <param name="reason">退菜原因</param>
        /// <param name="model">退菜操作日志</param>
        /// <returns></returns>
        public static bool SaveReturnDish(List<YUOrderDishes> list, string reason, YUOperation model, string tablecode)
        {
            // The reason text, log entry and table code go with the returned dishes in one call.
            // tablecode is forwarded unchanged and is not covered by the doc comment's parameters.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, bool>
            (client => client.SaveReturnDish(list, reason, model, tablecode));
        }

        /// <summary>
        /// 赠菜
        /// </summary>
        /// <param name="list"></param>
        /// <param name="reason"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool SaveGiftDish(List<YUOrderDishes> list, string reason, YUOperation model, string tablecode)
        {
            // Has the same argument shape as SaveReturnDish but calls the gift operation, so
            // reason, log and table code are handled the same way.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, bool>
                (client => client.SaveGiftDish(list, reason, model, tablecode));
        }

        /// <summary>
        /// 催菜
        /// </summary>
        /// <returns></returns>
        public static bool SaveUrgeDish(List<YUOrderDishes> list)
        {
            // Like SaveCallDish, this takes only the dish list, with no reason or log entry.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, bool>
                (client => client.SaveUrgeDish(list));
        }

        /// <summary>
        /// 转菜
        /// </summary>
        /// <returns></returns>
        public static bool SaveTransferDish(List<YUOrderDishes> list, TableStateModel model, YUOperation operation, string code)
        {
            // The target table state, log entry and a code string are sent with the dishes. None
            // of them is checked here before the call.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, bool>
                (client => client.SaveTransferDish(list, model, operation, code));
        }
        /// <summary>
        /// 取消赠送
        /// </summary>
        /// <param name="list"></param>
        /// <param name="model"></param>
        /// <param name="tablecode"></param>
        /// <returns></returns>
        public static bool SaveCancelGiftDish(YUOrderDishes list, YUOperation model, string tablecode)
        {
            // Although the parameter is named list, it is a single YUOrderDishes, so this wrapper
            // cancels the gift on one dish per call.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, bool>
                (client => client.SaveCancelGiftDish(list, model, tablecode));
        }

        #endregion



        #endregion


        #region 称克菜品
        /// <summary>
        /// 查询称克菜品
        /// </summary>
        /// <param name="weighViewModel"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<WeighViewModel> SelectWeighDishesForList(WeighViewModel weighViewModel, PageUtil pageUtil)
        {
            DataPage<WeighViewModel> page = new DataPage<WeighViewModel>();
            Page<WeighViewModel> pages = CommonServiceInvoke.Invoke<IYUOrderDishesService, Page<WeighViewModel>>
                (client => client.SelectWeighDishesForList(weighViewModel, pageUtil));
            // Follows the paged wrapper pattern with the two assignments in the other order. The
            // outcome is the same, since both values are simply copied from pages.
            page.PageUtil = pages.pageUtil;
            page.List = pages.List.ToObservableCollection();
            return page;
        }

        /// <summary>
        /// 保存称克菜品信息
        /// </summary>
        /// <param name="weighDishList"></param>
        /// <returns></returns>
        public static bool SaveWeighDishInfo(List<WeighViewModel> weighDishList)
        {
            // Sends the weighed dishes as one list, and the bool returned covers them all.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, bool>
                (client => client.SaveWeighDishInfo(weighDishList));
        }



        #endregion



        #region 合台拆台业务

        /// <summary>
        /// 合台拆台业务接口
        /// </summary>
        /// <param name="OperaType"></param>
        /// <param name="LinkCode"></param>
        /// <param name="TableList"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static string SaveUnionTable(int OperaType, string LinkCode, List<YUOrder> TableList, YUOperation operation)
        {
            // OperaType is an int forwarded without a range check. LinkCode, the table orders and
            // the log entry go with it unchanged to EditUnionTable.
            return CommonServiceInvoke.Invoke<IYUOrderService, string>
                (client => client.EditUnionTable(OperaType, LinkCode, TableList, operation));
        }

        #endregion


        #region 账户业务接口




        /// <summary>
        /// 消费结账
        /// </summary>
        /// <param name="AccountsList">账户列表信息</param>
        /// <param name="isAccounts2Pms">账户是否已转入PMS</param>
        /// <returns></returns>
        public static string SaveAccounts(List<YUAccounts> AccountsList, bool isAccounts2Pms = false)
        {
            // isAccounts2Pms defaults to false, so callers that omit it send false. The string
            // result is returned as the service gives it.
            return CommonServiceInvoke.Invoke<IYUAccountsService, string>
                (client => client.SaveAccounts(AccountsList, isAccounts2Pms));
        }

        /// <summary>
        /// 查询账户信息
        /// </summary>
        /// <param name="accounts">账户信息</param>
        /// <returns></returns>
        public static ObservableCollection<YUAccounts> SearchAccountsForList(YUAccounts accounts)
        {
            // The conversion runs inside the lambda here, unlike SearchDepositAccountsForList,
            // which converts after Invoke on the same contract.
            return CommonServiceInvoke.Invoke<IYUAccountsService, ObservableCollection<YUAccounts>>
                (client => client.SearchAccountsForList(accounts).ToObservableCollection());
        }

        #endregion


        #region  账户操作
        /// <summary>
        /// 保存整单结账接口
        /// </summary>
        /// <param name="order">订单实体类</param>
        /// <param name="dishList"></param>
        /// <param name="accountsList">账户实体列表</param>
        /// <param name="surchargeList">附加费实体列表</param>
        /// <param name="operationList">日志实体类列表</param>
        /// <param name="allConsume">全单优惠</param>
        /// <param name="isAcc2Pms">账户转入PMS；1转入， 0否</param>
        /// <returns></returns>
        public static string SaveCheckOut(YUOrder order, List<YUOrderDishes> dishList, List<YUAccounts> accountsList, List<OrderSurcharge> surchargeList, List<YUOperation> operationList, int? allConsume, bool isAcc2Pms = false)
        {
            // All checkout parts travel in one call: order, dishes, accounts, surcharges, log
            // entries, the whole-order discount and the PMS flag. allConsume may be null and is
            // sent as null, and isAcc2Pms defaults to false.
            return CommonServiceInvoke.Invoke<IYUAccountsService, string>
                (client => client.SaveCheckOut(order, dishList, accountsList, surchargeList, operationList, allConsume, isAcc2Pms));
        }

        /// <summary>
        /// 結果撤销接口
        /// </summary>
        /// <param name="hAccounts">账户实体</param>
        /// <param name="info">操作信息</param>
        /// <param name="isAccounts2Pms">帐户是否转入PMS(1) 否则(0)</param>
        /// <returns></returns>
        public static string SaveRepealAccounts(YUAccounts hAccounts, string info, bool isAccounts2Pms = false)
        {
            // Here the operation info is a plain string rather than a YUOperation, unlike most
            // other write methods in this class. The PMS flag defaults to false.
            return CommonServiceInvoke.Invoke<IYUAccountsService, string>
                (client => client.SaveRepealAccounts(hAccounts, info, isAccounts2Pms));
        }

        /// <summary>
        /// 现金退单接口
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        public static string SaveRefundCash(YUAccounts hAccounts)
        {
            // Sends only the account entity and returns the service's string unchanged.
            return CommonServiceInvoke.Invoke<IYUAccountsService, string>
                (client => client.SaveRefundCash(hAccounts));
        }

        /// <summary>
        /// 支付宝付款统一支付接口
        /// </summary>
        /// <param name="accountsList"></param>
        /// <param name="authCode"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel SaveAliPay(List<YUAccounts> accountsList, string authCode, decimal? amount)
        {
            // authCode and the nullable amount are forwarded as given. The AliWeChatQueryModel the
            // service returns is the whole result, and this side checks no status in it.
            return CommonServiceInvoke.Invoke<IYUAccountsService, AliWeChatQueryModel>
                (client => client.SaveAliPay(accountsList, authCode, amount));
        }

        /// <summary>
        /// 微信微支付付款统一支付接口
        /// </summary>
        /// <param name="accountsList"></param>
        /// <param name="authCode"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel SaveWeChatMicroPay(List<YUAccounts> accountsList, string authCode, decimal? amount)
        {
            // Has the same signature and return type as SaveAliPay and differs only in the
            // contract operation it calls.
            return CommonServiceInvoke.Invoke<IYUAccountsService, AliWeChatQueryModel>
                (client => client.SaveWeChatMicroPay(accountsList, authCode, amount));
        }

       

        /// <summary>
        /// 支付宝,微信退款 & 现金退单
        /// </summary>
        /// <param name="yUAccounts"></param>
        /// <param name="totalMoney"></param>
        /// <returns></returns>
        public static AliWeChatQueryModel SaveAliWXinRefund(YUAccounts yUAccounts, int totalMoney)
        {
            // totalMoney is an int, while the payment methods above take decimal? amounts. No
            // conversion happens here, so callers must supply the value in the unit the contract
            // expects.
            return CommonServiceInvoke.Invoke<IYUAccountsService, AliWeChatQueryModel>
              (client => client.SaveAliWXinRefund(yUAccounts, totalMoney));
        }

        /// <summary>
        /// 根据条件查询操作日志信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static List<YUOperation> SearchOperationForList(YUOperation order)
        {
            // Goes to IUOperationService, the same contract used by SaveOperation and the paged
            // log query below.
            return CommonServiceInvoke.Invoke<IUOperationService, List<YUOperation>>
                (client => client.SearchOperationForList(order));
        }

        /// <summary>
        /// 查询操作日志信息
        /// </summary>
        /// <param name="operation">操作日志实体</param>
        /// <param name="page">分页实体类</param>
        /// <returns></returns>
        public static DataPage<YUOperation> SearchOperationLogForList(YUOperation operation, PageUtil page)
        {
            DataPage<YUOperation> list = new DataPage<YUOperation>();
            // Calls SearchOperationLogForList and then copies the rows and the returned pageUtil
            // exactly as SearchReserveForPage does.
            Page<YUOperation> page1 = CommonServiceInvoke.Invoke<IUOperationService, Page<YUOperation>>
                (client => client.SearchOperationLogForList(operation, page));
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }
        #endregion



        #region 查询账
        /// <summary>
        /// 账户查询界面查询账户信息（申请单号）
        /// </summary>
        /// <param name="order">查询条件</param>
        /// <param name="page">分页实体类</param>
        /// <returns></returns>
        public static DataPage<YUOrder> SelectOrderForQueryAcc(YUOrder order, PageUtil page)
        {
            DataPage<YUOrder> list = new DataPage<YUOrder>();
            // Uses the order contract's SearchOrderForQueryAcc. The wrapper's name starts with
            // Select, but the operation it calls starts with Search.
            Page<YUOrder> page1 = CommonServiceInvoke.Invoke<IYUOrderService, Page<YUOrder>>
                (client => client.SearchOrderForQueryAcc(order, page));
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        /// <summary>
        /// 查询已结账单据账户查询界面查询账户信息（申请单号、房/台号）
        /// </summary>
        /// <param name="order">查询条件</param>
        /// <param name="page">分页实体类</param>
        /// <returns></returns>
        public static DataPage<YUOrder> SelectOrderAcc(YUOrder order, PageUtil page)
        {
            DataPage<YUOrder> list = new DataPage<YUOrder>();
            // Has the same shape as SelectOrderForQueryAcc but calls SelectOrderAcc. Both return a
            // DataPage of YUOrder.
            Page<YUOrder> page1 = CommonServiceInvoke.Invoke<IYUOrderService, Page<YUOrder>>
                (client => client.SelectOrderAcc(order, page));
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }





        /// <summary>
        /// 查询账详情
        /// </summary>
        /// <param name="order">订单实体类</param>
        /// <returns></returns>
        public static YUOrderDetail SelectForQueryAccDetail(YUOrder order)
        {
            // Returns a single YUOrderDetail built by the contract's SearchForQueryAccDetail from
            // the order filter.
            return CommonServiceInvoke.Invoke<IYUOrderService, YUOrderDetail>
                (client => client.SearchForQueryAccDetail(order));
        }






        /// <summary>
        /// 撤销结账
        /// </summary>
        /// <param name="order"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static List<YUOrder> SaveUndoCheckOut(YUOrder order, YUOperation operation)
        {
            // Undoing a checkout returns a list of orders rather than a flag. The list is whatever
            // the service sends back.
            return CommonServiceInvoke.Invoke<IYUOrderService, List<YUOrder>>
                (client => client.SaveUndoCheckOut(order, operation));
        }

        #endregion

        #region 结账单
        /// <summary>
        /// 查询结账单号信息
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<HUnitAccount> SelectUnitReceipts(HUnitAccount acc, PageUtil page)
        {
            DataPage<HUnitAccount> list = new DataPage<HUnitAccount>();
            // Pages unit account receipts through IUnitAccountService with the usual Page to
            // DataPage copy.
            Page<HUnitAccount> page1 = CommonServiceInvoke.Invoke<IUnitAccountService, Page<HUnitAccount>>
                (client => client.SelectUnitReceipts(acc, page));
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        #endregion


        #region 系统参数配置接口

        /// <summary>
        /// 查询系统参数列表
        /// </summary>
        /// <param name="sysPara"></param>
        /// <returns></returns>
        public static List<SysParaModel> SearchSysParameterForList(SysParaModel sysPara)
        {
            // The wrapper's name ends in ForList, but the contract operation it calls is
            // SearchSysParameter.
            return CommonServiceInvoke.Invoke<IDSysParameterService, List<SysParaModel>>
                (client => client.SearchSysParameter(sysPara));
        }

        #endregion




        #region 打印记录

        /// <summary>
        /// 保存前台打印记录
        /// </summary>
        /// <param name="frontPrintHistory"></param>
        /// <param name="frontPrintRelatedList"></param>
        /// <returns></returns>
        public static bool SavePrintInfo(YPFrontPrintHistoryModel frontPrintHistory, List<YPFrontPrintRelatedModel> frontPrintRelatedList)
        {
            // The history header and its related rows go in one AddFrontPrintHistory call, so they
            // reach the service as a single request.
            return CommonServiceInvoke.Invoke<IYPFrontPrintHistoryService, bool>
                (client => client.AddFrontPrintHistory(frontPrintHistory, frontPrintRelatedList));
        }
        #endregion




        #region 交班接口




        /// <summary>
        /// 查询账户信息(分页)
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static DataPage<YUAccounts> SelectYUAccountsForPage(YUAccounts acc, PageUtil page)
        {
            DataPage<YUAccounts> list = new DataPage<YUAccounts>();
            // Calls SelectAccountsForPage on the accounts contract. The rows and the returned
            // paging state are copied into the DataPage.
            Page<YUAccounts> page1 = CommonServiceInvoke.Invoke<IYUAccountsService, Page<YUAccounts>>
                (client => client.SelectAccountsForPage(acc, page));
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        /// <summary>
        /// 查询交班班次信息
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<YUShift> SearchShiftForList(YUShift shift, PageUtil pageUtil)
        {
            DataPage<YUShift> list = new DataPage<YUShift>();
            // Pages shift records through IYUShiftService and copies the service's pageUtil, not
            // the argument.
            Page<YUShift> page1 = CommonServiceInvoke.Invoke<IYUShiftService, Page<YUShift>>
                (client => client.SearchShiftForList(shift, pageUtil));
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        /// <summary>
        /// 新增交班班次信息
        /// </summary>
        /// <param name="shift"></param>
        public static bool SaveShift(YUShift shift)
        {
            // Passes through the bool from SaveShift.
            return CommonServiceInvoke.Invoke<IYUShiftService, bool>
                (client => client.SaveShift(shift));
        }


        /// <summary>
        /// 修改交班记录
        /// </summary>
        /// <param name="shift"></param>
        /// <returns></returns>
        public static bool EditShift(YUShift shift)
        {
            return CommonServiceInvoke.Invoke<IYUShiftService, bool>
                (client => client.EditShift(shift));
        }

        /// <summary>
        /// 查询交班汇总
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static YUShift SearchShiftSummaryInfo(YUAccounts account)
        {
            // The filter is a YUAccounts, while the result is a YUShift summary.
            return CommonServiceInvoke.Invoke<IYUShiftService, YUShift>
                (client => client.SearchShiftSummaryInfo(account));
        }

        /// <summary>
        /// 查询交班数据
        /// </summary>
        /// <param name="account">交班数据查询条件</param>
        /// <returns></returns>
        public static ShiftDataModel SelectShiftData(ShiftDataModel account)
        {
            // The query and the result share the ShiftDataModel type. The argument is the query,
            // and the returned model is the result.
            return CommonServiceInvoke.Invoke<IYUShiftService, ShiftDataModel>
                (client => client.SelectShiftData(account));
        }

        /// <summary>
        /// 查询收款信息
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<ShiftReceivablesInfoModel> SearchReceivablesInfoForPage(YUAccounts acc, PageUtil pageUtil)
        {
            DataPage<ShiftReceivablesInfoModel> list = new DataPage<ShiftReceivablesInfoModel>();
            // The filter is a YUAccounts, but the rows are ShiftReceivablesInfoModel, paged on the
            // accounts contract.
            Page<ShiftReceivablesInfoModel> page1 = CommonServiceInvoke.Invoke<IYUAccountsService, Page<ShiftReceivablesInfoModel>>
                (client => client.SearchReceivablesInfoForPage(acc, pageUtil));
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        /// <summary>
        /// 按是否已交班查询收款信息(分页)
        /// </summary>
        /// <param name="acc"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        public static DataPage<ShiftReceivablesInfoModel> SelectShiftReceivablesByIsShiftForPage(YUAccounts acc, PageUtil pageUtil)
        {
            DataPage<ShiftReceivablesInfoModel> list = new DataPage<ShiftReceivablesInfoModel>();
            // Has the same types as SearchReceivablesInfoForPage but calls
            // SelectShiftReceivablesByIsShiftForPage.
            Page<ShiftReceivablesInfoModel> page1 = CommonServiceInvoke.Invoke<IYUAccountsService, Page<ShiftReceivablesInfoModel>>
                (client => client.SelectShiftReceivablesByIsShiftForPage(acc, pageUtil));
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        /// <summary>
        /// 查询项目明细
        /// </summary>
        /// <param name="acc"></param>
        /// <returns></returns>
        public static List<ShiftProjectDetailModel> SelectShiftProjectDetailList(YUAccounts acc)
        {
            // Returns the unpaged detail list for the given account filter.
            return CommonServiceInvoke.Invoke<IYUAccountsService, List<ShiftProjectDetailModel>>
                (client => client.SelectShiftProjectDetailList(acc));
        }

        #endregion

        #region 菜品统计表
        /// <summary>
        /// 服务员统计是需查询菜品
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<OrderDishListModel> SelectOrderDishDataForList(OrderDishListModel account)
        {
            // The query model and the result rows share the OrderDishListModel type.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, List<OrderDishListModel>>
                (client => client.SelectOrderDishDataForList(account));
        }
        #endregion



        /// <summary>
        /// 查询支付方式集合
        /// </summary>
        /// <param name="payMethod"></param>
        /// <returns></returns>
        public static ObservableCollection<PayMethodModel> SearchPayMethodList(PayMethodModel payMethod)
        {
            // The conversion runs inside the lambda. Payment methods are fetched from the accounts
            // contract rather than a separate one.
            return CommonServiceInvoke.Invoke<IYUAccountsService, ObservableCollection<PayMethodModel>>
                (client => client.SearchPayMethodList(payMethod).ToObservableCollection());
        }



        #region  零点餐饮业务开台


        /// <summary>
        /// 零点餐饮业务开台
        /// </summary>
        /// <param name="order">订单实体</param>
        /// <param name="tableList">订单餐桌列表</param>
        /// <param name="reserve">预订信息</param>
        /// <param name="model">操作日志</param>
        /// <param name="dishList">菜品列表</param>
        /// <returns></returns>
        public static bool SnackOpenTableBusinessHandle(YUOrder order, List<TableModel> tableList, YUReserve reserve, YUOperation model, List<YUOrderDishes> dishList)
        {
            // Unlike OpenTableBusinessHandle, this also sends the dish list, so the table is
            // opened with its dishes in the same request.
            return CommonServiceInvoke.Invoke<IYUOrderService, bool>
                (client => client.SnackOpenTableBusinessHandle(order, tableList, reserve, model, dishList));
        }


        /// <summary>
        /// 零点餐饮业务-插入菜品记录
        /// </summary>
        /// <param name="OrderDishesList"></param>
        /// <param name="orderNo"></param>
        /// <param name="TableNumber"></param>
        /// <param name="operation"></param>
        /// <param name="hotelCode"></param>
        /// <returns></returns>
        public static bool SnackInsertOrderDish(List<YUOrderDishes> OrderDishesList, string orderNo, YUOperation operation, string TableNumber, string hotelCode)
        {
            // TableNumber and hotelCode are separate strings. All five arguments go to
            // SnackInsertOrderDish in the order they arrive.
            return CommonServiceInvoke.Invoke<IYUOrderDishesService, bool>
                (client => client.SnackInsertOrderDish(OrderDishesList, orderNo, operation, TableNumber, hotelCode));
        }
        #endregion


        #region 业务接口

        /// <summary>
        /// 查询本单台号次序号
        /// </summary>
        /// <param name="yuOrder"></param>
        /// <returns></returns>
        public static int? SelectOrderSerialNumber(YUOrder yuOrder)
        {
            // Invoke is typed on int, so the plain int from the service is widened to int?. This
            // method therefore never returns null itself.
            return CommonServiceInvoke.Invoke<IYUOrderService, int>
                 (client => client.SelectOrderSerialNumber(yuOrder));
        }

        #endregion




        public static List<THSysConstant> LS_SearchHSysConstant(THSysConstant sysConstant)
        {
            // Forwards to LS_SearchHSysConstants, whose name is plural, unlike this wrapper's.
            return CommonServiceInvoke.Invoke<ISysConstantService, List<THSysConstant>>
                (client => client.LS_SearchHSysConstants(sysConstant));
        }


        /// <summary>
        /// 保存操作日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static long SaveOperation(YUOperation model)
        {
            // Returns the long that AddOperation yields for the saved log entry.
            return CommonServiceInvoke.Invoke<IUOperationService, long>
                (client => client.AddOperation(model));
        }




        #region 查询定制化配置信息

        /// <summary>
        /// 查询定制化配置信息
        /// </summary>
        /// <param name="CustomNode">配置项</param>
        /// <returns></returns>
        public static bool ChkCustomizedConfig(string CustomNode)
        {
            // The service returns the customized setting for the given node as text.
            string str = CommonServiceInvoke.Invoke<IHotelService, string>(client => client.GetCustomizedConfig(CustomNode));
            // Only four exact strings count as on: 1, true, True and TRUE. For example, tRue, yes,
            // 0, an empty string or null all give false, and no trimming is done, so " 1" also
            // gives false.
            if (str == "1" || str == "true" || str == "True" || str == "TRUE")
                return true;
            return false;
        }

        #endregion





        #region  微点单接口


        public static string SaveOrderForWx(YUOrder order, YUReserve reserve, ClientUser user)
        {
            // The order, reservation and client user go to SaveOrderForWx in one call, and the
            // string result is returned unread.
            return CommonServiceInvoke.Invoke<IYUOrderService, string>
               (client => client.SaveOrderForWx(order, reserve, user));
        }

        #endregion


        #region 外卖单

        /// <summary>
        /// 外卖单-查询外卖单
        /// </summary>
        /// <param name="yUOrder">查询条件</param>
        /// <param name="page">分页</param>
        /// <returns></returns>
        public static DataPage<YUOrderChangeOrderModel> SelectedChangeOrderQueryOrder(YUOrderChangeOrderModel yUOrder, PageUtil page)
        {
            DataPage<YUOrderChangeOrderModel> list = new DataPage<YUOrderChangeOrderModel>();

            // Uses the same paging pattern as SearchReserveForPage, here over the takeaway
            // contract.
            Page<YUOrderChangeOrderModel> page1 = CommonServiceInvoke.Invoke<IChangeOrderService, Page<YUOrderChangeOrderModel>>
                (client => client.SelectedChangeOrderQueryOrder(yUOrder, page));

            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        /// <summary>
        /// 保存外卖单以及外卖单菜品、账户信息
        /// </summary>
        /// <param name="order">外卖单</param>
        /// <param name="accounts">账户</param>
        /// <param name="dishes">菜品</param>
        /// <returns></returns>
        public static string SaveChangeOrder(YUChangeOrder order, List<YUChangeOrderAccount> accounts, List<YUChangeOrderDish> dishes)
        {
            // The contract takes dishes before accounts, so the last two arguments are swapped
            // relative to this method's own parameter order. Callers pass accounts second and
            // dishes third.
            return CommonServiceInvoke.Invoke<IChangeOrderService, string>
              (client => client.SaveChangeOrder(order, dishes, accounts));
        }


        /// <summary>
        /// 外卖单查询分页
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <param name="page">分页</param>
        /// <returns></returns>
        public static DataPage<ChangeOrderModel> SearchChangeOrderModelForPage(ChangeOrderModel model, PageUtil page)
        {
            // Invoke runs before the DataPage is created, which is the reverse of the other paged
            // wrappers. If Invoke throws, no DataPage is built.
            Page<ChangeOrderModel> page1 = CommonServiceInvoke.Invoke<IChangeOrderService, Page<ChangeOrderModel>>
                (client => client.SearchChangeOrderModelForPage(model, page));
            DataPage<ChangeOrderModel> list = new DataPage<ChangeOrderModel>();
            list.List = page1.List.ToObservableCollection();
            list.PageUtil = page1.pageUtil;
            return list;
        }

        /// <summary>
        /// 外卖单单头查询（返回全部）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YUChangeOrder> SearchChangeOrderForList(YUChangeOrder model)
        {
            // This query is unpaged, and the list is returned as the service sends it.
            return CommonServiceInvoke.Invoke<IChangeOrderService, List<YUChangeOrder>>
                (client => client.SearchChangeOrderForList(model));
        }


        /// <summary>
        /// 外卖单菜品查询（返回全部）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YUChangeOrderDish> SearchChangeOrderDishForList(YUChangeOrderDish model)
        {
            // Returns every takeaway dish that matches the model, with no paging.
            return CommonServiceInvoke.Invoke<IChangeOrderService, List<YUChangeOrderDish>>
                (client => client.SearchChangeOrderDishForList(model));
        }

        /// <summary>
        /// 外卖单账户查询（返回全部）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<YUChangeOrderAccount> SearchChangeOrderAccountForList(YUChangeOrderAccount model)
        {
            // Returns every takeaway account that matches the model, with no paging.
            return CommonServiceInvoke.Invoke<IChangeOrderService, List<YUChangeOrderAccount>>
                (client => client.SearchChangeOrderAccountForList(model));
        }


        #endregion

        /// <summary>
        /// 查询订单菜品消费次数
        /// </summary>
        /// <param name="yUOrder"></param>
        public static int SelectOrderDishConsume(YUOrder yUOrder)
        {
            // Returns the int from SelectOrderDishConsume directly. Because the contract's result
            // type is int, there is no null case here.
            return CommonServiceInvoke.Invoke<IYUOrderService, int>(client => client.SelectOrderDishConsume(yUOrder));
        }
    }
}
