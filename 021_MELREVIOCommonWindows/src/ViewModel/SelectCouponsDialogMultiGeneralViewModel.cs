/*
 * Drives a multi-select coupon dialog: it loads coupons, marks the ones passed in as already
 * selected with their send amounts, and keeps only valid coupons as candidates. A private
 * constructor wires two expression-tree filters to private methods, and the selector control uses
 * them to decide which checked candidates can be added and how the candidate list is searched and
 * sorted. The public constructor chains to it, so the filters exist before any data is loaded.
 * SaveFunc checks every selection and only then builds the result and passes control to the base
 * save.
 */
using static MELREVIO.Controls.CustomControls.MultiSelector;
using static MELREVIO.Controls.CustomControls.SelectorBase;
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectCouponsDialogMultiGeneralViewModel : SelectCouponsDialogViewModel
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        private SelectCouponsDialogMultiGeneralViewModel()
        {
            {   // 配置过滤机制，始终由ViewModel来确定添加和显示哪些数据
                // Builds a lambda (filtered, existed) => this.AddItemsFilterInternal(filtered,
                // existed) with this held as a constant. The method is found by its name string,
                // so renaming it breaks the lookup at run time, not at compile time.
                var filteredParam = System.Linq.Expressions.Expression.Parameter(typeof(IEnumerable), "filtered");
                var existedParam = System.Linq.Expressions.Expression.Parameter(typeof(IEnumerable), "existed");
                AddItemsFilter = System.Linq.Expressions.Expression.Lambda<AddItemsFilter>(System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(this, typeof(SelectCouponsDialogMultiGeneralViewModel)), typeof(SelectCouponsDialogMultiGeneralViewModel).GetMethod("AddItemsFilterInternal", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                                                                                                                                new[] { typeof(IEnumerable), typeof(IEnumerable) }, null), filteredParam, existedParam), filteredParam, existedParam);

                var srcParam = System.Linq.Expressions.Expression.Parameter(typeof(IEnumerable), "src");
                var txtParam = System.Linq.Expressions.Expression.Parameter(typeof(string), "txt");
                // Builds the same kind of bound lambda for SourceFilterInternal, taking a source
                // list and a search text.
                SourceFilter = System.Linq.Expressions.Expression.Lambda<SourceFilter>(System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(this, typeof(SelectCouponsDialogMultiGeneralViewModel)), typeof(SelectCouponsDialogMultiGeneralViewModel).GetMethod("SourceFilterInternal", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                                                                                                                                new[] { typeof(IEnumerable), typeof(string) }, null), srcParam, txtParam), srcParam, txtParam);
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="hotelCode">酒店Code</param>
        /// <param name="selectedCodes">已选优惠券规则Code</param>
        public SelectCouponsDialogMultiGeneralViewModel(string hotelCode, IEnumerable<CoupnonsSelectionModel> selectedCodes = null) : this()
        {
            // GetSource fills CouponManagements, which the join and the validity filter below both
            // read.
            this.GetSource(hotelCode, false);

            // Starts with an empty selection, so SelectedCouponManagements is never null
            // afterwards, even when no codes are passed in.
            this.SelectedCouponManagements = new ObservableCollection<YMCouponManagementWrapper>();

            if (selectedCodes != null)
            {
                // Inner join on CouponBatchNo: a passed-in batch number with no loaded coupon is
                // dropped. A batch number passed twice puts the same wrapper in the selection
                // twice.
                var newSelectedItems = selectedCodes.Join(this.CouponManagements, x => x.CouponBatchNo, y => y.Item.CouponBatchNo, (rela, coupon) =>
                {
                    // These side effects run when the ObservableCollection constructor below
                    // enumerates the join. The selected items are the same wrapper instances as
                    // the candidates, not copies.
                    coupon.IsChecked = true;

                    // A missing SendAmount becomes 0, which SaveFunc later rejects unless the user
                    // changes it.
                    coupon.Amount = rela.SendAmount ?? 0;

                    return coupon;
                });

                this.SelectedCouponManagements = new ObservableCollection<YMCouponManagementWrapper>(newSelectedItems);
            }

            // Candidates are cut down to IsValid coupons after the selection was built, so a
            // pre-selected coupon that has become invalid stays selected but disappears from the
            // candidate list. SaveFunc then blocks on it.
            var newSource = (from x in this.CouponManagements where x.IsValid select x).ToList();

            this.CouponManagements = new ObservableCollection<YMCouponManagementWrapper>(newSource);
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 可选数据过滤
        /// </summary>
        public System.Linq.Expressions.Expression<AddItemsFilter> AddItemsFilter
        {
            get
            {
                return this._addItemsFilter;
            }
            set
            {
                this._addItemsFilter = value;
                this.RaisePropertyChanged("AddItemsFilter");
            }
        }

        /// <summary>
        /// 数据源使用内部过滤器（也可以使用外部过滤器代替）
        /// </summary>
        public System.Linq.Expressions.Expression<SourceFilter> SourceFilter
        {
            get
            {
                return this._sourceFilter;
            }
            set
            {
                this._sourceFilter = value;
                this.RaisePropertyChanged("SourceFilter");
            }
        }

        /// <summary>
        /// 已选数据
        /// </summary>
        public ObservableCollection<YMCouponManagementWrapper> SelectedCouponManagements
        {
            get
            {
                return this._selectedCouponManagements;
            }
            set
            {
                this._selectedCouponManagements = value;
                this.RaisePropertyChanged("SelectedCouponManagements");
            }
        }
        #endregion

        #region method
        /// <summary>
        /// 获取可添加项
        /// </summary>
        /// <param name="tobefiltered">源</param>
        /// <param name="existed">目标列表</param>
        /// <returns></returns>
        private IEnumerable AddItemsFilterInternal(IEnumerable tobefiltered, IEnumerable existed)
        {
            // A null source gives a null result, not an empty list.
            if (tobefiltered == null)
            {
                return null;
            }

            // Only candidates the user has checked can be added.
            var filteredSource = from x in tobefiltered.OfType<YMCouponManagementWrapper>().ToList() where x.IsChecked select x;
            if (existed != null)
            {
                var existedSource = existed.OfType<YMCouponManagementWrapper>().ToList();
                // Removes any checked candidate whose CouponBatchNo is already in the target list.
                // Example: with A and B checked and B already selected, only A is returned.
                return (from x in filteredSource where existedSource.All(y => y.Item.CouponBatchNo != x.Item.CouponBatchNo) select x).ToList();
            }

            return filteredSource.ToList();
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <param name="src">源</param>
        /// <param name="txt">筛选条件</param>
        /// <returns></returns>
        private IEnumerable SourceFilterInternal(IEnumerable src, string txt)
        {
            // A null source is passed back unchanged.
            if (src == null)
            {
                return src;
            }
            var source = src.OfType<YMCouponManagementWrapper>();
            if (!string.IsNullOrWhiteSpace(txt))
            {
                // The text is matched as a substring of either the coupon name or the batch
                // number, so "12" matches batch "A120".
                source = source.Where(x => x.Item.CouponName.Contains(txt) || x.Item.CouponBatchNo.Contains(txt));
            }

            // The results are always sorted by batch number in descending string order, whether or
            // not a filter text was given.
            return source.OrderByDescending(x => x.Item.CouponBatchNo).ToList();
        }
        //保存信息
        protected override void SaveFunc()
        {
            // The checks run in a fixed order, and the first failing one shows its warning and
            // returns, so no Result is set and base.SaveFunc is not called.
            if (this.SelectedCouponManagements.Any(x => !x.IsInDate))
            {
                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("已选优惠券已过期，请重新设置");

                return;
            }
            if (this.SelectedCouponManagements.Any(x => !x.IsSurplus))
            {
                NotificationShow.ShowWarningBox("已选优惠券剩余数量为0，请重新设置");

                return;
            }

            if (this.SelectedCouponManagements.Any(x => !x.IsValid))
            {

                NotificationShow.ShowWarningBox("已选优惠券无效，请重新设置");
                return;
            }

            // Together with the next check, this confines each Amount to 1..SurpluAmount. Example:
            // with 5 left, 6 fails here and 0 fails below.
            if (this.SelectedCouponManagements.Any(x => x.Amount > x.Item.SurpluAmount))
            {
                NotificationShow.ShowWarningBox("发放数量不能大于剩余数量");
                return;
            }

            if (this.SelectedCouponManagements.Any(x => x.Amount <= 0))
            {
                NotificationShow.ShowWarningBox("发放数量必须大于等于1");
                return;
            }

            // Each selection is mapped to a CoupnonsSelectionModel, and the edited Amount becomes
            // SendAmount.
            this.Result = this._selectedCouponManagements.Value(x => x.Select(v => new CoupnonsSelectionModel
            {
                CouponName = v.Item.CouponName,
                CouponBatchNo = v.Item.CouponBatchNo,
                SendAmount = v.Amount
            }).ToList(), null);

            // Reached only after every selected coupon has passed all five checks.
            base.SaveFunc();
        }
        #endregion

        #region private字段
        /// <summary>
        /// 选中数据集合
        /// </summary>
        private ObservableCollection<YMCouponManagementWrapper> _selectedCouponManagements;

        /// <summary>
        /// 过滤器
        /// </summary>
        private System.Linq.Expressions.Expression<AddItemsFilter> _addItemsFilter;

        /// <summary>
        /// 数据源过滤器
        /// </summary>
        private System.Linq.Expressions.Expression<SourceFilter> _sourceFilter;
        #endregion
    }
}
