// 补写：首次提交缺少此类（MELREVIO.Server.Models.Depot.TWAllotDetail，调拨明细），按调用方（022 IWAllotDetailService 与 IWStoreAllotService、
// 015 AllotDetailClient（派生自它）、007 AllotDetailViewModel）用到的成员写出；GoodsNum 与 TwGoodsInDetail.GoodsNum 一样为 double?。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 调拨明细: one goods line (GoodsCode, GoodsNum) of the transfer AllotCode. Setters record changes
    /// in _isChanged; AllotDetailViewModel copies IsChanged from the client line it saves.
    /// </summary>
    [Serializable]
    public class TWAllotDetail : BaseViewModel
    {
        private bool _isChanged;
        private long? _id;
        private string _hotel_code;
        private string _allot_code;
        private string _goods_code;
        private double? _goods_num;

        public TWAllotDetail()
        {
            _id = null;
            _hotel_code = null;
            _allot_code = null;
            _goods_code = null;
            _goods_num = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>调拨单号</summary>
        public string AllotCode
        {
            get { return _allot_code; }
            set
            {
                _isChanged |= _allot_code != value;
                _allot_code = value;
                RaisePropertyChanged("AllotCode");
            }
        }

        /// <summary>货品编码</summary>
        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                _isChanged |= _goods_code != value;
                _goods_code = value;
                RaisePropertyChanged("GoodsCode");
            }
        }

        /// <summary>数量</summary>
        public double? GoodsNum
        {
            get { return _goods_num; }
            set
            {
                _isChanged |= _goods_num != value;
                _goods_num = value;
                RaisePropertyChanged("GoodsNum");
            }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
            // Writable: callers copy the flag from the client row they save.
            set { _isChanged = value; }
        }
    }
}
