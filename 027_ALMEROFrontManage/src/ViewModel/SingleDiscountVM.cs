/*
 * Holds the state for applying a single discount. The constructor loads the discount reason
 * remarks and the discount list for the current hotel and site, and preselects the first entry of
 * each. Clicking a reason remark appends its text to CauseDiscounts. DiscountMoney looks up the
 * current user's discount lower limit on demand.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.Shared.BaseModel;
using ALMERO.Common;
using MELREVIO.Shared.UserCommon;
using System.Linq;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.PageSplit;
using System;
using System.Collections.Generic;
using ALMERO.Common.Module;
using ALMERO.Services;
using ALMERO.SvcModel.Marketing;
using System.Collections.ObjectModel;
using MELREVIO.Shared.Utils;
using ALMERO.SvcModel.User;

namespace ALMERO.FrontManage.ViewModel
{
    public class SingleDiscountVM : BaseViewModel
    {
        /// <summary>
        /// 折扣原因备注
        /// </summary>
        ObservableCollection<ReasonRemarkModel> auditlistDiscounts;

        /// <summary>
        /// Starts as an empty string, so the first remark click takes the IsNullOrEmpty branch in
        /// ClickRemarkCom and no separator is put in front of it.
        /// </summary>
        string _causeDiscounts = "";
        ReasonRemarkModel audititemDiscounts;
        private ObservableCollection<YUOrderDishes> _orderDishesList;
        private int _flag;
        private int _is_Discount;
        private ObservableCollection<DiscountModel> _discountList;
        private DiscountModel _selectedDiscount;

        public SingleDiscountVM(string orderNo = null)
        {
            LoadDiscounts(orderNo);
        }

        private void LoadDiscounts(string orderNo = null)
        {
            // Remarks are filtered by the reason type "Discount_Reason" and the stock user's hotel
            // and site codes. If the service returns null, the setter stores null and the next
            // read of the getter yields a new empty collection, so the Count check below sees
            // zero.
            this._AuditListDiscounts = ServiceConnect.SysConnect.SearchReasonRemark(new ReasonRemarkModel() { ReasonTypeCode = "Discount_Reason" ,HotelCode=StockUsers.GetStockUser().HotelCode,SiteCode=StockUsers.GetStockUser().SiteCode});
            if (this._AuditListDiscounts.Count != 0)
            {
                foreach (var _audititem in this._AuditListDiscounts)
                {
                    // Remarks longer than seven characters are flagged with IsShowTool. Shorter
                    // ones keep whatever value the service returned.
                    if (_audititem.ReasonDetails.Length > 7)
                    {
                        _audititem.IsShowTool =true;
                    }
                }
                // This assigns the field directly instead of going through _AuditItemDiscounts, so
                // no property change is raised for the preselected remark.
                this.audititemDiscounts = this._AuditListDiscounts.First();
            }
            else
            {
                this.audititemDiscounts = new ReasonRemarkModel();
            }
            // The query keeps only today: BeginTime and EndTime are both today's date, with State
            // 0 and DiscountType 0. ValidWeek is a single bit for the current weekday, for example
            // Wednesday (DayOfWeek 3) gives 1<<3 = 8. Passing a null PageUtil asks for the list
            // without a page, and only its List is kept.
            DiscountList=ServiceConnect.SysConnect.SelectDiscountForList(new DiscountModel() {HotelCode=StockUsers.GetStockUser().HotelCode,SiteCode= StockUsers.GetStockUser().SiteCode,BeginTime=DateTime.Now.Date,EndTime=DateTime.Now.Date,State=0,DiscountType=0,ValidWeek=(short)(1<<(int)DateTime.Now.DayOfWeek) }, (PageUtil)null).List;
            // On an empty list FirstOrDefault gives null. The SelectedDiscount getter then
            // substitutes a blank DiscountModel, so bindings never read null.
            SelectedDiscount=DiscountList.FirstOrDefault();
        }

        /// <summary>
        /// The getter never returns null. It creates an empty collection on first use without
        /// raising a change.
        /// </summary>
        public ObservableCollection<ReasonRemarkModel> _AuditListDiscounts
        {
            get
            {
                if (this.auditlistDiscounts == null)
                {
                    this.auditlistDiscounts = new ObservableCollection<ReasonRemarkModel>();
                }
                return auditlistDiscounts;
            }
            set
            {
                auditlistDiscounts = value;
                RaisePropertyChanged("_AuditListDiscounts");
            }
        }

        public ReasonRemarkModel _AuditItemDiscounts
        {
            get { return audititemDiscounts; }
            set
            {
                audititemDiscounts = value;
                RaisePropertyChanged("_AuditItemDiscounts");
            }
        }
        public ObservableCollection<YUOrderDishes> OrderDishesList
        {
            get { return _orderDishesList ?? (_orderDishesList = new ObservableCollection<YUOrderDishes>()); }
            set { _orderDishesList = value; RaisePropertyChanged("OrderDishesList"); }
        }
        public int Flag
        {
            get { return _flag; }
            set { _flag = value; RaisePropertyChanged("Flag"); }
        }

        /// <summary>
        /// 判断是否有折上折标志位
        /// </summary>
        public int Is_Discount
        {
            get { return _is_Discount; }
            set
            {
                _is_Discount = value;
                RaisePropertyChanged("Is_Discount");
            }
        }

        public string CauseDiscounts
        {
            get { return _causeDiscounts; }
            set { _causeDiscounts = value; RaisePropertyChanged("CauseDiscounts"); }
        }

        public ObservableCollection<DiscountModel> DiscountList
        {
            get { return _discountList ?? (_discountList = new ObservableCollection<DiscountModel>()); }
            set { _discountList = value; RaisePropertyChanged("DiscountList"); }
        }
        public DiscountModel SelectedDiscount
        {
            // Like DiscountList, this lazily stores a blank DiscountModel when the field is null
            // and raises no notification for it.
            get { return _selectedDiscount ?? (_selectedDiscount = new DiscountModel()); }
            set { _selectedDiscount = value; RaisePropertyChanged("SelectedDiscount"); }
        }
        #region  备注

        public RelayCommand<object> ClickRemark
        {
            get
            {
                // Each read of the property builds a new RelayCommand.
                return new RelayCommand<object>(ClickRemarkCom);
            }
        }

        public void ClickRemarkCom(object o)
        {
            ReasonRemarkModel m = o as ReasonRemarkModel;
            // Remarks accumulate with "、" between them. Clicking "A" and then "B" gives "A、B".
            // Clicking the same remark twice appends it twice.
            if (string.IsNullOrEmpty(CauseDiscounts))
            {
                CauseDiscounts = m.ReasonDetails;
            }
            else
            {
                CauseDiscounts = CauseDiscounts + "、" + m.ReasonDetails;
            }
        }
        #endregion
        /// <summary>
        /// 当前员工的折扣下限，未设置时为0
        /// </summary>
        /// <returns></returns>
        public int DiscountMoney()
        {
            // Users are searched by the logged-in user's id. The first match's DiscountLowerLimit
            // is cast to int, and 0 is returned when that limit has no value.
            var Users = ALMERO.Services.ServiceConnect.UserConnect.SearchUserForList(new UsersModel() {UserId=ALMERO.Common.User.GetUser().UserId });
            if (Users.FirstOrDefault().DiscountLowerLimit!=null)
            {
                return (int)Users.FirstOrDefault().DiscountLowerLimit.Value;
            }
            return 0;
        }

    }
}
