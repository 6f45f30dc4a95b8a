/*
 * Supplies the hotels the current user may switch to and the selected hotel for a hotel-change
 * view. The hotel list is loaded once, on its first read.
 */
using System;
using System.Linq;
using Common.ViewModelBase;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Client.Main.ViewModel
{
    public class ChangeHotelViewModel : BaseViewModel
    {
        private bool flag;
        public ChangeHotelViewModel()
        {
        }

        /// <summary>
        /// Wraps the flag field and raises the change under the name "_Flag", which bindings must
        /// use.
        /// </summary>
        public bool _Flag
        {
            get { return flag; }
            set
            {
                flag = value;
                RaisePropertyChanged("_Flag");
            }
        }
        ObservableCollection<THHotel> _thhotels;
        /// <summary>
        /// On first read it fetches all hotels with an empty THHotel filter. It keeps those whose
        /// HotelCode equals the code of any hotel in the current user's HHotels, then caches the
        /// result. The setter replaces the cache.
        /// </summary>
        public ObservableCollection<THHotel> _thHotels
        {
            get
            {
                if (_thhotels == null)
                {
                    _thhotels = new ObservableCollection<THHotel>();
                    foreach (var item in Services.ServiceConnect.HotelConnect.SearchHHotel(new THHotel()))
                    {
                        if (((THUser)Common.User.GetUser()).HHotels.FirstOrDefault(o => o.HotelCode.Equals(item.HotelCode)) != null)
                        {
                            // Adds through the property getter, which returns the same collection
                            // because the field was already set before the loop.
                            _thHotels.Add(item);
                        }
                    }
                }
                return _thhotels;
            }
            set
            {
                _thhotels = value;
                RaisePropertyChanged("_thHotels");
            }
        }

        THHotel _seelctthhotel;
        /// <summary>
        /// Never returns null. Until a hotel is chosen, a new empty THHotel stands in as the
        /// selection.
        /// </summary>
        public THHotel _SelectthHotel
        {
            get
            {
                if (_seelctthhotel == null)
                {
                    _seelctthhotel = new THHotel();
                }
                return _seelctthhotel;
            }
            set
            {
                _seelctthhotel = value;
                RaisePropertyChanged("_SelectthHotel");
            }
        }
    }
}
