// Stand-in: ReceptionistResult (接待员业绩报表的一行) was missing from the first commit. Written from its
// callers (022 IHAccounts.SelectReceptionistTotal, 041 HotelConnect, 052 ReceptionistReport) with
// the members they use; ReceptionistReport fills the two counts with Convert.ToInt32.
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// One receptionist's rooms and team rooms over the report period.
    /// </summary>
    [Serializable]
    public class ReceptionistResult : BaseViewModel
    {
        private string _receptionist;
        private int _roomnum;
        private int _teamnum;

        public ReceptionistResult()
        {
            _receptionist = null;
            _roomnum = default(int);
            _teamnum = default(int);
        }

        public string Receptionist
        {
            get { return _receptionist; }
            set
            {
                _receptionist = value;
                RaisePropertyChanged("Receptionist");
            }
        }

        /// <summary>散客房数</summary>
        public int Roomnum
        {
            get { return _roomnum; }
            set
            {
                _roomnum = value;
                RaisePropertyChanged("Roomnum");
            }
        }

        /// <summary>团队房数</summary>
        public int Teamnum
        {
            get { return _teamnum; }
            set
            {
                _teamnum = value;
                RaisePropertyChanged("Teamnum");
            }
        }
    }
}
