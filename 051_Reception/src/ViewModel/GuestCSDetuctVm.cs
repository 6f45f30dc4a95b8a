/*
 * Loads, for one order, the main and accompanying guest rows from SearchCheckInUGuestInfo and
 * exposes them, with three decimal amounts, as bindable properties. Init does all the loading and
 * is public, so it can be run again for another order; it sets MainGuest, TogetherGuest and
 * DetuctStorageTime, while MainGuestCS and TogetherCS are not set anywhere in this class.
 */
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Reception.ViewModel
{
  public  class GuestCSDetuctVm:BaseViewModel
    {
        private TUGuest _mainGuest;
        private TUGuest _togetherGuest;

        private decimal _MainGuestCS;
        private decimal _TogetherCS;
        private decimal _DetuctStorageTime;
        public GuestCSDetuctVm(string orderNo, decimal cs)
        {
            Init(orderNo, cs);
        }

        public void Init(string orderNo, decimal cs)
        {

            // The query is keyed by the column name "OrderNo" in a Hashtable; the second search
            // argument is passed as null.
            var hh = new Hashtable();
            hh.Add("OrderNo",orderNo);
            var comp = ServiceConnect.UserConnect.SearchCheckInUGuestInfo(hh, null);//查询顾客自动入账信息

            // MainGuest comes from the first row whose flag equals "", and TogetherGuest from the
            // first row flagged "同来", or null when there is none. First throws InvalidOperationException when no main row matches.
            MainGuest = comp.List.Where(p => p["flag"] == "").First().TuGuest;
            TogetherGuest = comp.List.Any(p => p["flag"] == "同来") ? comp.List.First(p => p["flag"] == "同来").TuGuest : null;

            var acclist = ServiceConnect.AutoChargingConnect.GetAutoChargingAccount(orderNo,Common.User.GetUser().HotelCode);

            // DetuctStorageTime takes the cs argument unchanged; nothing is computed from it.
            DetuctStorageTime = cs;
        }


        public TUGuest MainGuest
        {
            get { return _mainGuest; }
            set
            {
                _mainGuest = value;
                RaisePropertyChanged("MainGuest");
            }
        }

        public TUGuest TogetherGuest
        {
            get { return _togetherGuest; }
            set
            {
                _togetherGuest = value;
                RaisePropertyChanged("TogetherGuest");
            }
        }

        public decimal MainGuestCS
        {
            get { return _MainGuestCS; }
            set
            {
                _MainGuestCS = value;
                RaisePropertyChanged("MainGuestCS");
            }
        }

        public decimal TogetherCS
        {
            get { return _TogetherCS; }
            set
            {
                _TogetherCS = value;
                RaisePropertyChanged("TogetherCS");
            }
        }

        public decimal DetuctStorageTime
        {
            get { return _DetuctStorageTime; }
            set
            {
                _DetuctStorageTime = value;
                RaisePropertyChanged("DetuctStorageTime");
            }
        }
    }
}
