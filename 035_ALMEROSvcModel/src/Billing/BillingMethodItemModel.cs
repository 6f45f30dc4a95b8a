// 补写：首次提交缺少此类（ALMERO.SvcModel.Billing.BillingMethodItemModel），成员按调用方（009、018、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Billing
{
    /// <summary>
    /// 计费方式条目（计费方式查询结果的一行）
    /// </summary>
    [Serializable]
    public class BillingMethodItemModel : BaseViewModel
    {
        // 补写：首次提交缺少以下成员，按调用方（018 BillingMethodManageVM 的计费方式列表）写出；Type 取 1-5（按小时、包段、包场、分钟、分段计费），Most 以分计，Area 是区域代码
        private string _name;
        /// <summary>
        /// Each setter calls RaisePropertyChanged with the property name as a literal string on
        /// every assignment, even of an equal value. Renaming a property means renaming that string
        /// too, or the notification names a property that no longer exists.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("Code"); }
        }

        /// <summary>
        /// Type and Most are nullable, so null is a state of its own, apart from any code or
        /// amount.
        /// </summary>
        private short? _type;
        public short? Type
        {
            get { return _type; }
            set { _type = value; RaisePropertyChanged("Type"); }
        }

        private int? _most;
        public int? Most
        {
            get { return _most; }
            set { _most = value; RaisePropertyChanged("Most"); }
        }

        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// The setters accept any value, and nothing keeps EndTime after BeginTime.
        /// </summary>
        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        /// <summary>
        /// The setter stores the given list reference. Adding to or removing from that list later
        /// raises no notification; only assigning a new list does.
        /// </summary>
        private List<string> _area;
        public List<string> Area
        {
            get { return _area; }
            set { _area = value; RaisePropertyChanged("Area"); }
        }

        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        /// <summary>
        /// Spelled Creator here and Creater in YDBillingMethod, so a search for one spelling misses
        /// the other.
        /// </summary>
        private string _creator;
        public string Creator
        {
            get { return _creator; }
            set { _creator = value; RaisePropertyChanged("Creator"); }
        }

        /// <summary>
        /// HotelCode and SiteCode are plain strings with no format check.
        /// </summary>
        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}
