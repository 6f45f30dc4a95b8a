// 补写：首次提交缺少此类（ALMERO.SvcModel.Hotel.OrderModel），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Hotel
{
    /// <summary>
    /// 客房在住订单（挂房账时选房用）
    /// </summary>
    [Serializable]
    public class OrderModel : BaseViewModel
    {
        /// <summary>
        /// ArchivesNo, OrderNo and RoomNo are strings, so they keep leading zeros and compare as
        /// text; for example, "10" sorts before "9".
        /// </summary>
        private string _archivesNo;
        public string ArchivesNo
        {
            get { return _archivesNo; }
            set { _archivesNo = value; RaisePropertyChanged("ArchivesNo"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// Id is a nullable long and reads null until assigned.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// Name is independent of the other fields, and nothing in this class derives it.
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private string _roomNo;
        public string RoomNo
        {
            get { return _roomNo; }
            set { _roomNo = value; RaisePropertyChanged("RoomNo"); }
        }

        /// <summary>
        /// Ye is a nullable decimal, so a null Ye is distinct from 0. Lifted comparisons such as Ye
        /// &gt; 0 return false when Ye is null.
        /// </summary>
        private decimal? _ye;
        public decimal? Ye
        {
            get { return _ye; }
            set { _ye = value; RaisePropertyChanged("Ye"); }
        }
    }
}
