/*
 * Moves chosen dishes from an order to another table. The constructor presets the amount to move
 * for each dish and loads the table states that have state 1. doComfirm first checks permission,
 * then calls VerifyMethod to resolve TableCode into TableModel, then checks each dish's remaining
 * amount. After that it saves through SaveTransferDish, may send a kitchen print, and sends
 * "CloseTransferDishView". The public flag turns true only after a save that returned true.
 */
using ALMERO.SvcModel.User;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ALMERO.Common;
using MELREVIO.Shared.BaseModel;
using ALMERO.Services;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.Dining;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.Common.Module;
using ALMERO.Common.Module.VerifyWindow;
using MELREVIO.Controls.NotificationShowMessage;
using System.Windows;
using MELREVIO.Shared.Utils;

namespace ALMERO.FrontManage.ViewModel
{
    public class TransferDishVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {

        /// <summary>
        /// Set to true only in doComfirm after a successful save. Nothing in this class resets it.
        /// </summary>
        public bool flag = false;
        public TransferDishVM(YUOrder order, List<YUOrderDishes> list)
        {
            int defaultAmount = 1;
            this.Code = order.TableNumber;
            Order = order;
            OrderList = list.ToObservableCollection();
            for (int i = 0; i < this.OrderList.Count; i++)
            {
                // Weighed dishes (IsWeighDish 1) default to their full SurplusAmount, so they move
                // whole. Every other dish defaults to one unit, for example 1 out of 3 remaining.
                if (this.OrderList[i].IsWeighDish == 1)
                {
                    this.OrderList[i].Amount = this.OrderList[i].SurplusAmount;
                }
                else
                {
                    this.OrderList[i].Amount = (decimal?)defaultAmount;
                }
            }
            // Only tables with TableState 1 at the current site are loaded. VerifyMethod accepts a
            // target only if it appears exactly once in this list.
            TableList = ServiceConnect.FrontConnect.SearchTableStateForList(new ALMERO.SvcModel.Dining.TableModel()
            {
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                TableState=1
            });
        }


        #region Validate验证

        public bool VerifyMethod()
        {
            // The local flag hides the public field. The checks do not return early, so a target
            // equal to the source table still runs the order lookup and can show a second warning.
            bool flag = true;
            // Only TableCode is trimmed here. Code is compared as stored from the order's
            // TableNumber.
            if (this.TableCode!=null && this.Code == this.TableCode.Trim())
            {
                NotificationShow.ShowWarningBox("原桌台与目标台一致，不允许转菜!");
                flag = false;
            }
            if (this.TableCode!=null && !string.IsNullOrWhiteSpace(this.TableCode.Trim()))
            {
                // The target table must have exactly one order with CheckoutState 0. The lookup
                // uses the untrimmed TableCode, unlike the comparison above.
                var ordermodelList = ServiceConnect.FrontConnect.SearchOrderAndTableForList(
                    new YUOrder()
                    {
                        TableNumber = this.TableCode,
                        CheckoutState = 0,
                        HotelCode = User.GetSiteCode().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode
                    });
                if (ordermodelList == null || ordermodelList.Count() == 0)
                {
                    NotificationShow.ShowWarningBox("找不到与目标桌台相对应订单，请确认是否填写正确!");

                    flag = false;
                }
                else if (ordermodelList.Count() > 1)
                {
                    NotificationShow.ShowWarningBox("该桌台找到两条以上满足条件的订单,无法定位!");

                    flag = false;
                }
                else
                {

                    // The table list must hold exactly one entry for this number.
                    var tables = this.TableList.Where(c => c.TableNumber == this.TableCode).ToList();
                    if (tables.Count != 1)
                    {
                        NotificationShow.ShowWarningBox("没找到目标桌台!");
                        flag = false;
                    }
                    else
                    {
                        // TableModel is set only here. When validation fails it keeps its earlier
                        // value, but doComfirm stops before using it.
                        this.TableModel = tables.Single();
                    }
                }
            }
            else
            {
                NotificationShow.ShowWarningBox("没找到目标桌台!");
                flag = false;
            }
            return flag;
        }

        #endregion


        #region 属性
        /// <summary>
        /// 原订单对象
        /// </summary>
        public YUOrder Order
        {
            set
            {
                _order = value;
                this.RaisePropertyChanged("Order");
            }
            get
            {
                return _order;
            }
        }
        private YUOrder _order;
        /// <summary>
        /// 目标桌台对象
        /// </summary>
        public TableStateModel TableModel
        {
            set
            {
                tableModel = value;
                this.RaisePropertyChanged("TableModel");
            }
            get
            {
                return tableModel;
            }
        }
        TableStateModel tableModel;

        ObservableCollection<TableStateModel> _tableList;
        public ObservableCollection<TableStateModel> TableList
        {
            get { return _tableList; }
            set
            {
                _tableList = value;
                this.RaisePropertyChanged("TableList");
            }
        }
        string _code;
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }
        }
        /// <summary>
        /// 目标桌台号
        /// </summary>
        string _TableCode;
        public string TableCode
        {
            get { return _TableCode; }
            set
            {
                _TableCode = value;
                RaisePropertyChanged("TableCode");
            }
        }
        /// <summary>
        /// 转菜菜品集合
        /// </summary>
        ObservableCollection<YUOrderDishes> _OrderList;
        public ObservableCollection<YUOrderDishes> OrderList
        {
            get { return _OrderList; }
            set
            {
                _OrderList = value;
                RaisePropertyChanged("OrderList");
            }
        }

        #endregion

        #region 命令

        public RelayCommand ComfirmCom
        {
            get { return new RelayCommand((par) => { doComfirm(); }); }
        }

        public void doComfirm()
        {
            // Without permission CYTSQX0010, an authority window for CYTSQX0011 opens modally over
            // the main window. The method returns when that window reports IsSuccess false.
            if (!User.VerifyRolePerm(Constants.CYTSQX0010))
            {
                VerifyAuthority verifyWindow = new VerifyAuthority(Constants.CYTSQX0011);
                verifyWindow.Owner = Application.Current.MainWindow;
                verifyWindow.ShowDialog();
                if (verifyWindow.IsSuccess==false)
                {
                    return;
                }
            }

            if (!this.VerifyMethod())
            {
                return;
            }

            // Modifier is stamped on every dish before the amount checks. If a check below aborts,
            // the dishes still carry the current user id.
            OrderList.ToList().ForEach(c => c.Modifier = User.GetUser().UserId);
            // The first dish that fails stops the whole transfer and nothing is saved. For
            // example, SurplusAmount 2 with Amount 3 warns and returns, and SurplusAmount 0 is
            // refused outright.
            foreach (var item in OrderList)
            {
                if (item.SurplusAmount==0)
                {
                    NotificationShow.ShowWarningBox(item.DishName+"不允许再转菜！");
                    return;
                }
                if (item.SurplusAmount<item.Amount)
                {
                    NotificationShow.ShowWarningBox(item.DishName + "转菜数量不能超过剩余数量！");
                    return;
                }
            }

           // The save receives every dish in OrderList, the resolved target table, an operation
           // record with host IP and name, and Code as the source table number.
           var Result= ServiceConnect.FrontConnect.SaveTransferDish(OrderList.ToList(), TableModel, new YUOperation() { Ip = User.GetHostIp(), Computer = User.GetHostName(), SideCode=User.GetSiteCode().SiteCode, Creater = User.GetUser().UserId }, this.Code);
            if (Result==true)
            {
                // Without a P_QYCD parameter nothing is printed; value "1" turns on the kitchen
                // notice.
                var para = ServiceConnect.FrontConnect.SearchSysParameterForList(new SvcModel.Dining.SysParaModel() { Code = "P_QYCD", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault();
                var isPrint = para == null ? null : para.FirstValue;
                if (isPrint == "1")
                {
                    try
                    {
                        // The label written to Order.MegerTableNo is the number plus the name in
                        // brackets when a name exists, such as "T5(Hall)", otherwise just "T5".
                        if (!string.IsNullOrWhiteSpace(TableModel.TableName))
                        {
                            Order.MegerTableNo = TableModel.TableNumber + "(" + TableModel.TableName + ")";
                        }
                        else
                        {
                            Order.MegerTableNo = TableModel.TableNumber;
                        }
                        // Print type 5 is requested with the full dish list. A print exception is
                        // shown as a warning but does not undo the save, and the view still
                        // closes.
                        ServiceConnect.FrontConnect.KitchenPrint(this.Order, this.OrderList.ToList(), new List<int>() { 5 });
                    }
                    catch (Exception e)
                    {
                        NotificationShow.ShowWarningBox(e.Message);
                    }
 
                }
                flag = true;
                Messenger.Default.Send<string>("CloseTransferDishView");
            }
            else
            {
                // Any result other than true from SaveTransferDish lands here, and the view stays
                // open.
                NotificationShow.ShowWarningBox("失败");
            }
        }
        #endregion
    }
}
