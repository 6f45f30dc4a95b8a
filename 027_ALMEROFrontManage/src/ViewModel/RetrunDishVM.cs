/*
 * Lets the user return dishes from an order or give them away, chosen by the constructor's type
 * argument. The constructor presets each dish's quantity and loads the preset reasons for the
 * chosen operation. ComfirmCom runs returnDish, which checks every dish's remaining amount, asks
 * for authority when the user lacks the role permission, and then either saves a return through
 * returnMethod or saves a gift. Reason buttons append text to Remark through ClickRemark, and
 * Remark is sent with the save. Results reach the views only through messenger strings that close
 * them.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using System.Windows.Input;
using ALMERO.Services.ServiceConnect;
using ALMERO.Common;
using ALMERO.SvcModel.User;



using ALMERO.SvcModel.Dining;

namespace ALMERO.FrontManage.ViewModel
{
    public class RetrunDishVM : BaseViewModel
    {

        /// <summary>
        /// Only 0 takes the return path in returnDish; any other value takes the gift path.
        /// </summary>
        private int opraType;//0：退菜，1：赠送
        /// <summary>
        /// Set to true only after a return is saved in returnMethod; the gift path leaves it false.
        /// </summary>
        public bool flag = false;
        /// <summary>
        /// When 1, the constructor skips the weighed-dish preset, and the gift path closes the view
        /// without saving anything.
        /// </summary>
        private int SnackFlag;

        public RetrunDishVM(ObservableCollection<YUOrderDishes> list, YUOrder order, int type = 0,int snackFlag=0)
        {
            int i = 1;
            OrderList = list.Copy();

            opraType = type;
            Order = order;
            SnackFlag = snackFlag;
            // A weighed dish (IsWeighDish 1) outside snack mode starts with its whole
            // SurplusAmount, for example 3 when 3 remain; every other dish starts at 1, because i
            // never changes.
            for (int j = 0; j < OrderList.Count; j++)
            {
                if (orderList[j].IsWeighDish == 1&&snackFlag==0)
                {
                    OrderList[j].Amount = OrderList[j].SurplusAmount;
                }
                else
                {
                    OrderList[j].Amount = i;
                }
            }
            string str = "退菜原因";
            if (type == 1)
            {
                str = "赠送原因";
            }
            // The reason label chosen by type is turned into the dictionary key that filters the
            // reason list for this hotel and site.
            string dicKey = ALMERO.Common.EnumType.ReasonRemarkType.GetEnumName<ALMERO.Common.EnumType.ReasonRemarkType.ReasonEnum>(str);
            ReasonList = ServiceConnect.SysConnect.SearchReasonRemark(new ALMERO.SvcModel.Dining.ReasonRemarkModel() { ReasonTypeCode = dicKey, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
            foreach (ReasonRemarkModel reason in ReasonList)
            {
                // Reasons longer than 7 characters are flagged with IsShowTool: a 10-character
                // reason is flagged, a 7-character one is not.
                if (reason.ReasonDetails.Length > 7)
                {
                    reason.IsShowTool = true;
                }
            }
        }

        private ObservableCollection<YUOrderDishes> orderList;
        /// <summary>
        /// 已点菜列表
        /// </summary>
        public ObservableCollection<YUOrderDishes> OrderList
        {
            get { return orderList; }
            set { orderList = value; RaisePropertyChanged("OrderList"); }
        }

        /// <summary>
        /// Lazily created, so readers never get null; the gift path fills it with allowed dishes
        /// that have no Id, and those dishes are not sent to SaveGiftDish.
        /// </summary>
        private List<YUOrderDishes> noPalceDishGiftList;
        /// <summary>
        /// 赠送无位置，特殊杯类型菜品组合列表
        /// </summary>
        public List<YUOrderDishes> NoPalceDishGiftList
        {
            get
            {
                if (noPalceDishGiftList == null)
                {
                    noPalceDishGiftList = new List<YUOrderDishes>();
                }
                return noPalceDishGiftList;
            }
            set
            {
                noPalceDishGiftList = value;
            }
        }


        private String _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        public String Remark
        {
            get { return _Remark; }
            set { _Remark = value; RaisePropertyChanged("Remark"); }
        }
        private YUOrder _order;

        public YUOrder Order
        {
            get
            {
                return _order;
            }
            set { _order = value; RaisePropertyChanged("Order"); }
        }
        int _state;
        /// <summary>
        /// 状态 0：新增 1：修改
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("state"); }
        }

        private ObservableCollection<ReasonRemarkModel> _reasonList;
        public ObservableCollection<ReasonRemarkModel> ReasonList
        {
            get
            {
                return _reasonList ?? (_reasonList = new ObservableCollection<ReasonRemarkModel>());
            }
            set
            {
                _reasonList = value; RaisePropertyChanged("ReasonList");
            }
        }



        public RelayCommand _ComfirmCom;
        public ICommand ComfirmCom
        {
            get
            {
                // Built on first access and cached, so the binding always gets the same command.
                return _ComfirmCom ?? (_ComfirmCom = new RelayCommand(
                    param =>
                    {
                        returnDish();
                    }
                    ));
            }
        }

        /// <summary>
        /// 退菜
        /// </summary>
        private void returnDish()
        {
           
            try
            {

                // Moves the state from 0 to 1 before any check, so it reads 1 even when the checks
                // stop the action.
                state = 1;
                // Every dish is stamped with the current user before validation, so the dishes
                // keep this Modifier even when a check below aborts.
                OrderList.ToList().ForEach(c => { c.Modifier = User.GetUser().UserId; });
                string message = opraType == 0 ? "退菜" : "赠菜";
                // One failing dish stops the whole action before the permission prompt; for
                // example, SurplusAmount 2 with Amount 3 shows the limit warning and nothing is
                // saved.
                foreach (YUOrderDishes orderDish in OrderList)
                {
                    if (orderDish.SurplusAmount == 0)
                    {
                        NotificationShow.ShowWarningBox(orderDish.DishName + "不允许再" + message + "！");
                        return;
                    }
                    if (orderDish.SurplusAmount < orderDish.Amount)
                    {
                        NotificationShow.ShowWarningBox(orderDish.DishName + message +"数量不能超过剩余数量！");
                        return;
                    }
                }
                if (opraType == 0)
                {
                    // A user without the role permission gets a modal authority dialog owned by
                    // the main window; the action goes on only if that dialog reports IsSuccess.
                    if (User.VerifyRolePerm(Constants.CYTSQX0009) == false)
                    {

                        ALMERO.Common.Module.VerifyWindow.VerifyAuthority verifyAuthority = new Common.Module.VerifyWindow.VerifyAuthority(Constants.CYTSQX0009);
                        verifyAuthority.Owner = Application.Current.MainWindow;
                        verifyAuthority.ShowDialog();
                        if (!verifyAuthority.IsSuccess)
                        {
                            return;
                        }
                    }
                    returnMethod();
                }
                else
                {
                    if (User.VerifyRolePerm(Constants.CYTSQX0011) == false)//不具有赠送菜品权限
                    {
                        ALMERO.Common.Module.VerifyWindow.VerifyAuthority verifyAuthority = new Common.Module.VerifyWindow.VerifyAuthority(Constants.CYTSQX0011);
                        verifyAuthority.Owner = Application.Current.MainWindow;
                        verifyAuthority.ShowDialog();
                        if (!verifyAuthority.IsSuccess)
                        {
                            return;
                        }
                    }
                    // Only dishes with IsAllowGive 1 can be given; if none are left, the user is
                    // warned and nothing is saved.
                    List<YUOrderDishes> dishList = OrderList.Where(c => c.IsAllowGive == 1).ToList();
                    if (dishList.Count <= 0)
                    {
                        NotificationShow.ShowWarningBox("没有可赠送的菜品！");
                        return;
                    }
                    if (SnackFlag == 1)
                    {
                        Messenger.Default.Send<string>("CloseReturnDishView");
                    }
                    else
                    {
                        // Allowed dishes are split by Id: those without one go to
                        // NoPalceDishGiftList, and those with one are saved as a gift.
                        NoPalceDishGiftList = OrderList.Where(x => (x.Id == null) && (x.IsAllowGive == 1)).ToList();
                        dishList = OrderList.Where(x => (x.Id != null) && (x.IsAllowGive == 1)).ToList();
                        if (dishList.Count > 0)
                        {
                            if (!ServiceConnect.FrontConnect.SaveGiftDish(dishList, Remark, new YUOperation() { Ip = User.GetHostIp(), Computer = User.GetHostName(), SideCode = User.GetSiteCode().SiteCode, Creater = User.GetUser().UserId }, Order.TableNumber))
                            {
                                // A failed gift save shows an error, but both views still close
                                // below.
                                NotificationShow.ShowErrorBox("失败");
                            }
                        }
                        Messenger.Default.Send<string>("CloseReturnDishView");
                        Messenger.Default.Send<string>("CloseAlterDishView");
                    }
                }
            }
            catch (Exception ex)
            {
                // Matches exact server message texts and turns each into a warning; any other
                // exception is rethrown with its stack trace intact.
                if (ex.Message == "该菜品不允许再退菜")
                {
                    NotificationShow.ShowWarningBox("该菜品不允许再退菜");
                }
                else if (ex.Message == "退菜数量不能超过剩余数量")
                {
                    NotificationShow.ShowWarningBox("退菜数量不能超过剩余数量");
                }
                else if (ex.Message == "该菜品不允许再赠送")
                {
                    NotificationShow.ShowWarningBox("该菜品不允许再赠送");
                }
                else if (ex.Message == "赠送数量不能超过剩余数量")
                {
                    NotificationShow.ShowWarningBox("赠送数量不能超过剩余数量");
                }
                else
                {
                    throw;
                }
            }

        }
        /// <summary>
        /// 退菜方法
        /// </summary>
        private void returnMethod()
        {
            // Sends the whole OrderList, not only allowed dishes, together with Remark, the
            // operator's host data and the order's table number.
            if (ServiceConnect.FrontConnect.SaveReturnDish(OrderList.ToList(), Remark, new YUOperation() { Ip = User.GetHostIp(), Computer = User.GetHostName(), SideCode = User.GetSiteCode().SiteCode, Creater = User.GetUser().UserId }, Order.TableNumber))
            {
                // Without parameter P_QYCD for this hotel and site, nothing is printed.
                ALMERO.SvcModel.Dining.SysParaModel syspara = ServiceConnect.FrontConnect.SearchSysParameterForList(new ALMERO.SvcModel.Dining.SysParaModel() { Code = "P_QYCD", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault();
                if (syspara?.FirstValue == "1")  //若获取退菜参数是启用退菜 退菜后重发退菜信息至厨房
                {
                    try
                    {
                        // The order's remark is overwritten with the entered remark so that the
                        // kitchen print carries it.
                        Order.Remark = this.Remark;
                        ServiceConnect.FrontConnect.KitchenPrint(Order, OrderList.ToList(), new List<int>() { 4 });
                    }
                    catch (Exception ex)
                    {
                        // A print failure only warns; the return stays saved, and the flag and
                        // view closing below still happen.
                        NotificationShow.ShowWarningBox(ex.Message);
                    }
                }
                flag = true;
                Messenger.Default.Send<string>("CloseReturnDishView");
                Messenger.Default.Send<string>("CloseAlterDishView");
                return;
            }
            // Reached only when the save fails; the views stay open, so the user can try again.
            NotificationShow.ShowErrorBox("失败");
        }


        /// <summary>
        /// 单击备注
        /// </summary>
        /// <param name="o"></param>
        public void ClickRemarkCom(object o)
        {
            // Builds Remark by appending the clicked reason: an empty Remark becomes "B", and "A"
            // becomes "A、B". Clicking the same reason twice adds it twice.
            ReasonRemarkModel model = o as ReasonRemarkModel;
            if (string.IsNullOrEmpty(Remark))
            {
                Remark = model.ReasonDetails;
            }
            else
            {
                Remark = Remark + "、" + model.ReasonDetails;
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<object> ClickRemark
        {
            get
            {
                // A new command is made on every read of this property.
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ClickRemarkCom);
            }
        }
    }
}
