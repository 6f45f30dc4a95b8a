// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.NationInfo，民族），按调用方（019 CommonFun.InitNation、003 CheckInNewVM、
// 039 GuestCheckInfoVm 与 MoreGuestInfoViewModel，它们都引入这个命名空间）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 民族: one entry of the nation list; NationId is what TUGuest.Nation stores.
    /// </summary>
    [Serializable]
    public class NationInfo : BaseViewModel
    {
        private string _nation_id;
        private string _nation;

        public NationInfo()
        {
            _nation_id = null;
            _nation = null;
        }

        public string NationId
        {
            get { return _nation_id; }
            set
            {
                _nation_id = value;
                RaisePropertyChanged("NationId");
            }
        }

        public string Nation
        {
            get { return _nation; }
            set
            {
                _nation = value;
                RaisePropertyChanged("Nation");
            }
        }
    }
}
