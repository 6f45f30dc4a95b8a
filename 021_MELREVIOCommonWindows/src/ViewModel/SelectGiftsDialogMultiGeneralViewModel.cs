/*
 * Drives the multi-select gift dialog. The private constructor installs expression-wrapped
 * filters: one narrows the gift list by name and orders it newest first, the other decides which
 * checked gifts may join the selection. The public constructor loads the hotel's gifts through
 * GetSource and rebuilds any earlier selection from them by gift code. SaveFunc checks every
 * selected amount before handing the list to the base class, which sets State and closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections;
using ALMERO.SvcModel.Marketing;
using static MELREVIO.Controls.CustomControls.MultiSelector;
using System.Linq.Expressions;
using static MELREVIO.Controls.CustomControls.SelectorBase;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectGiftsDialogMultiGeneralViewModel : SelectGiftsDialogViewModel
    {
        #region Constructors

        private SelectGiftsDialogMultiGeneralViewModel()
        {
            SourceFilter = (src, txt) => SourceFilterInternal(src, txt);
            AddItemsFilter = (tobefiltered, existed) => AddItemsFilterInternal(tobefiltered, existed);
        }

        public SelectGiftsDialogMultiGeneralViewModel(string hotelCode, IEnumerable<YMStockGift> selectedCodes = null)
            : this()
        {
            GetSource(hotelCode);

            SelectedGifts = new ObservableCollection<YMStockGift>();
            if (selectedCodes != null)
            {
                // Inner join on GiftCode: codes missing from Gifts are dropped, and each match is
                // the Gifts instance itself, whose Amount is overwritten with the passed amount
                // when the collection below enumerates the join.
                var selectedGifts = selectedCodes.Join(Gifts, x => x.GiftCode, y => y.GiftCode, (rela, gift) =>
                    {
                        gift.Amount = rela.Amount;
                        return gift;
                    });
                SelectedGifts = new ObservableCollection<YMStockGift>(selectedGifts);
            }
        }
        #endregion

        #region Methods
        private IEnumerable AddItemsFilterInternal(IEnumerable tobefiltered, IEnumerable existed)
        {
            if (tobefiltered == null)
            {
                return null;
            }

            // Only checked YMStockGift items survive; elements of other types are skipped.
            var toBeAdded = tobefiltered.OfType<YMStockGift>().ToList().Where(x => x.IsChecked);

            //过滤重复项，新添加的礼品数量为空时置为1
            if (existed != null)
            {
                // Example: checked A and B with B already selected yields only A, whose Amount
                // becomes 1 if it was null.
                var existedGifts = existed.OfType<YMStockGift>().ToList();

                //已选的不能添加
                var giftsAfterFilter = toBeAdded.Where(x => existedGifts.All(y => y.GiftCode != x.GiftCode)).ToList();
                //数量为空时置为 1
                giftsAfterFilter.ForEach(x => x.Amount = x.Amount ?? 1);

                return giftsAfterFilter.ToList();
            }

            // Without an existing list, checked items pass through with their Amount untouched.
            return toBeAdded.ToList();
        }

        private IEnumerable SourceFilterInternal(IEnumerable src, string txt)
        {
            if (src == null)
            {
                return src;
            }
            var res = src.OfType<YMStockGift>();

            // Blank or whitespace text leaves the list unfiltered; matching is a case-sensitive
            // substring test on GiftName.
            if (!string.IsNullOrWhiteSpace(txt))
            {
                res = res.Where(x => x.GiftName.Contains(txt));
            }

            return res.OrderByDescending(x => x.CreateTime).ToList(); //根据录入时间排序
        }
        #endregion

        #region Properties
        /// <summary>
        /// 已经选择的礼品
        /// </summary>
        public ObservableCollection<YMStockGift> SelectedGifts
        {
            get
            {
                return _selectedGifts;
            }
            set
            {
                _selectedGifts = value;
                RaisePropertyChanged("SelectedGifts");
            }
        }

        /// <summary>
        /// 添加项添加规则
        /// </summary>
        public Expression<AddItemsFilter> AddItemsFilter
        {
            get
            {
                return _addItemsFilter;
            }
            set
            {
                _addItemsFilter = value;
                RaisePropertyChanged("AddItemsFilter");
            }
        }

        /// <summary>
        /// 源项过滤规则
        /// </summary>
        public Expression<SourceFilter> SourceFilter
        {
            get
            {
                return _sourceFilter;
            }
            set
            {
                _sourceFilter = value;
                RaisePropertyChanged("SourceFilter");
            }
        } 
        #endregion

        #region Backing fields
        private ObservableCollection<YMStockGift> _selectedGifts;

        private Expression<AddItemsFilter> _addItemsFilter = null;
        private Expression<SourceFilter> _sourceFilter = null;
        #endregion

        protected override void SaveFunc()
        {
            //结果检查
            var res = SelectedGifts.Any(x => x.Amount < 1);//有数量小于1的项
            // A null Amount compares as false, so only amounts below 1 block saving; the warning
            // keeps the dialog open and leaves Result unset.
            if (res)
            {
                NotificationShow.ShowWarningBox("发放数量必须为大于等于1的正整数！");
                return;
            }

            // Result is set before base.SaveFunc sends the close message.
            Result = _selectedGifts.Value(x => x.ToList());
            base.SaveFunc();
        }
    }
}
