// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.MiniProgramDataModel），成员按调用方（009、018、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 小程序码数据
    /// </summary>
    [Serializable]
    public class MiniProgramDataModel : BaseViewModel
    {
        // 补写：首次提交缺少以下成员，按调用方（018 MiniProgramDownLoad：客房传酒店代码与房号，营业点传桌台）写出
        private string _hotelCode;
        /// <summary>
        /// Carries the location identifiers for a mini-program code as six independent strings.
        /// Each setter calls RaisePropertyChanged with its own name after storing the value.
        /// </summary>
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// SiteCode stays null unless assigned; nothing here fills it in from HotelCode.
        /// </summary>
        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// TableCode and TableNumber, like RoomCode and RoomNo, are separate fields, and setting
        /// one leaves the other unchanged.
        /// </summary>
        private string _tableCode;
        public string TableCode
        {
            get { return _tableCode; }
            set { _tableCode = value; RaisePropertyChanged("TableCode"); }
        }

        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        /// <summary>
        /// No check keeps the room and table fields exclusive, so an instance can carry both.
        /// </summary>
        private string _roomNo;
        public string RoomNo
        {
            get { return _roomNo; }
            set { _roomNo = value; RaisePropertyChanged("RoomNo"); }
        }

        private string _roomCode;
        public string RoomCode
        {
            get { return _roomCode; }
            set { _roomCode = value; RaisePropertyChanged("RoomCode"); }
        }
    }
}
