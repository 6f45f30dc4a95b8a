// 补写：首次提交缺少此类（ALMERO.SvcModel.Hotel.UnitSumAccModel），成员按调用方（022、044）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Hotel
{
    /// <summary>
    /// 单位账务汇总
    /// </summary>
    [Serializable]
    public class UnitSumAccModel : BaseViewModel
    {
        /// <summary>
        /// Ali, Wxin, Xj, Yhk and Yskye are nullable decimals stored exactly as the caller sets
        /// them; the class computes none of them from the others.
        /// </summary>
        private decimal? _ali;
        public decimal? Ali
        {
            get { return _ali; }
            set { _ali = value; RaisePropertyChanged("Ali"); }
        }

        private string _archivesNo;
        public string ArchivesNo
        {
            get { return _archivesNo; }
            set { _archivesNo = value; RaisePropertyChanged("ArchivesNo"); }
        }

        /// <summary>
        /// Dwgzsy is a string, unlike the decimal fields beside it, so it cannot take part in
        /// decimal arithmetic without being parsed first.
        /// </summary>
        private string _dwgzsy;
        public string Dwgzsy
        {
            get { return _dwgzsy; }
            set { _dwgzsy = value; RaisePropertyChanged("Dwgzsy"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// UnitAttachAmount is an int?, so it holds whole numbers only and reads null until set.
        /// </summary>
        private int? _unitAttachAmount;
        public int? UnitAttachAmount
        {
            get { return _unitAttachAmount; }
            set { _unitAttachAmount = value; RaisePropertyChanged("UnitAttachAmount"); }
        }

        private decimal? _wxin;
        public decimal? Wxin
        {
            get { return _wxin; }
            set { _wxin = value; RaisePropertyChanged("Wxin"); }
        }

        /// <summary>
        /// Lifted addition over these fields yields null if any operand is null: an Xj of 100m plus
        /// a null Yhk gives null, not 100m.
        /// </summary>
        private decimal? _xj;
        public decimal? Xj
        {
            get { return _xj; }
            set { _xj = value; RaisePropertyChanged("Xj"); }
        }

        private decimal? _yhk;
        public decimal? Yhk
        {
            get { return _yhk; }
            set { _yhk = value; RaisePropertyChanged("Yhk"); }
        }

        private decimal? _yskye;
        public decimal? Yskye
        {
            get { return _yskye; }
            set { _yskye = value; RaisePropertyChanged("Yskye"); }
        }

        /// <summary>
        /// isEditable is a non-nullable bool, so a new instance reads false until set. Its setter
        /// raises the lowercase literal "isEditable", matching the property's spelling.
        /// </summary>
        private bool _isEditable;
        public bool isEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; RaisePropertyChanged("isEditable"); }
        }
    }
}
