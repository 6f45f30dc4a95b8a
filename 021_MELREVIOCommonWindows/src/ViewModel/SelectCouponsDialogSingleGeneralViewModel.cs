/*
 * Lets the user pick exactly one coupon of a hotel and returns it as a one-item list. The source
 * is narrowed twice. GetSource receives isSingle, which adds a DiscountState of 0 and a surplus
 * condition to the server query, and the GetFilterSource override keeps only wrappers whose
 * IsValid is true. The private constructor builds a text-search SourceFilter expression over
 * SourceFilterInternal, and the public constructor preselects an earlier choice. SaveFunc checks
 * SelectedItem, fills Result and closes the dialog through the base class.
 */
namespace MELREVIO.CommonWindows.ViewModel
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    using MELREVIO.CommonWindows.ServerConnect;
    using MELREVIO.CommonWindows.View;
    using static MELREVIO.Controls.CustomControls.SelectorBase;
    using MELREVIO.Controls.NotificationShowMessage;

    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using MELREVIO.Shared.Utils;

    using ALMERO.SvcModel.Marketing;
    using System;
    using System.Windows.Controls;

    public class SelectCouponsDialogSingleGeneralViewModel : SelectCouponsDialogViewModel
    {
        #region 枚举

        #endregion

        #region 属性

        private Expression<SourceFilter> _sourceFilter;

        public Expression<SourceFilter> SourceFilter
        {
            get { return this._sourceFilter; }
            set
            {
                this._sourceFilter = value;
                this.RaisePropertyChanged("SourceFilter");
            }
        }

        private YMCouponManagementWrapper _selectedItem;

        public YMCouponManagementWrapper SelectedItem
        {
            get { return this._selectedItem; }
            set
            {
                this._selectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// SourceFilter here takes only a source and a text, matching the SelectorBase delegate in
        /// scope. The method name string must keep matching SourceFilterInternal.
        /// </summary>
        private SelectCouponsDialogSingleGeneralViewModel()
        {
            var src = Expression.Parameter(typeof(IEnumerable), "src");
            var filtertxt = Expression.Parameter(typeof(string), "txt");
            SourceFilter = Expression.Lambda<SourceFilter>(
                Expression.Call(
                    Expression.Constant(this), // 方法是当前ViewModel内部方法，故使用常量当前ViewModel做调用者
                    typeof(SelectCouponsDialogSingleGeneralViewModel).GetMethod("SourceFilterInternal", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IEnumerable), typeof(string) }, null), // 方法指向内部私有方法
                    src, filtertxt),
                src, filtertxt); // 当前方法上下两个参数均使用作参数传入
        }

        public SelectCouponsDialogSingleGeneralViewModel(string hotelCode, CoupnonsSelectionModel couponCode)
            : this()
        {
            // Called with isSingle true, so the base query carries the extra DiscountState and
            // surplus conditions before GetFilterSource runs.
            GetSource(hotelCode, true);

            if (couponCode != null)
            {
                // SingleOrDefault throws if two loaded coupons share the batch number. A previous
                // coupon that is no longer valid was removed by GetFilterSource, so it is not
                // found and nothing is preselected.
                var couponManagement = CouponManagements.SingleOrDefault(x => x.Item.CouponBatchNo == couponCode.CouponBatchNo);
                if (couponManagement != null)
                {
                    SelectedItem = couponManagement;
                }
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Same search as the toggle dialog but with no validity toggle, since the source already
        /// holds only valid coupons. A null source is returned unchanged, and matches are sorted by
        /// batch number text, descending.
        /// </summary>
        private IEnumerable SourceFilterInternal(IEnumerable src, string txt)
        {
            if (src == null)
            {
                return src;
            }

            var sourceEnumerable = src.OfType<YMCouponManagementWrapper>();

            if (!string.IsNullOrWhiteSpace(txt))
            {
                sourceEnumerable =
                    sourceEnumerable.Where(x => x.Item.CouponName.Contains(txt) || x.Item.CouponBatchNo.Contains(txt));
            }

            return sourceEnumerable.OrderByDescending(x => x.Item.CouponBatchNo).ToList();
        }


        /// <summary>
        /// 保存
        /// </summary>
        protected override void SaveFunc()
        {
            // The checks run from most specific to least: missing, out of date, then no stock
            // left. By the time the general invalid warning is reached, the only remaining cause
            // is a disabled coupon.
            if (SelectedItem == null)
            {
                "请选择优惠券".ShowWarningBox();
                return;
            }

            if (!SelectedItem.IsInDate)
            {
                "已选优惠券已过期，请重新设置".ShowWarningBox();
                return;
            }


            if (!SelectedItem.IsSurplus)
            {
                "已选优惠券剩余数量为0，请重新设置".ShowWarningBox();
                return;
            }

            if (!SelectedItem.IsValid)
            {
                "已选优惠券无效，请重新设置".ShowWarningBox();
                return;
            }

            // SendAmount is not set, so it keeps the model's default of 1.
            Result = new List<CoupnonsSelectionModel>
                         {
                             new CoupnonsSelectionModel
                                 {
                                     CouponName = SelectedItem.Item.CouponName,
                                     CouponBatchNo = SelectedItem.Item.CouponBatchNo
                                 }
                         };

            base.SaveFunc();
        }


        /// <summary>
        /// GetSource applies this to every loaded wrapper, so CouponManagements only holds coupons
        /// that were valid at load time.
        /// </summary>
        protected override IEnumerable<YMCouponManagementWrapper> GetFilterSource(IEnumerable<YMCouponManagementWrapper> src)
        {
            return src.Where(x => x.IsValid);
        }

        #endregion
    }
}
