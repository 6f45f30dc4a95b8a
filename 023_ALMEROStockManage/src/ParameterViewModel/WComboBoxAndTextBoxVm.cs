/*
 * Option list and current choice for a parameter edited by a combo box with a text box. The
 * constructor turns the comma-separated SecondValue into SCollection entries. The selection is
 * mirrored into the shared model's FirstValue, with FirstValue shown until the user makes a pick.
 */
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using System;
using System.Collections.ObjectModel;

namespace ALMERO.StockManage.ParameterViewModel
{
    public class WComboBoxAndTextBoxVm : BaseViewModel
    {
        private ObservableCollection<string> _sCollection;
        private string _selectString;
        private StockSysParaModel _thSysConstant;

        public WComboBoxAndTextBoxVm(StockSysParaModel sysConstant)
        {
            this.ThSysConstant = sysConstant;
            // One entry per comma-separated piece, including empty pieces. For example, "X,Y"
            // gives two entries. A null SecondValue throws.
            foreach (var item in this.ThSysConstant.SecondValue.Split(','))
            {
                this.SCollection.Add(item);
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

        public string SelectString
        {
            get {
                // A null or empty selection falls back to the saved FirstValue, so the bound
                // control starts on the stored choice.
                if (String.IsNullOrEmpty(_selectString))
                {
                    return this.ThSysConstant.FirstValue;
                }
                return _selectString; }
            set
            {
                _selectString = value;
                RaisePropertyChanged("SelectString");
                // The comparison goes through the getter. Clearing the selection therefore makes
                // both sides equal, and the stored value stays. Any non-empty new value that
                // differs replaces FirstValue.
                if (this.ThSysConstant.FirstValue != this.SelectString)
                {
                    this.ThSysConstant.FirstValue = this.SelectString;
                }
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
