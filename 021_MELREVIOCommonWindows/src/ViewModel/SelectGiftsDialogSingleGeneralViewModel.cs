/*
 * Single-select counterpart of the gift dialog: it loads the hotel's gifts, restores a previous
 * choice by gift code, and installs the same name filter and newest-first ordering as the
 * multi-select model. Saving wraps the chosen gift in a one-item list as Result before the base
 * class closes the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Linq.Expressions;
using static MELREVIO.Controls.CustomControls.SelectorBase;
using ALMERO.SvcModel.Marketing;
using MELREVIO.Shared.Utils;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectGiftsDialogSingleGeneralViewModel : SelectGiftsDialogViewModel
    {
        #region Constructors
        private SelectGiftsDialogSingleGeneralViewModel()
        {
            // The lambda is stored as an expression tree that calls SourceFilterInternal.
            SourceFilter = (src, txt) => SourceFilterInternal(src, txt);
        }

        public SelectGiftsDialogSingleGeneralViewModel(string hotelCode, YMStockGift selected)
            : this()
        {
            GetSource(hotelCode);

            if (selected != null)
            {
                // SingleOrDefault leaves SelectedItem null when no gift has that code and throws
                // if several share it.
                SelectedItem = Gifts.SingleOrDefault(x => x.GiftCode == selected.GiftCode);
            }
        }
        #endregion

        #region Methods
        private IEnumerable SourceFilterInternal(IEnumerable src, string txt)
        {
            if (src == null)
            {
                return src;
            }

            var res = src.OfType<YMStockGift>();
            // Blank text means no filtering; a name match is a case-sensitive substring test.
            if (!string.IsNullOrWhiteSpace(txt))
            {
                res = res.Where(x => x.GiftName.Contains(txt));
            }

            return res.OrderByDescending(x => x.CreateTime).ToList();//根据录入时间排序
        }
        #endregion

        #region Properties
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

        public YMStockGift SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }
        #endregion

        #region Backing fields
        private Expression<SourceFilter> _sourceFilter = null;

        private YMStockGift _selectedItem;
        #endregion

        protected override void SaveFunc()
        {
            // A null SelectedItem still produces a one-element list holding null.
            Result = new List<YMStockGift> { SelectedItem };
            base.SaveFunc();
        }
    }
}
