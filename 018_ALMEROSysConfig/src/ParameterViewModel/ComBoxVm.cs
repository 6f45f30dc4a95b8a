/*
 * Presents a single-value parameter as a choice list. The constructor splits SecondValue on commas
 * into SCollection, SelectString shows FirstValue until something is picked, and each pick is
 * written into FirstValue.
 */
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.ObjectModel;

namespace ALMERO.SysConfig.ParameterViewModel
{
    public class ComBoxVm : BaseViewModel
    {
        private string _selectString;

        public string SelectString
        {
            get
            {
                // An unset or empty selection falls back to the stored value, so the control shows
                // FirstValue until the user picks.
                if (string.IsNullOrEmpty(_selectString))
                {
                    return ThSysConstant.FirstValue;
                }
                return _selectString;
            }
            set
            {
                _selectString = value;
                RaisePropertyChanged("SelectString");
                // Because the getter falls back, setting null or an empty string compares equal to
                // FirstValue and leaves it unchanged.
                if (ThSysConstant.FirstValue != SelectString)
                {
                    ThSysConstant.FirstValue = SelectString;
                }

            }
        }

        private ObservableCollection<string> _sCollection;

        public ObservableCollection<string> SCollection
        {
            get
            {
                if (_sCollection == null)
                {
                    _sCollection = new ObservableCollection<string>();
                }

                return _sCollection;
            }
            set { _sCollection = value; RaisePropertyChanged("SCollection"); }
        }
        private SysParaModel _thSysConstant;       //单值数据

        public SysParaModel ThSysConstant
        {
            get
            {
                return _thSysConstant;
            }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }

        public ComBoxVm(SysParaModel sysPara)
        {
            ThSysConstant = sysPara;
            // SecondValue must not be null. "Yes,No" yields the items Yes and No, and empty
            // pieces, such as the middle one in "A,,B", become empty items.
            string[] s = ThSysConstant.SecondValue.Split(',');
            foreach (var item in s)
            {
                SCollection.Add(item);
            }
        }
    }
}
