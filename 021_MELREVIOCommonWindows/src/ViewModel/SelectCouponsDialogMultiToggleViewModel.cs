/*
 * Lets the user add ticked coupons of one hotel to a selected list and set a send amount for each
 * one. The private constructor builds two expression trees. AddItemsFilter decides which ticked
 * items may be added without duplicating those already selected. SourceFilter narrows the source
 * by search text and by a toggle that shows or hides invalid coupons. The public constructor loads
 * the coupons through the base GetSource and seeds SelectedCouponManagements from earlier choices.
 * SaveFunc validates every entry of that collection, fills Result and closes the dialog through
 * the base class.
 */
namespace MELREVIO.CommonWindows.ViewModel
{

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    using MELREVIO.CommonWindows.ServerConnect;
    using static MELREVIO.Controls.CustomControls.MultiSelector;
    using static MELREVIO.Controls.CustomControls.MultiSelectorWithToggle;
    using MELREVIO.Controls.NotificationShowMessage;

    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using MELREVIO.Shared.Utils;

    using ALMERO.SvcModel.Marketing;
    using System.Windows.Controls;
    using MELREVIO.CommonWindows.View;



    public class SelectCouponsDialogMultiToggleViewModel : SelectCouponsDialogViewModel
    {
        #region 枚举

        #endregion

        #region 属性

        private Expression<AddItemsFilter> _addItemsFilter;

        public Expression<AddItemsFilter> AddItemsFilter
        {
            get { return this._addItemsFilter; }
            set
            {
                this._addItemsFilter = value;
                this.RaisePropertyChanged("AddItemsFilter");
            }
        }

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

        private ObservableCollection<YMCouponManagementWrapper> _selectedCouponManagements;

        public ObservableCollection<YMCouponManagementWrapper> SelectedCouponManagements
        {
            get { return this._selectedCouponManagements; }
            set
            {
                this._selectedCouponManagements = value;
                this.RaisePropertyChanged("SelectedCouponManagements");
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// Both methods are looked up by name and exact parameter types. Renaming either private
        /// method, or changing its signature, makes GetMethod return null and Expression.Call throw
        /// when the dialog is created.
        /// </summary>
        private SelectCouponsDialogMultiToggleViewModel()
        {
            var filterItems = Expression.Parameter(typeof(IEnumerable), "filtered");
            var existedItems = Expression.Parameter(typeof(IEnumerable), "existed");
            AddItemsFilter = Expression.Lambda<AddItemsFilter>(
                Expression.Call(
                    Expression.Constant(this), // 方法是当前ViewModel内部方法，故使用常量当前ViewModel做调用者
                    typeof(SelectCouponsDialogMultiToggleViewModel).GetMethod("AddItemsFilterInternal", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IEnumerable), typeof(IEnumerable) }, null), // 方法指向内部私有方法
                    filterItems, existedItems),
                filterItems, existedItems); // 当前方法上下两个参数均使用作参数传入

            // The parameter order src, txt, toggle must match the SourceFilter delegate in scope,
            // or Expression.Lambda throws.
            var src = Expression.Parameter(typeof(IEnumerable), "src");
            var filtertxt = Expression.Parameter(typeof(string), "txt");
            var toggle = Expression.Parameter(typeof(bool), "toggle");
            SourceFilter = Expression.Lambda<SourceFilter>(
                Expression.Call(
                    Expression.Constant(this), // 方法是当前ViewModel内部方法，故使用常量当前ViewModel做调用者
                    typeof(SelectCouponsDialogMultiToggleViewModel).GetMethod("SourceFilterInternal", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IEnumerable), typeof(string), typeof(bool) }, null), // 方法指向内部私有方法
                    src, filtertxt, toggle),
                src, filtertxt, toggle);
        }

        /// <summary>
        /// selectedCodes may be null, which leaves the selected list empty.
        /// </summary>
        public SelectCouponsDialogMultiToggleViewModel(string hotelCode, IEnumerable<CoupnonsSelectionModel> selectedCodes = null)
            : this()
        {
            this.GetSource(hotelCode);

            // Assigned before the null test, so SaveFunc never reads a null collection.
            this.SelectedCouponManagements = new ObservableCollection<YMCouponManagementWrapper>();
            if (selectedCodes != null)
            {
                // The order follows selectedCodes, and codes with no loaded coupon are dropped. A
                // batch number listed twice adds an entry twice. A null SendAmount gives Amount 0,
                // which SaveFunc later refuses.
                var result = from rela in selectedCodes
                             join coupon in CouponManagements on rela.CouponBatchNo equals coupon.Item.CouponBatchNo
                             select coupon.Set(x => x.Amount = rela.SendAmount ?? 0);
                this.SelectedCouponManagements = new ObservableCollection<YMCouponManagementWrapper>(result);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Returns the ticked items of tobefiltered whose batch number is not already in existed.
        /// For ticked A and B with B already present, only A is returned. A null existed keeps
        /// every ticked item, and a null tobefiltered returns null.
        /// </summary>
        private IEnumerable AddItemsFilterInternal(IEnumerable tobefiltered, IEnumerable existed)
        {
            if (tobefiltered == null)
            {
                return null;
            }

            var tobeFilteredEnumerable = tobefiltered.OfType<YMCouponManagementWrapper>().ToList().Where(x => x.IsChecked);
            if (existed != null)
            {
                // existed is copied once so the All test does not re-enumerate the original
                // sequence for every candidate.
                var existedEnumerable = existed.OfType<YMCouponManagementWrapper>().ToList();
                return
                    tobeFilteredEnumerable.Where(x => existedEnumerable.All(y => y.Item.CouponBatchNo != x.Item.CouponBatchNo))
                                          .ToList();
            }

            return tobeFilteredEnumerable.ToList();
        }

        /// <summary>
        /// A false toggle hides coupons that are disabled, used up or out of date, and a true
        /// toggle shows them all. Non-blank text then keeps coupons whose name or batch number
        /// contains it, matched case-sensitively. A null source is returned unchanged.
        /// </summary>
        private IEnumerable SourceFilterInternal(IEnumerable src, string txt, bool toggle)
        {
            if (src == null)
            {
                return src;
            }

            var sourceEnumerable = src.OfType<YMCouponManagementWrapper>();
            if (!toggle)
            {
                sourceEnumerable = sourceEnumerable.Where(x => x.IsValid);
            }

            if (!string.IsNullOrWhiteSpace(txt))
            {
                sourceEnumerable =
                    sourceEnumerable.Where(x => x.Item.CouponName.Contains(txt) || x.Item.CouponBatchNo.Contains(txt));
            }

            // Results are sorted by batch number as text, descending, so for example "9" comes
            // before "10".
            return sourceEnumerable.OrderByDescending(x => x.Item.CouponBatchNo).ToList(); ;
        }


        /// <summary>
        /// 保存
        /// </summary>
        protected override void SaveFunc()
        {
            // An empty selection, a selection holding any disabled or invalid coupon, and a send
            // amount outside 1 to the remaining count are all refused, and the dialog stays open.
            if (!SelectedCouponManagements.Any())
            {
                "没有选择优惠券，请重新选择".ShowWarningBox();
                return;
            }

            // Every entry in SelectedCouponManagements is checked, ticked or not. IsValid already
            // combines IsEnabled with the surplus and date flags.
            if (!SelectedCouponManagements.All(x => x.IsEnabled && x.IsValid))
            {
                "已选优惠券无效，请重新设置".ShowWarningBox();
                return;
            }

            // SurpluAmount was set by the wrapper as the total minus the amount already sent. With
            // 5 left, an amount of 6 is refused here and 5 passes.
            if (SelectedCouponManagements.Any(x => x.Amount > x.Item.SurpluAmount))
            {
                "发放数量不能大于剩余数量".ShowWarningBox();
                return;
            }

            // Checked after the upper bound, so an entry that breaks both rules shows the
            // remaining-count warning first.
            if (SelectedCouponManagements.Any(x => x.Amount <= 0))
            {
                "发放数量必须大于等于1".ShowWarningBox();
                return;
            }

            // The field and the property hold the same collection. Each entry's Amount becomes
            // SendAmount in the result.
            Result = _selectedCouponManagements.Value(x => x.Select(v =>
                                                                    new CoupnonsSelectionModel
                                                                    {
                                                                        CouponName = v.Item.CouponName,
                                                                        CouponBatchNo = v.Item.CouponBatchNo,
                                                                        SendAmount = v.Amount
                                                                    })
                                                            .ToList());
            // Reached only when all four checks pass. The base then sets State and closes the
            // dialog.
            base.SaveFunc();
        }

        #endregion
    }
}
