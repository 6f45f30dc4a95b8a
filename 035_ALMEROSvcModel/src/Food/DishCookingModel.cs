// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.DishCookingModel），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 做法
    /// </summary>
    [Serializable]
    public class DishCookingModel : BaseViewModel
    {
        /// <summary>
        /// Each scalar property stores its value and calls RaisePropertyChanged with its own name.
        /// The class adds no defaults or checks.
        /// </summary>
        private string _cookCode;
        public string CookCode
        {
            get { return _cookCode; }
            set { _cookCode = value; RaisePropertyChanged("CookCode"); }
        }

        /// <summary>
        /// CookDishAmount is int? and is not derived from DishCookDetailList; it holds only what
        /// was assigned.
        /// </summary>
        private int? _cookDishAmount;
        public int? CookDishAmount
        {
            get { return _cookDishAmount; }
            set { _cookDishAmount = value; RaisePropertyChanged("CookDishAmount"); }
        }

        private string _cookName;
        public string CookName
        {
            get { return _cookName; }
            set { _cookName = value; RaisePropertyChanged("CookName"); }
        }

        private string _cookNumber;
        public string CookNumber
        {
            get { return _cookNumber; }
            set { _cookNumber = value; RaisePropertyChanged("CookNumber"); }
        }

        /// <summary>
        /// CookTypeCode is a plain string, and nothing here checks it against a
        /// DishCookTypeModel.TypeCode.
        /// </summary>
        private string _cookTypeCode;
        public string CookTypeCode
        {
            get { return _cookTypeCode; }
            set { _cookTypeCode = value; RaisePropertyChanged("CookTypeCode"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        /// <summary>
        /// DishCookDetailList is a List, which raises no change events of its own. Adding, removing
        /// or editing items leaves bindings unaware, and only assigning a new list raises the
        /// DishCookDetailList notification.
        /// </summary>
        private List<DishCookingDetailModel> _dishCookDetailList;
        /// <summary>
        /// The list starts as null, so code that adds details must create or assign a list first.
        /// </summary>
        public List<DishCookingDetailModel> DishCookDetailList
        {
            get { return _dishCookDetailList; }
            // The setter stores the list reference it receives, so the caller and this model share
            // one list, and changes made through either are seen by both.
            set { _dishCookDetailList = value; RaisePropertyChanged("DishCookDetailList"); }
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

        /// <summary>
        /// State is int? here, unlike the non-nullable int State on YDBillSettings.
        /// </summary>
        private int? _state;
        public int? State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }

        /// <summary>
        /// WhereSietCode is kept alongside SiteCode with no link between them.
        /// </summary>
        private string _whereSietCode;
        public string WhereSietCode
        {
            get { return _whereSietCode; }
            set { _whereSietCode = value; RaisePropertyChanged("WhereSietCode"); }
        }
    }
}
