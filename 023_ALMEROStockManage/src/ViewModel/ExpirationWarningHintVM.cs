/*
 * Holds the list shown in the expiry-warning hint. On "look detail", it broadcasts two string
 * messages through the MVVM Light default messenger: first "ShowExpirationWarning", then
 * "ExpirationWarningHintClose". Recipients registered for string messages can use them to open the
 * detail view and close this hint. The list is passed in at construction, and nothing here reloads
 * it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.View;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.View;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;

namespace ALMERO.StockManage.ViewModel
{
    public class ExpirationWarningHintVM : BaseViewModel
    {
        /// <summary>
        /// 查看详情
        /// </summary>
        private RelayCommand _lookDetailCommand;
        /// <summary>
        /// 临期预警列表
        /// </summary>
        private ObservableCollection<ExpirationWarningModel> _goodsList;
        /// <summary>
        /// 选择的临期预警
        /// </summary>
        private ExpirationWarningModel _selectedGoodsItem;


        /// <summary>
        /// A null list is stored as given, but the getter then replaces it with an empty
        /// collection, so bindings never see null.
        /// </summary>
        public ExpirationWarningHintVM(ObservableCollection<ExpirationWarningModel> goodslist)
        {
            this.GoodsList = goodslist;
        }
        /// <summary>
        /// 查看详情
        /// </summary>
        public ICommand LookDetailCommand
        {
            get
            {
                return _lookDetailCommand ?? (_lookDetailCommand = new RelayCommand((parm) =>
                { LookDetailCommandFunc(); }));
            }
        }

        private void LookDetailCommandFunc()
        {
            // The detail request is sent before the close request; both are plain strings, so
            // every recipient registered for string messages receives both.
            Messenger.Default.Send("ShowExpirationWarning");
            Messenger.Default.Send("ExpirationWarningHintClose");
        }
        /// <summary>
        /// 临期预警列表
        /// </summary>
        public ObservableCollection<ExpirationWarningModel> GoodsList
        {
            get
            {
                return _goodsList ?? (_goodsList =
                  new ObservableCollection<ExpirationWarningModel>());
            }
            set
            {
                _goodsList = value;
                this.RaisePropertyChanged("GoodsList");
            }
        }
        /// <summary>
        /// 选择的临期预警
        /// </summary>
        public ExpirationWarningModel SelectedGoodsItem
        {
            get { return _selectedGoodsItem; }
            set
            {
                _selectedGoodsItem = value;
                this.RaisePropertyChanged("SelectedGoodsItem");
            }
        }
    }
}
