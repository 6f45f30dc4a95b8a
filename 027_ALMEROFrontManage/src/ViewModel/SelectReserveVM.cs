/*
 * Lists the site's open reservations (State 0) for one calendar day and lets the user close the
 * picker. The constructor sets Time to now before calling Init, because Init builds the day range
 * from Time; Name and Mobile are still unset on this first query. SearchCom runs the same query
 * again with the current filters, and each run replaces ReserveList. ConfirmComm only sends the
 * close message and leaves SelectReserve as the user picked it.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using System;
using ALMERO.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.PageSplit;
using System.Windows.Input;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.User;
using ALMERO.Services;
using MELREVIO.Shared.Utils;

namespace ALMERO.FrontManage.ViewModel
{
    public class SelectReserveVM : BaseViewModel
    {
      
        private string _reserveNo;
        private ObservableCollection<YUReserve> _reserveList = new ObservableCollection<YUReserve>();

        private string _tableNumber;

        /// <summary>
        /// The stored reservation number and table number are not used by any shown member.
        /// </summary>
        public SelectReserveVM(string reserveNo,string tableNumber)
        {
            Time = DateTime.Now;
            _reserveNo = reserveNo;
            _tableNumber = tableNumber;
            Init();
        }
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged("Name"); }
        }

        private string _Mobile;

        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; RaisePropertyChanged("Mobile"); }
        }

        public ObservableCollection<YUReserve> ReserveList
        {
            get
            {
                return _reserveList;
            }
            set
            {
                _reserveList = value; RaisePropertyChanged("ReserveList");
            }
        }

        DateTime _Time;
        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; RaisePropertyChanged("Time"); }
        }

        #region 选中成员
        YUReserve _SelectReserve;
        public YUReserve SelectReserve
        {
            get
            {
                return _SelectReserve;
            }
            set
            {
                _SelectReserve = value; RaisePropertyChanged("SelectReserve");
            }
        }

        #endregion

        #region 查询
        public RelayCommand _SearchCom;
        public ICommand SearchCom
        {
            get
            {
                return _SearchCom ?? (_SearchCom = new RelayCommand(
                    param =>
                    {
                        searchCom();
                    }
                    ));
            }
        }

        private void searchCom()
        {
            Init();
        }
        #endregion

        public RelayCommand _ConfirmComm;
        public ICommand ConfirmComm
        {
            get
            {
                return _ConfirmComm ?? (_ConfirmComm = new RelayCommand(
                    param =>
                    {
                        comfirmCom();
                    }
                    ));
            }
        }

        private void comfirmCom()
        {
            // Sends the close message without checking that a reservation was selected.
            Messenger.Default.Send<string>("CloseSelectOpenReserveView");

        }

        void Init()
        {
            // The range covers the whole day of Time: for Time at 14:30 on a given day, BtTime is
            // that day at 00:00 and EndTime is the next day at 00:00.
            YUReserve model = new YUReserve() {HotelCode= User.GetSiteCode().HotelCode, SiteCode= User.GetSiteCode().SiteCode ,Name=Name,
                Mobile=Mobile, BtTime= Time.Date,State=0, EndTime= Time.AddDays(1).Date };
            DataPage<ALMERO.SvcModel.User.YUReserve> list = ServiceConnect.FrontConnect.SearchReserveForPage(model, null);
            // The page result's list replaces the collection, and the setter raises the change
            // notice.
            ReserveList = list.List;
        }
    }
}
