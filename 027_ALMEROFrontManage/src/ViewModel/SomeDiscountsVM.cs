/*
 * Backs a partial-discount dialog for one order. The constructor keeps the order number and loads
 * two lists for the current stock user's hotel and site: discount reasons, and type-1 discounts
 * valid today. It preselects the first item of each. ClickRemarkCom builds CauseDiscounts from the
 * reasons the user clicks. LoadDiscountDish reads SelectedDiscount, so it must run after a
 * discount is chosen. It adds the order's eligible dishes, each with its rate from that discount,
 * to OrderDishesList. DiscountMoney returns the current user's discount lower limit.
 */
using Collections = System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.Dining;
using System.Collections.ObjectModel;
using ALMERO.Services.ServiceConnect;
using System.Windows.Input;
using System.Windows;
using ALMERO.Common;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Controls.NotificationShowMessage;


namespace ALMERO.FrontManage.ViewModel
{
    public class SomeDiscountsVM : BaseViewModel
    {
        // 打折的订单Id
        private string orderDishNo = "";
        public SomeDiscountsVM(string orderNo = null)
        {
            // LoadDiscountDish later queries the order's dishes with this number.
            orderDishNo = orderNo;
            LoadDiscounts(orderNo);
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void LoadDiscounts(string orderNo = null)
        {
            _AuditListDiscounts = SysConnect.SearchReasonRemark(new ReasonRemarkModel
            {
                ReasonTypeCode = "Discount_Reason",
                HotelCode = StockUsers.GetStockUser().HotelCode,
                SiteCode = StockUsers.GetStockUser().SiteCode
            });

            if (_AuditListDiscounts.Count != 0)
            {
                foreach (var item in _AuditListDiscounts)
                {
                    // Reasons of eight or more characters get IsShowTool set; shorter ones keep
                    // their existing value.
                    if (item.ReasonDetails.Length > 7)
                    {
                        item.IsShowTool = true;
                    }
                }
                // Preselects the first reason; with no reasons a blank model is used, so the
                // First() fallback in _AuditItemDiscounts is not reached on an empty list here.
                audititemDiscounts = _AuditListDiscounts.First();
            } else {
                audititemDiscounts = new ReasonRemarkModel();
            }

            // ValidWeek is today's weekday as one bit, taken from DayOfWeek where Sunday is 0:
            // Sunday gives 1, Wednesday 8, Saturday 64.
            DiscountList = SysConnect.SelectDiscountForList(new DiscountModel()
            {
                HotelCode = StockUsers.GetStockUser().HotelCode,
                SiteCode = StockUsers.GetStockUser().SiteCode,
                BeginTime = DateTime.Now.Date,
                EndTime = DateTime.Now.Date,
                State = 0,
                DiscountType = 1, // 0、全局打折   1、部分打折
                ValidWeek = (short?)(1 << (int)DateTime.Now.DayOfWeek)
            }, null).List;
            // FirstOrDefault gives null on an empty list, and the SelectedDiscount getter then
            // substitutes a blank DiscountModel.
            SelectedDiscount = DiscountList.FirstOrDefault();
        }


        private RelayCommand _AddChoice;
        public ICommand AddChoiceComm
        {
            get
            {
                return _AddChoice ?? (_AddChoice = new RelayCommand(param => addChoiceMeth()));
            }
        }
        public void addChoiceMeth()
        {
             
        }

        private ObservableCollection<ReasonRemarkModel> auditlistDiscounts;
        /// <summary>
        /// 折扣原因
        /// </summary>
        public ObservableCollection<ReasonRemarkModel> _AuditListDiscounts
        {
            get
            {
                if (auditlistDiscounts == null)
                {
                    auditlistDiscounts = new ObservableCollection<ReasonRemarkModel>();
                }
                return auditlistDiscounts;
            }
            set
            {
                auditlistDiscounts = value;
                RaisePropertyChanged("_AuditListDiscounts");
            }
        }

        private ReasonRemarkModel audititemDiscounts;
        /// <summary>
        /// 折扣原因
        /// </summary>
        public ReasonRemarkModel _AuditItemDiscounts
        {
            get { return audititemDiscounts ?? (audititemDiscounts = _AuditListDiscounts.First()); }
            set
            {
                audititemDiscounts = value;
                RaisePropertyChanged("_AuditItemDiscounts");
            }
        }

        /// <summary>
        /// 菜品列表
        /// </summary>
        private ObservableCollection<YUOrderDishes> _orderDishesList;
        public ObservableCollection<YUOrderDishes> OrderDishesList
        {
            get { return _orderDishesList ?? (_orderDishesList = new ObservableCollection<YUOrderDishes>()); }
            set
            {
                _orderDishesList = value;
                RaisePropertyChanged("OrderDishesList");
            }
        }

        /// <summary>
        /// FLAG值
        /// </summary>
        private int _flag;
        public int Flag
        {
            get { return _flag; }
            set
            {
                _flag = value;
                RaisePropertyChanged("Flag");
            }
        }

        /// <summary>
        /// 折扣原因
        /// </summary>
        private string _causeDiscounts = "";
        public string CauseDiscounts
        {
            get { return _causeDiscounts; }
            set
            {
                _causeDiscounts = value;
                RaisePropertyChanged("CauseDiscounts");
            }
        }

        /// <summary>
        /// 折扣列表
        /// </summary>
        private ObservableCollection<DiscountModel> _discountList;
        public ObservableCollection<DiscountModel> DiscountList
        {
            get { return _discountList ?? (_discountList = new ObservableCollection<DiscountModel>()); }
            set
            {
                _discountList = value;
                RaisePropertyChanged("DiscountList");
            }
        }

        /// <summary>
        /// 选中的折扣
        /// </summary>
        private DiscountModel _selectedDiscount;
        public DiscountModel SelectedDiscount
        {
            get { return _selectedDiscount ?? (_selectedDiscount = new DiscountModel()); }
            set
            {
                _selectedDiscount = value;
                RaisePropertyChanged("SelectedDiscount");
            }
        }
        public GalaSoft.MvvmLight.Command.RelayCommand<object> ClickRemark
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ClickRemarkCom);
            }
        }

        public void ClickRemarkCom(object o)
        {
            ReasonRemarkModel remark = o as ReasonRemarkModel;
            // Clicked reasons are joined with "、": clicking "A" then "B" gives "A、B", and clicking
            // the same reason twice adds it twice.
            if (string.IsNullOrEmpty(CauseDiscounts))
            {
                CauseDiscounts = remark.ReasonDetails;
            }
            else  
            {
                CauseDiscounts = CauseDiscounts + "、" + remark.ReasonDetails;
            }
        }  

        //部分打折加载菜品
        public void LoadDiscountDish()
        {
            // cc is the minimum remaining quantity a dish needs in order to qualify.
            int cc = 1;
            List<YUOrderDishes> list = FrontConnect.SearchOrderDishesForList(new YUOrderDishes { OrderNo = orderDishNo });

            // Ordering by Id fixes the order in which dishes reach OrderDishesList.
            List<YUOrderDishes> ls = list.OrderBy(x => x.Id).ToList();
            //符合条件的菜品
            List<YUOrderDishes> orderdishesList = new List<YUOrderDishes>();
            foreach (var item in ls)
            {
                // Remaining quantity falls back to Amount when SurplusAmount is null:
                // SurplusAmount null with Amount 2 gives 2, which passes the cc check.
                var number1 = item.SurplusAmount ?? item.Amount;

                //不赠送菜品可以打折
                if ((item.IsGiving ?? 0) != 1)
                {
                    if (number1 >= cc) //菜品分量大于设置信息中分量
                    {
                        if ((item.IsDiscount ?? 0) == 1 && item.DishCode != null)
                        {
                            orderdishesList.Add(item);
                        }
                    }
                }
            }
            if (orderdishesList.Count > 0)
            {
                // Detail rows for the selected discount's code are fetched once per call and then
                // matched per dish.
                List<DiscountDetailModel> dishcountDetaiList = SysConnect.SelectDiscountDetailForList(new DiscountModel { DiscountCode = SelectedDiscount.DiscountCode });
                orderdishesList.ForEach(x =>
                {
                    // The first detail row with the same DishCode and a non-null DiscountRate
                    // decides the rate; a dish without such a row is left out of OrderDishesList.
                    var dis = dishcountDetaiList.Where(t => t.DishCode == x.DishCode && t.DiscountRate != null).FirstOrDefault();
                    if (dis != null)
                    {
                        x.Discount = dis.DiscountRate;
                        // Dishes are appended, so each call adds to whatever earlier calls put in
                        // OrderDishesList.
                        OrderDishesList.Add(x);
                    }
                }
                );
            }
        }

        //部分打折获取权限
        public int DiscountMoney()
        {
            // Looks up the logged-in user by UserId and reads the limit from the first match; a
            // null DiscountLowerLimit gives 0.
            var users = UserConnect.SearchUserForList(new UsersModel { UserId = User.GetUser().UserId });
            if (users.FirstOrDefault().DiscountLowerLimit != null)
            {
                return (int)users.FirstOrDefault().DiscountLowerLimit;
            }
            return 0;
        }
    }
}
