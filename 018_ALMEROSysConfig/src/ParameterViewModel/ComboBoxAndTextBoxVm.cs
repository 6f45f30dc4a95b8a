/*
 * Backs a choice list over one parameter. The comma-separated pieces of SecondValue fill
 * SCollection in the constructor, and SelectString reads FirstValue until a selection is made,
 * then copies each new pick into FirstValue.
 */
using System;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ParameterViewModel
{
    public class ComboBoxAndTextBoxVm : BaseViewModel
    {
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

        private string _selectString;

        public string SelectString
        {
            get
            {
                // A null or empty _selectString means nothing has been picked yet, so the stored
                // FirstValue is shown instead.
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
                // The comparison goes through the getter, so clearing the selection resolves to
                // FirstValue itself and no write happens.
                if (ThSysConstant.FirstValue != SelectString)
                {
                    ThSysConstant.FirstValue = SelectString;
                }
            }
        }

        private SysParaModel _thSysConstant;

        public SysParaModel ThSysConstant
        {
            get { return _thSysConstant; }
            set { _thSysConstant = value; RaisePropertyChanged("ThSysConstant"); }
        }

        public ComboBoxAndTextBoxVm(SysParaModel sysConstant)
        {
            ThSysConstant = sysConstant;
            // A SecondValue of "Red" yields one item, and a null SecondValue throws.
            string[] s = ThSysConstant.SecondValue.Split(',');
            foreach (var item in s)
            {
                SCollection.Add(item);
            }
        }
    }
}
