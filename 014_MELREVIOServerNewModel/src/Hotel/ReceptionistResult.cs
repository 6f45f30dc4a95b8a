// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.ReceptionistResult，接待员业绩报表的一行），
// 按调用方（022 IHAccounts.SelectReceptionistTotal、041 HotelConnect、052 ReceptionistReport）用到的成员写出。
// ReceptionistReport 以 Convert.ToInt32 填两个计数。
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
        /// <summary>
        /// The counts are plain int, so a row always has a number, and a count that was never set
        /// reads as 0 rather than empty.
        /// </summary>
        private int _roomnum;
        private int _teamnum;

        /// <summary>
        /// Writes the same defaults the runtime would (null and two zeros) straight to the fields,
        /// so no notification fires.
        /// </summary>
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
                // Notifies on every set, even when the value is unchanged; no dirty flag is kept.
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
