// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.CheckInTuGuestInfoRptModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 在住客人信息报表查询条件与结果
    /// </summary>
    [Serializable]
    public class CheckInTuGuestInfoRptModel : BaseViewModel
    {
        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// RoomNo is a string rather than a number, so leading zeros and letters survive as given.
        /// Like HotelCode, it defaults to null until set.
        /// </summary>
        private string _roomNo;
        public string RoomNo
        {
            get { return _roomNo; }
            set { _roomNo = value; RaisePropertyChanged("RoomNo"); }
        }
    }
}
