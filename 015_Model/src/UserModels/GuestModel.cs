/*
 * Binds one guest record with its order history: TuGuest holds the guest, HistoryOrderObc the
 * history rows, and Page2 a DataPage over the same row type. Each getter creates its object on
 * first read, so none returns null, and each setter notifies bound views.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using MELREVIO.Server.Models.User;
using Model.Common;

namespace Model.UserModels
{
    public class GuestModel : ModelsBase
    {
        private TUGuest _tuGuest;

        public TUGuest TuGuest
        {
            get
            {
                // Creation on first read raises no notification; only the setter does.
                if (_tuGuest == null)
                {
                    _tuGuest = new TUGuest();
                }
                return _tuGuest;
            }
            set
            {
                _tuGuest = value;
                RaisePropertyChanged("TuGuest");
            }
        }

        private ObservableCollection<TUHistoryOrder> _historyOrderObc;

        /// <summary>
        /// 历史订单
        /// </summary>
        public ObservableCollection<TUHistoryOrder> HistoryOrderObc
        {
            get
            {
                if (_historyOrderObc == null)
                {
                    _historyOrderObc = new ObservableCollection<TUHistoryOrder>();
                }
                return _historyOrderObc;
            }
            set
            {
                _historyOrderObc = value;
                RaisePropertyChanged("HistoryOrderObc");
            }
        }

        /// <summary>
        /// A separate instance from HistoryOrderObc; filling one does not fill the other.
        /// </summary>
        private DataPage<TUHistoryOrder> _page2;
        public DataPage<TUHistoryOrder> Page2
        {
            get
            {
                if (_page2 == null)
                {
                    _page2 = new DataPage<TUHistoryOrder>();
                }
                return _page2;
            }
            set { _page2 = value; RaisePropertyChanged("Page2"); }
        }



    }
}
