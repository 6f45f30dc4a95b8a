// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.YDBillSettings），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 账单设置（打印内容模板）
    /// </summary>
    [Serializable]
    public class YDBillSettings : BaseViewModel
    {
        /// <summary>
        /// Content and PrintContent are two separate strings. Setting one neither changes nor
        /// notifies the other.
        /// </summary>
        private string _content;
        public string Content
        {
            get { return _content; }
            set { _content = value; RaisePropertyChanged("Content"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private string _printContent;
        public string PrintContent
        {
            get { return _printContent; }
            set { _printContent = value; RaisePropertyChanged("PrintContent"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// SortNumber is int? and may be null, so code that orders by it must decide explicitly
        /// where nulls go.
        /// </summary>
        private int? _sortNumber;
        public int? SortNumber
        {
            get { return _sortNumber; }
            set { _sortNumber = value; RaisePropertyChanged("SortNumber"); }
        }

        /// <summary>
        /// State is a non-nullable int, so a fresh instance reads 0 rather than null, unlike the
        /// nullable Id and SortNumber.
        /// </summary>
        private int _state;
        public int State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; RaisePropertyChanged("Title"); }
        }

        /// <summary>
        /// WhereSietCode is a separate string from SiteCode. Neither setter copies into the other,
        /// so both must be set wherever both are needed.
        /// </summary>
        private string _whereSietCode;
        public string WhereSietCode
        {
            get { return _whereSietCode; }
            // As in every setter here, the field is written before RaisePropertyChanged runs, so
            // handlers see the new value.
            set { _whereSietCode = value; RaisePropertyChanged("WhereSietCode"); }
        }
    }
}
