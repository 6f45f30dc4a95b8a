// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.BaseDishInfoModel），成员按调用方（009、018、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 菜品基本信息（选菜列表用）；价格以分计
    /// </summary>
    [Serializable]
    public class BaseDishInfoModel : BaseViewModel
    {
        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        /// <summary>
        /// IsDelete and IsHitShelve are int? here, unlike the short? IsDelete used by TableModel,
        /// YDGroupDinner and DishCookTypeModel.
        /// </summary>
        private int? _isDelete;
        public int? IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        private int? _isHitShelve;
        public int? IsHitShelve
        {
            get { return _isHitShelve; }
            set { _isHitShelve = value; RaisePropertyChanged("IsHitShelve"); }
        }

        /// <summary>
        /// MemberPrice and Price are separate nullable ints. Neither is computed from the other,
        /// and either can be null on its own.
        /// </summary>
        private int? _memberPrice;
        public int? MemberPrice
        {
            get { return _memberPrice; }
            set { _memberPrice = value; RaisePropertyChanged("MemberPrice"); }
        }

        /// <summary>
        /// Because prices here are integers, they cannot carry a fractional part; a value such as
        /// 1250 is stored exactly as 1250.
        /// </summary>
        private int? _price;
        public int? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        /// <summary>
        /// ShortName is independent of DishName, and setting DishName does not fill it in.
        /// </summary>
        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; RaisePropertyChanged("ShortName"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private string _unitTitle;
        public string UnitTitle
        {
            get { return _unitTitle; }
            set { _unitTitle = value; RaisePropertyChanged("UnitTitle"); }
        }

        // 补写：首次提交缺少以下成员，按调用方（018 BatchUploadVM 以图片文件名比对菜品编号）写出
        private string _dishNumber;
        /// <summary>
        /// DishNumber is a plain string separate from DishCode. Any comparison against it, such as
        /// matching a file name, is done by the caller, and the property applies no trimming or
        /// case folding.
        /// </summary>
        public string DishNumber
        {
            get { return _dishNumber; }
            // It uses the same store-then-notify pattern as the rest, with the literal name
            // DishNumber.
            set { _dishNumber = value; RaisePropertyChanged("DishNumber"); }
        }
    }
}
