/*
 * Drop-down editor for a parameter whose options come from SecondValue as a comma-separated list.
 * The chosen option is held in FirstValue. The constructor fills SCollection once. SelectString
 * falls back to the stored FirstValue until the user picks something, and each new pick is copied
 * back into the shared parameter model.
 */
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using System;
using System.Collections.ObjectModel;

namespace ALMERO.StockManage.ParameterViewModel
{
    public class WComBoxVm : BaseViewModel
    {
        private string _selectString;
        private ObservableCollection<string> _sCollection;
        private StockSysParaModel _thSysConstant;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="sysPara"></param>
        public WComBoxVm(StockSysParaModel sysPara)
        {
            ThSysConstant = sysPara;
            // Split keeps empty entries, so "A,,B" yields three options, the middle one empty. A
            // null SecondValue throws here.
            foreach (var item in ThSysConstant.SecondValue.Split(','))
            {
                SCollection.Add(item);
            }
        }

        public string SelectString
        {
            get
            {
                // Before any selection, or after it is cleared to null or empty, the getter
                // reports the stored FirstValue, so the box shows the saved choice.
                if (String.IsNullOrEmpty(_selectString))
                {
                    return ThSysConstant.FirstValue;
                }
                return _selectString;
            }
            set
            {
                _selectString = value;
                RaisePropertyChanged("SelectString");
                // Reads back through the getter, so setting null or empty compares FirstValue with
                // itself and leaves it unchanged. Setting "B" while FirstValue is "A" stores "B".
                if (ThSysConstant.FirstValue != SelectString)
                {
                    ThSysConstant.FirstValue = SelectString;
                }
            }
        }

        public ObservableCollection<string> SCollection
        {
            get { return _sCollection ?? (_sCollection = new ObservableCollection<string>()); }
            set
            {
                _sCollection = value;
                RaisePropertyChanged("SCollection");
            }
        }

        public StockSysParaModel ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }
    }
}
