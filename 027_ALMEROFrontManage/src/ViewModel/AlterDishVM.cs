/*
 * Backs the dialog for one ordered dish: the constructor takes the dish and the owning
 * AccountsOrderVM, copies the dish, chooses which gift buttons to show, loads the site's
 * dish-remark reasons and the dish's cooking options, and pre-ticks the options already on the
 * dish. Each command then acts on the dish through the owning view model, the service layer or a
 * modal window. Confirm passes the edited copy and the ticked cooking options to the owner's
 * AlterDish handler, or only sets IsSnackOK when the owner's SnackFlag is not 0. Delete sends the
 * dish over the messenger, and call, urge, return, gift and cancel-gift each run their own service
 * call or dialog. Confirm, delete, a successful call and a successful cancel-gift end by sending
 * the "CloseAlterDishView" message, and remark buttons append reason text to the dish's cooking
 * remark.
 */
using ALMERO.Common;
using ALMERO.Common.EnumType;
using ALMERO.FrontManage.ChildView;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class AlterDishVM : BaseViewModel
    {
        /// <summary>
        /// Owning order view model; the commands read its SnackFlag and OrderItem and call its
        /// AlterDish and CancelGift.
        /// </summary>
        public AccountsOrderVM View;

        /// <summary>
        /// Signature of the confirm callback: the edited dish and the cooking options ticked in the
        /// list.
        /// </summary>
        public delegate void DeleteDelegate(YUOrderDishes order, List<DishCookingDetailModel> cookList);
        public event DeleteDelegate MyEvent;
        #region 属性
        /// <summary>
        /// Remark reasons for the current hotel and site, created empty on first read so bindings
        /// never see null.
        /// </summary>
        ObservableCollection<ReasonRemarkModel> _reasonList;
        public ObservableCollection<ReasonRemarkModel> ReasonList
        {
            get { return _reasonList ?? (_reasonList = new ObservableCollection<ReasonRemarkModel>()); }
            set { _reasonList = value; RaisePropertyChanged("ReasonList"); }
        }

        YUOrderDishes order;
        YUOrderDishes _order;
        public YUOrderDishes Order
        {
            get { return order; }
            set { order = value; RaisePropertyChanged("Order"); }
        }
        public YUOrderDishes OriOrder
        {
            get { return order; }
            set { order = value; RaisePropertyChanged("OriOrder"); }
        }

        #region 取消赠送、赠送、退菜按钮控制
        /// <summary>
        /// Starts collapsed; the constructor makes it visible only for a dish whose IsGiving is 1.
        /// </summary>
        System.Windows.Visibility _IsShowCancelBtn = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// 是否显示取消赠送按钮
        /// </summary>
        public System.Windows.Visibility IsShowCancelBtn
        {
            get
            {
                return _IsShowCancelBtn;
            }
            set { _IsShowCancelBtn = value; RaisePropertyChanged("IsShowCancelBtn"); }
        }

        /// <summary>
        /// Starts collapsed; the constructor makes it visible for any dish whose IsGiving is not 1,
        /// so exactly one of the two gift buttons shows.
        /// </summary>
        System.Windows.Visibility _IsShowGiftBtn = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// 是否显示赠送按钮
        /// </summary>
        public System.Windows.Visibility IsShowGiftBtn
        {
            get
            {
                return _IsShowGiftBtn;
            }
            set { _IsShowGiftBtn = value; RaisePropertyChanged("IsShowGiftBtn"); }
        }
        #endregion
        /// <summary>
        /// Left at the enum default, which is Visibility.Visible, so the return button shows unless
        /// the constructor collapses it for a gifted dish.
        /// </summary>
        System.Windows.Visibility _IsShowReturnBtn;
        /// <summary>
        /// 是否显示退菜按钮
        /// </summary>
        public System.Windows.Visibility IsShowReturnBtn
        {
            get
            {
                return _IsShowReturnBtn;
            }
            set { _IsShowReturnBtn = value; RaisePropertyChanged("IsShowReturnBtn"); }
        }

        /// <summary>
        /// Cooking options available for this dish; each entry's IsSelected holds its tick in the
        /// view.
        /// </summary>
        ObservableCollection<DishCookingDetailModel> _CookList;
        public ObservableCollection<DishCookingDetailModel> CookList
        {
            get { return _CookList ?? (_CookList = new ObservableCollection<DishCookingDetailModel>()); }
            set { _CookList = value; RaisePropertyChanged("CookList"); }
        }
        /// <summary>
        /// Rebuilt by confirm from the ticked options; null until confirm has run.
        /// </summary>
        public List<DishCookingDetailModel> CheckedCookList { get; set; }
        System.Windows.Visibility _IsHvaeCook;
        public System.Windows.Visibility IsHvaeCook
        {
            get
            {
                return _IsHvaeCook;
            }
            set { _IsHvaeCook = value; RaisePropertyChanged("IsHvaeCook"); }
        }
        /// <summary>
        /// Set to true by confirm in place of raising MyEvent when the owner's SnackFlag is not 0.
        /// </summary>
        public bool IsSnackOK { get; set; }
        #endregion

        /// <summary>
        /// Written only on the SnackFlag 1 path of cancel-gift: true when View.CancelGift succeeds,
        /// false when it fails.
        /// </summary>
        public bool IsCancelGift;
        public AlterDishVM(YUOrderDishes model, AccountsOrderVM view)
        {
            this.View = view;
            OriOrder = model;
            Order = model.Copy();
            // IsGiving == 1 marks a dish that is already a gift: cancel-gift is shown and return
            // hidden; otherwise gift is shown and return keeps its default.
            if (model.IsGiving == 1)
            {
                IsShowCancelBtn = System.Windows.Visibility.Visible;//显示取消赠送按钮
                IsShowReturnBtn = System.Windows.Visibility.Collapsed;//不显示退菜按钮
            }
            else
            {
                IsShowGiftBtn = System.Windows.Visibility.Visible;//显示赠送按钮
            }
            // The reason type code is taken from the enum by the name used for dish remarks, then
            // reasons are fetched for the current hotel and site.
            string RemarkCode = ReasonRemarkType.GetEnumName<ReasonRemarkType.ReasonEnum>("菜品备注");
            ReasonList = ServiceConnect.SysConnect.SearchReasonRemark(new ReasonRemarkModel() { ReasonTypeCode = RemarkCode, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
            foreach (var item in ReasonList)
            {
                // Reasons longer than 7 characters get IsShowTool set; an 8-character reason is
                // flagged, a 7-character one is not.
                if (item.ReasonDetails.Length > 7)
                {
                    item.IsShowTool = true;
                }
            }
            // Only cooking options with State 0 for this dish code are loaded.
            CookList = ServiceConnect.SysConnect.SelectYFDishCookDetailForList(new DishCookingModel() { HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode, DishCode = model.DishCode, State = 0 });
            // Entries on the dish's own CookList with DishFlag 10 are its chosen cooking options;
            // each one whose DishCode matches an option's CookCode ticks that option, and entries
            // with no match are ignored.
            model.CookList.Where(x => x.DishFlag == 10).ToList().ForEach(x =>
            {

                var cook = CookList.Where(t => t.CookCode == x.DishCode).FirstOrDefault();
                if (cook != null)
                {
                    cook.IsSelected = true;
                }
            });
            // IsHvaeCook is Visible only when no cooking options were found.
            IsHvaeCook = System.Windows.Visibility.Collapsed;
            if (CookList.Count <= 0)
            {
                IsHvaeCook = System.Windows.Visibility.Visible;
            }
        }
        public ICommand ComfirmCom
        {
            get
            {
                // The command is created on first read and reused afterwards.
                return _ComfirmCom ?? (_ComfirmCom = new RelayCommand(para =>
                {
                    comfirmMehtod();
                }));
            }
        }
        public RelayCommand _ComfirmCom;
        private void comfirmMehtod()
        {
            // A new list is built on every confirm from the options ticked at that moment.
            CheckedCookList = new List<DishCookingDetailModel>();
            foreach (var item in CookList)
            {
                if (item.IsSelected)
                {
                    CheckedCookList.Add(item);
                }
            }
            if (View.SnackFlag == 0)
            {
                // AlterDish is added as a handler just before the event is raised, so MyEvent is
                // never null at this call.
                MyEvent += View.AlterDish;
                MyEvent(this.Order, CheckedCookList);
            }
            else
            {
                //添加小吃要到修改菜品界面添加
                IsSnackOK = true;
            }
            // Sent on both branches, as a plain string message to all registered string
            // recipients.
            Messenger.Default.Send<string>("CloseAlterDishView");
        }




        public ICommand DeleteCom
        {
            get
            {
                return _DeleteCom ?? (_DeleteCom = new RelayCommand(para =>
                {
                    deleteMehtod();
                }));
            }
        }
        public RelayCommand _DeleteCom;
        private void deleteMehtod()
        {
            // This overload delivers only to recipients of type AccountsOrderVM, which receive
            // this dish.
            Messenger.Default.Send<YUOrderDishes, AccountsOrderVM>(OriOrder);
            Messenger.Default.Send<string>("CloseAlterDishView");
        }

        /// <summary>
        /// 叫起菜
        /// </summary>
        public RelayCommand CallDishComm
        {
            get
            {
                // A new command object is returned on every read, unlike the cached confirm and
                // delete commands.
                return new RelayCommand(par =>
                {
                    callDishMethod();
                });
            }
        }

        private void callDishMethod()
        {
            // The service takes a list, so the single dish is wrapped in one.
            List<YUOrderDishes> list = new List<YUOrderDishes>();
            list.Add(OriOrder);
            if (ServiceConnect.FrontConnect.SaveCallDish(list))
            {
                //打印厨打

                SysParaModel isPrintModel = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel
                {
                    Code = "P_QYCD",
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                }).FirstOrDefault();
                // Kitchen printing runs only when system parameter P_QYCD exists and its
                // FirstValue is "1"; when the parameter is missing, the null result skips
                // printing.
                if (isPrintModel?.FirstValue == "1")
                {

                    // A print failure is shown as a warning but does not undo the saved call, and
                    // the close message is still sent.
                    try
                    {
                        ServiceConnect.FrontConnect.KitchenPrint(View.OrderItem, list.ToList(), new List<int>() { 9 });
                    }
                    catch (Exception ex)
                    {
                        NotificationShow.ShowWarningBox(ex.Message);
                    }

                }
                // This overload reaches only recipients of type AlterDishView, unlike the
                // broadcast used by confirm and delete.
                Messenger.Default.Send<string, AlterDishView>("CloseAlterDishView");
            }
            else
            {
                // After a failed save the window stays open.
                NotificationShow.ShowErrorBox("失败");
            }
        }

        /// <summary>
        /// 催菜
        /// </summary>
        public RelayCommand UrgeDishComm
        {
            get
            {
                return new RelayCommand(par =>
                {
                    urgeDishMethod();
                });
            }
        }

        private void urgeDishMethod()
        {
            List<YUOrderDishes> list = new List<YUOrderDishes>();
            // The current user is stamped as modifier before the dish is handed to the dialog.
            OriOrder.Modifier = User.GetUser().UserId;
            list.Add(OriOrder);
            Window win = new UrgeDishView(View.OrderItem, list);
            win.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the urge window closes; the window is owned by the main
            // window.
            win.ShowDialog();
        }

        /// <summary>
        /// 退菜
        /// </summary>
        public RelayCommand ReturnDishComm
        {
            get
            {
                return new RelayCommand(par =>
                {
                    returnDishMethod();
                });
            }
        }
        private void returnDishMethod()
        {
            ObservableCollection<YUOrderDishes> list = new ObservableCollection<YUOrderDishes>();
            OriOrder.Modifier = User.GetUser().UserId;
            list.Add(OriOrder);
            // Opens the shared ReturnDishView with 0 and 0 as its last two arguments; the gift
            // command opens the same view with 1 and 0.
            Window win = new ReturnDishView(list, View.OrderItem, 0, 0);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
        }

        /// <summary>
        /// 赠送菜
        /// </summary>
        public RelayCommand GiftDishComm
        {
            get
            {
                return new RelayCommand(par =>
                {
                    giftDishMethod();
                });
            }
        }
        private void giftDishMethod()
        {
            ObservableCollection<YUOrderDishes> list = new ObservableCollection<YUOrderDishes>();
            OriOrder.Modifier = User.GetUser().UserId;
            list.Add(OriOrder);
            //判断是否允许赠菜
            if (list.Where(c => c.IsAllowGive == 1).ToList().Count <= 0)
            {
                NotificationShow.ShowWarningBox("该菜品不允许赠送！");
                return;
            }
            //团餐不允许赠菜
            if (list.Where(c => c.IsGroupDish != null && c.IsGroupDish == 1).ToList().Any())
            {
                NotificationShow.ShowWarningBox("团餐不允许赠菜！");
                return;
            }
            Window win = new ReturnDishView(list, View.OrderItem, 1, 0);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
        }

        #region 取消赠送

        /// <summary>
        /// 取消赠送菜
        /// </summary>
        public RelayCommand CancelGiftDishComm
        {
            get
            {
                return new RelayCommand(par =>
                {
                    canGiftDishMethod();
                });
            }
        }
        private void canGiftDishMethod()
        {
            // With SnackFlag 1 the owner's CancelGift does the work and its result is kept in
            // IsCancelGift; otherwise the service is called directly with an operation record for
            // this host and user and the order's table number.
            if (View.SnackFlag == 1)
            {
                if (View.CancelGift(OriOrder))
                {
                    IsCancelGift = true;
                    NotificationShow.ShowSuccessBox("成功");
                    Messenger.Default.Send<string, AlterDishView>("CloseAlterDishView");
                }
                else
                {
                    NotificationShow.ShowErrorBox("失败");
                    IsCancelGift = false;
                }
            }
            else {
                YUOperation oper = new YUOperation()
               { 
                   Ip = User.GetHostIp(),
                   Computer = User.GetHostName(),
                   SideCode = User.GetSiteCode().SiteCode,
                   Creater = User.GetUser().UserId
               };
                if (ServiceConnect.FrontConnect.SaveCancelGiftDish(OriOrder, oper, View.OrderItem.TableNumber))
                {
                    NotificationShow.ShowSuccessBox("成功");
                    Messenger.Default.Send<string, AlterDishView>("CloseAlterDishView");
                }
                else
                {
                    // On failure the window stays open.
                    NotificationShow.ShowErrorBox("失败");
                }
            }
            
        }

        #endregion

        public GalaSoft.MvvmLight.Command.RelayCommand<object> ClickRemark
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ClickRemarkCom);
            }
        }

        public void ClickRemarkCom(object o)
        {
            var item = o as ReasonRemarkModel;
            StringBuilder content = new StringBuilder();
            content.Append(OriOrder.CookingRemark);
            content.Append(item.ReasonDetails);
            // The check counts the current remark plus the new reason, without the separator; past
            // 216 characters the click is ignored. A 200-character remark and a 16-character
            // reason total 216, so the reason is added and the stored remark becomes 217
            // characters.
            if (content.Length > 216)
            {
                return;
            }
            // An empty or null remark takes the reason as it is; otherwise the reason is appended
            // after a 、 separator.
            if (string.IsNullOrEmpty(OriOrder.CookingRemark))
            {
                OriOrder.CookingRemark = item.ReasonDetails;
            }
            else
            {
                OriOrder.CookingRemark += "、" + item.ReasonDetails;
            }
        }
    }
}
