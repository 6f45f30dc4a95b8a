/*
 * Lets the user tick several coupons of one hotel, give each a send amount, and get them back as
 * selection models. The private constructor builds SourceFilter as an expression tree that calls
 * SourceFilterInternal on this instance, so a consumer of the expression can filter with
 * predicates it supplies. The public constructor chains to it first, loads the hotel's coupons
 * through the base GetSource, and pre-ticks the coupons chosen earlier. SaveFunc validates the
 * ticked items of Selected, fills Result and lets the base class close the dialog.
 */
namespace MELREVIO.CommonWindows.ViewModel
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    using MELREVIO.CommonWindows.ServerConnect;
    using MELREVIO.Controls.CustomControls.MultiSelectorGeneral;
    using MELREVIO.Controls.NotificationShowMessage;

    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using MELREVIO.Server.Models.PayCount;
    using MELREVIO.Shared.Utils;

    using ALMERO.SvcModel.Marketing;
    using System;
    
    public class SelectCouponsDialogMultiGeneralViewModel : SelectCouponsDialogViewModel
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

        private ObservableCollection<YMCouponManagementWrapper> _selected;

        public ObservableCollection<YMCouponManagementWrapper> Selected
        {
            get { return this._selected; }
            set
            {
                this._selected = value;
                this.RaisePropertyChanged("Selected");
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// Runs before every public constructor body through this(). The method is found by its
        /// name string, so renaming SourceFilterInternal or changing its parameter types makes
        /// GetMethod return null and Expression.Call throw here. The parameters must also match the
        /// SourceFilter delegate, or Expression.Lambda throws.
        /// </summary>
        private SelectCouponsDialogMultiGeneralViewModel()
        {
            var src = Expression.Parameter(typeof(IEnumerable), "src");
            var filters = Expression.Parameter(typeof(List<Func<object, bool>>), "filters");
            SourceFilter = Expression.Lambda<SourceFilter>(
                Expression.Call(
                    Expression.Constant(this), // 方法是当前ViewModel内部方法，故使用常量当前ViewModel做调用者
                    typeof(SelectCouponsDialogMultiGeneralViewModel).GetMethod("SourceFilterInternal", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IEnumerable), typeof(List<Func<object, bool>>) }, null), // 方法指向内部私有方法
                    src, filters),
                src, filters); // 当前方法上下两个参数均使用作参数传入
        }

        public SelectCouponsDialogMultiGeneralViewModel(string hotelCode, IEnumerable<CoupnonsSelectionModel> selectedCodes) : this()
        {

            GetSource(hotelCode);

            // The group join with DefaultIfEmpty, followed by the null test, keeps only coupons
            // whose batch number appears in selectedCodes. Each kept wrapper is ticked and given
            // the chosen amount, and a null SendAmount becomes 0. For codes A with amount 3 and B
            // with null, wrapper A gets Amount 3 and B gets 0; a code that matches no loaded
            // coupon is dropped.
            var sql = from n in CouponManagements
                      join x in selectedCodes on n.Item.CouponBatchNo equals x.CouponBatchNo into temp
                      from v in temp.DefaultIfEmpty()
                      where v != null
                      select n.Set(o => o.IsChecked = true).Set(x => x.Amount = v.SendAmount ?? 0);

            var temp_Coupon = sql.ToList() ?? new List<YMCouponManagementWrapper>();

            // Selected therefore holds only the coupons chosen earlier, not the whole loaded
            // source.
            this.Selected = temp_Coupon.ToObservableCollection();
        }

        #endregion

        #region 方法

        /// <summary>
        /// An item is kept, once, when any predicate passes. A null or empty predicate list
        /// leaves the source unfiltered.
        /// </summary>
        private IEnumerable SourceFilterInternal(IEnumerable src, List<Func<object, bool>> filters)
        {
            if (src == null || filters == null || filters.Count == 0)
            {
                return src;
            }

            // When predicates are present, items that are not YMCouponManagementWrapper are
            // dropped, and the result is a materialized list rather than a lazy query.
            return src
                .OfType<YMCouponManagementWrapper>()
                .Where(item => filters.Any(filter => filter(item)))
                .ToList();
        }

        

        /// <summary>
        /// 保存
        /// </summary>
        protected override void SaveFunc()
        {
            // Only ticked entries of Selected count here. Unticked ones are also left out when
            // Result is built.
            if (!this.Selected.Any(x => x.IsChecked == true))
            {
                "没有选择优惠券，请重新选择".ShowWarningBox();
                return;
            }

            // A ticked coupon that is disabled, used up or out of date fails here, because IsValid
            // combines all three flags.
            if (!Selected.Where(x => x.IsChecked == true).All(x => x.IsEnabled && x.IsValid)) //discountState---------要派发优惠券的状态，0激活 1禁止
            {
                "已选优惠券无效，请重新设置".ShowWarningBox();
                return;
            }

            // Each wrapper's Amount becomes SendAmount, so amounts edited in the dialog are
            // returned to the caller.
            Result = this.Selected.Where(x => x.IsChecked == true).Value(x => x.Select(v =>
                                                   new CoupnonsSelectionModel
                                                       {
                                                           CouponName = v.Item.CouponName,
                                                           CouponBatchNo = v.Item.CouponBatchNo,
                                                           SendAmount = v.Amount
                                                       })
                                               .ToList());

            // The base sets State to true and sends the close message. An early return above
            // leaves State unchanged and the dialog open.
            base.SaveFunc();
        }

        #endregion
    }

}
