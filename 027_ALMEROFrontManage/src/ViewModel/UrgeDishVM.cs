/*
 * Backs the rush-order dialog for one table's dishes. The constructor takes the order and its dish
 * lines. Confirming stamps each dish with the current user, saves the rush through the front
 * service and may print a kitchen slip. It then closes this view and the dish-change view. A
 * failed save shows an error and leaves the dialog open.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ALMERO.FrontManage.ViewModel
{
    public class UrgeDishVM : BaseViewModel
    {
        public UrgeDishVM(YUOrder order, List<YUOrderDishes> list)
        {
            // Code holds the order's table number.
            Code = order.TableNumber;
            Order = order;
            OrderList = list.ToObservableCollection();
        }
        private YUOrder _order;
        public YUOrder Order
        {
            get { return _order; }
            set { _order = value; RaisePropertyChanged("Order"); }
        }
        private string _code;

        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("Code"); }
        }
        private ObservableCollection<YUOrderDishes> _OrderList;

        public ObservableCollection<YUOrderDishes> OrderList
        {
            get { return _OrderList; }
            set
            {
                _OrderList = value; RaisePropertyChanged("  OrderList");
            }
        }


        /// <summary>
        /// A new command object is created on every read.
        /// </summary>
        public RelayCommand ComfirmCom
        {
            get
            {
                return new RelayCommand(pra =>
                    {
                        doComfirm();
                    });
            }
        }
        private void doComfirm()
        {
            // Modifier is set on every dish before saving, so the save carries the confirming
            // user.
            OrderList.ToList().ForEach(c =>
                {
                    c.Modifier = User.GetUser().UserId;
                });
            if (ServiceConnect.FrontConnect.SaveUrgeDish(OrderList.ToList()))
            {
                // The rush slip prints only when both P_QYCD and DY-CC have first value "1".
                // A parameter that is absent counts as not "1", so no slip prints.
                if (ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "P_QYCD", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).Select(p => p.FirstValue).FirstOrDefault() == "1")
                {
                    if (ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "DY-CC", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).Select(p => p.FirstValue).FirstOrDefault() == "1")
                    {
                        try
                        {
                            // The print type list holds only 6. A print failure is shown as a
                            // warning, and the dialog still closes because the rush is already
                            // saved.
                            ServiceConnect.FrontConnect.KitchenPrint(Order, OrderList.ToList(), new List<int>() { 6 }, null, false);
                        }
                        catch (Exception ex)
                        {
                            NotificationShow.ShowWarningBox(ex.Message);
                        }
                    }
                }


                // This overload delivers only to recipients of type UrgeDishView. The next send
                // goes to every string listener for "CloseAlterDishView".
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, ChildView.UrgeDishView>("CloseUrgeDishView");
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("CloseAlterDishView");
            }
            else
            {
                NotificationShow.ShowErrorBox("失败");
            }
        }
    }

}
