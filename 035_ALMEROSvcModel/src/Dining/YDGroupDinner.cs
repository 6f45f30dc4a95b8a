// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.YDGroupDinner），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 团餐设置
    /// </summary>
    [Serializable]
    public class YDGroupDinner : BaseViewModel
    {
        /// <summary>
        /// AvgMoney is an int?, so it holds only whole numbers and reads null until assigned.
        /// </summary>
        private int? _avgMoney;
        public int? AvgMoney
        {
            get { return _avgMoney; }
            set { _avgMoney = value; RaisePropertyChanged("AvgMoney"); }
        }

        /// <summary>
        /// CreateTime and UpdateTime are nullable DateTime values with no default. The class never
        /// stamps them itself, so they stay null unless a caller or deserializer sets them.
        /// </summary>
        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        /// <summary>
        /// GroupCode and GroupName are independent strings. The class does not check that a code is
        /// present or unique.
        /// </summary>
        private string _groupCode;
        public string GroupCode
        {
            get { return _groupCode; }
            set { _groupCode = value; RaisePropertyChanged("GroupCode"); }
        }

        private string _groupName;
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; RaisePropertyChanged("GroupName"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// IsDelete is short?, which matches TableModel and DishCookTypeModel but not
        /// BaseDishInfoModel, where it is int?.
        /// </summary>
        private short? _isDelete;
        public short? IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private DateTime? _updateTime;
        public DateTime? UpdateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; RaisePropertyChanged("UpdateTime"); }
        }

        private string _whereSietCode;
        public string WhereSietCode
        {
            get { return _whereSietCode; }
            set { _whereSietCode = value; RaisePropertyChanged("WhereSietCode"); }
        }

        // 补写：首次提交缺少以下成员，按调用方（018 GroupDinnerSettingView 删除按钮的 CommandParameter，GroupDinnerSettingVM 以 long? 取用）写出
        private long? _id;
        /// <summary>
        /// Id is declared last but behaves like the other properties: it is a nullable long, null
        /// until set, and raises a change notification named Id on each assignment.
        /// </summary>
        public long? Id
        {
            get { return _id; }
            // A consumer reading this as long? must handle null before using it as a key.
            set { _id = value; RaisePropertyChanged("Id"); }
        }
    }
}
