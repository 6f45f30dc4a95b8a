/*
 * Shows a list of goods warnings handed in by the creator and offers one command to open the
 * detailed inventory warning view. LookDetailCommand broadcasts two string messages through the
 * default Messenger: first a request to show the detail view, then a request to close this hint.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ViewModel
{
    public class InventoryWarningHintVM : BaseViewModel
    {
        /// <summary>
        /// The collection is kept by reference, so later changes to it by the creator appear in the
        /// bound list.
        /// </summary>
        public InventoryWarningHintVM(ObservableCollection<GoodsWarningModel> goodsList)
        {
            GoodsList = goodsList;
        }

        #region Property
        private RelayCommand _lookDetailCommand;

        private ObservableCollection<GoodsWarningModel> _goodsList;

        private GoodsWarningModel _selectedGoodsItem;
        #endregion

        #region ICommand

        public ICommand LookDetailCommand
        {
            get { return _lookDetailCommand ?? (_lookDetailCommand = new RelayCommand(parm => LookDetailCommandFunc())); }
        }

        private void LookDetailCommandFunc()
        {
            // The messages go out in this order: the show request first, then the close request.
            Messenger.Default.Send("ShowInventoryWarning");
            Messenger.Default.Send("InventoryWarningHintClose");
        }

        #endregion

        #region Get/Set

        public ObservableCollection<GoodsWarningModel> GoodsList
        {
            get { return _goodsList ?? (_goodsList = new ObservableCollection<GoodsWarningModel>()); }
            set { _goodsList = value; RaisePropertyChanged("GoodsList"); }
        }

        public GoodsWarningModel SelectedGoodsItem
        {
            get { return _selectedGoodsItem; }
            set { _selectedGoodsItem = value; RaisePropertyChanged("SelectedGoodsItem"); }
        }

        #endregion
    }
}
