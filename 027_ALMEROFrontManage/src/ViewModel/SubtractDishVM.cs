/*
 * Lets the user remove quantities of ordered dishes and hands back the dishes that remain. In each
 * item, Amount is the quantity to remove and OrderNum the quantity ordered. DishAmountChangeMethod
 * clamps Amount while it is edited. ConfirmComm runs SaveComm, which validates the list, reduces
 * each item in place and collects the items still left into SurplusDishList. It then builds an
 * operation log entry, sets flag and sends the view model to SubtractDishView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Food;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using GalaSoft.MvvmLight.Command;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 减菜view
    /// </summary>
    public class SubtractDishVM : BaseViewModel
    {
        /// <summary>
        /// Stays false until SaveComm passes validation. It is set before the message goes out, so
        /// the receiver sees true.
        /// </summary>
        public bool flag=false;
        private MELREVIO.Shared.BaseModel.RelayCommand _ConfirmComm;
        //退菜明细表
        private YUReserveDish _selectReserveDish;

        private ObservableCollection<SelectDishInfoModel> _reserveDishList=new ObservableCollection<SelectDishInfoModel>();//已点菜品
        private ObservableCollection<SelectDishInfoModel> _surplusDishList=new ObservableCollection<SelectDishInfoModel>();//剩余菜品
        private YUOperation _OperationModel = new YUOperation();
        /// <summary>
        /// 菜品数量
        /// </summary>
        private int _dishCount;
        private int _OrderNum;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dishList"></param>
        public SubtractDishVM(List<SelectDishInfoModel> dishList)
        {
            Init(dishList);
        }
        /// <summary>
        /// 初始化绑定的菜品list
        /// </summary>
        /// <param name="dishList">外部传递进来的菜品集合</param>
        private void Init(List<SelectDishInfoModel> dishList)
        {
            ReserveDishList = dishList.ToObservableCollection();
        }

        #region 属性声明

        #endregion

        #region 绑定命令
        /// <summary>
        /// 确认菜品
        /// </summary>
        public ICommand ConfirmComm
        {
            get
            {
                return _ConfirmComm ?? (_ConfirmComm = new MELREVIO.Shared.BaseModel.RelayCommand(param =>
                {
                    SaveComm();
                }));
            }
        }
        /// <summary>
        /// 提交剩余菜品
        /// </summary>
        public void SaveComm()
        {
            if (ReserveDishList.Count <= 0)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("菜品信息不能为空！");
                return;
            }
            // Re-checks the limit DishAmountChangeMethod enforces during editing, so no item can
            // lose more than was ordered.
            if (ReserveDishList.Where(x => x.Amount > x.OrderNum).Count() > 0)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("移除数量不能大于已点数量!");
                return;
            }
            else
            {
                // Cleared first so a repeated confirmation starts empty. The items keep the
                // OrderNum already reduced by the earlier run, so Amount is subtracted again from
                // that lower value.
                SurplusDishList.Clear();

                string selectDishInfo = "";
                foreach (var item in ReserveDishList)
                {
                    // Every item is logged as name(amount),reason; including items whose Amount is
                    // 0.
                    selectDishInfo += string.Format("{0}({1}),原因:{2};", item.DishName, item.Amount, item.CookAndRemark);
                    // Example: OrderNum 3, Amount 1 and Price 1800 give OrderNum 2, with SumMoney
                    // and WxDiscountMoney both 3600. An item with a remainder of 0 is left out of
                    // SurplusDishList and its fields stay unchanged.
                    var remainderCount = item.OrderNum - item.Amount;
                    if (remainderCount > 0)
                    {
                        item.OrderNum = item.OrderNum - item.Amount;
                        item.SumMoney = item.Price * item.OrderNum;
                        item.WxDiscountMoney = item.OrderNum*item.Price;
                        SurplusDishList.Add(item);
                    }
                }
                // Logs the current user, site code, host IP and machine name, and describes the
                // removal with the text built above.
                OperationModel = new YUOperation
                {
                    OperationType = "减菜", //操作类型
                    Creater = ALMERO.Common.User.GetUser().UserId, //操作人
                    SideCode = ALMERO.Common.User.GetSiteCode().SiteCode, //站点编码
                    Ip = ALMERO.Common.User.GetHostIp(), //IP
                    Computer = ALMERO.Common.User.GetHostName(), //计算机名
                    OperationDescription = "移除菜品:"+selectDishInfo
                };
                flag = true;
                // Sends this view model on MVVM Light's default Messenger only to recipients of
                // type SubtractDishView.
                Messenger.Default.Send<SubtractDishVM, ChildView.SubtractDishView>(this);
            }
        }

        /// <summary>
        /// A new command is built on every read. Its parameter is the edited dish item, and any
        /// other type is ignored.
        /// </summary>
        public RelayCommand<object> DishAmountChangeCommand { get { return new RelayCommand<object>(DishAmountChangeMethod); } }

        private void DishAmountChangeMethod(object o)
        {
            SelectDishInfoModel currItem = o as SelectDishInfoModel;
            if (currItem == null)
            {
                return;
            }
            // Example: OrderNum 3 with Amount 5 is reset to 3 and warns. Lower amounts, including
            // negative ones, pass untouched.
            if (currItem.Amount > currItem.OrderNum)
            {
                currItem.Amount = currItem.OrderNum;
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("移除数量不能大于已点数量!"); 
            }
        }
        #endregion

        #region 属性绑定

        /// <summary>
        /// 已点菜品
        /// </summary>
        public ObservableCollection<SelectDishInfoModel> ReserveDishList
        {
            get { return _reserveDishList; }
            set
            {
                _reserveDishList = value;
                RaisePropertyChanged("ReserveDishList");
            }
        }

        /// <summary>
        /// 菜品模型
        /// </summary>
        public YUReserveDish SelectReserveDish
        {
            // Created empty on first read, so bindings never get null.
            get { if (_selectReserveDish == null) { _selectReserveDish = new YUReserveDish(); } return _selectReserveDish; }
            set
            {
                _selectReserveDish = value;
                RaisePropertyChanged("SelectReserveDish");
            }
        }

        /// <summary>
        /// 剩余菜品
        /// </summary>
        public ObservableCollection<SelectDishInfoModel> SurplusDishList
        {
            get { return _surplusDishList; }
            set
            {
                _surplusDishList = value;
                RaisePropertyChanged("SurplusDishList");
            }
        }

        /// <summary>
        /// 菜品数量
        /// </summary>
        public int DishCount
        {
            get { return _dishCount; }
            set
            {
                _dishCount = value;
                RaisePropertyChanged("DishCount");
            }
        }
        /// <summary>
        /// 操作记录
        /// </summary>
        public YUOperation OperationModel
        {
            get { return _OperationModel; }
            set
            {
                _OperationModel = value;
                RaisePropertyChanged("OperationModel");
            }
        }

        public int OrderNum
        {
            get { return _OrderNum; }
            set
            {
                _OrderNum = value;
                RaisePropertyChanged("OrderNum");
            }
        }

        #endregion
    }
}
