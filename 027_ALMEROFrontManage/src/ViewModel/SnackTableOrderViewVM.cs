/*
 * Lists snack orders so that one can be picked, optionally narrowed by table number. Init runs
 * from the constructor and loads once the orders with CheckoutState 0, DiscardFlag 0, SnackFlag 1
 * and IsUndoCheckout 0 for the current hotel and site into AllOrderList, then copies them into the
 * bound OrderList. SearchBy rebuilds OrderList from AllOrderList without another server call.
 * SaveCommandMethod confirms the selected order by setting flag and sending a close message.
 */
using Collections = System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.Utils;
using ALMERO.Services.ServiceConnect;
using ALMERO.Common;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// View Model
    /// </summary>
    public class SnackTableOrderViewVM : BaseViewModel
    {
        /// <summary>
        /// Stays false until an order is confirmed; nothing in this class sets it back.
        /// </summary>
        public bool flag = false;
        public SnackTableOrderViewVM()
        {
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            AllOrderList = FrontConnect.SearchOrderForList(new YUOrder
            {
                CheckoutState = 0,
                DiscardFlag = 0,
                SnackFlag = 1,
                IsUndoCheckout = 0,
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode

            });
            OrderList = AllOrderList.ToObservableCollection();
        }

        /// <summary>
        /// 按餐桌号搜索
        /// </summary>
        public void SearchBy(string tableNumber)
        {
            // Uses a substring match, e.g. "12" matches tables "12" and "A12"; an empty or null
            // term restores the full list.
            if (!string.IsNullOrEmpty(tableNumber))
                OrderList = AllOrderList.Where(x => x.TableNumber.Contains(tableNumber)).ToObservableCollection();
            else
                OrderList = AllOrderList.ToObservableCollection();
        }

        private List<YUOrder> allOrderList;
        /// <summary>
        /// 订单列表
        /// </summary>
        public List<YUOrder> AllOrderList
        {
            get { return allOrderList ?? (allOrderList = new List<YUOrder>()); }
            set { allOrderList = value; }
        }

        /// <summary>
        ///  订单列表
        /// </summary>
        private ObservableCollection<YUOrder> orderList;
        public ObservableCollection<YUOrder> OrderList
        {
            get { return orderList ?? (orderList = new ObservableCollection<YUOrder>()); }
            set
            {
                orderList = value;
                RaisePropertyChanged("OrderList");
            }
        }

        /// <summary>
        ///  选择当前订单
        /// </summary>
        private YUOrder seletedItemOrder;
        public YUOrder SelectedItemOrder
        {
            get { return seletedItemOrder ?? (seletedItemOrder = new YUOrder()); }
            set
            {
                seletedItemOrder = value;
                RaisePropertyChanged("SelectedItemOrder");
            }
        }

        //保存操作
        public RelayCommand<object> SaveCommand
        {
            get
            {
                // A new command object is built on each read of this property.
                return new RelayCommand<object>(SaveCommandMethod);
            }
        }

        // 保存方法
        public void SaveCommandMethod(object o)
        {
            // An order without an OrderNo, such as the blank YUOrder that the SelectedItemOrder
            // getter creates, is refused.
            if (seletedItemOrder.OrderNo == null)
            {
                NotificationShow.ShowErrorBox("请选则一个订单");
                return;
            }
            flag = true;
            // Sent as a plain string message with no target type, so every string recipient
            // receives it.
            Messenger.Default.Send<string>("AddDishCookViewClose");
        }
    }
}
