// 补写：首次提交缺少此类（ALMERO.SvcModel.User.CopyOrderDishes），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 复制到其它餐台的点菜（含菜谱出菜的明细）
    /// </summary>
    [Serializable]
    public class CopyOrderDishes : BaseViewModel
    {
        /// <summary>
        /// Describes one dish line through nullable numeric fields and string codes and names, plus
        /// a check flag and a list of child lines of the same type. MenuDetailList makes the shape
        /// recursive, so a line can hold sub-lines that in turn hold their own sub-lines. Every
        /// setter stores the value first and then calls RaisePropertyChanged with a literal name.
        /// </summary>
        private int? _amount;
        public int? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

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

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// IsGroup is int?, so null, 0 and other numbers are all distinct; the class gives none of
        /// them a meaning.
        /// </summary>
        private int? _isGroup;
        public int? IsGroup
        {
            get { return _isGroup; }
            set { _isGroup = value; RaisePropertyChanged("IsGroup"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        /// <summary>
        /// Price is decimal? while Amount is int?, so Amount 3 at Price 12.50 gives the decimal
        /// 37.50; nothing here computes or stores that product.
        /// </summary>
        private decimal? _price;
        public decimal? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        private int? _selloutNum;
        public int? SelloutNum
        {
            get { return _selloutNum; }
            set { _selloutNum = value; RaisePropertyChanged("SelloutNum"); }
        }

        private string _typeCode;
        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; RaisePropertyChanged("TypeCode"); }
        }

        private string _typeName;
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; RaisePropertyChanged("TypeName"); }
        }

        private string _unitTitle;
        public string UnitTitle
        {
            get { return _unitTitle; }
            set { _unitTitle = value; RaisePropertyChanged("UnitTitle"); }
        }

        /// <summary>
        /// MenuDetailList starts as null, so code walking nested lines must treat null as having no
        /// children. Adding to an existing list raises nothing through this setter.
        /// </summary>
        private List<CopyOrderDishes> _menuDetailList;
        public List<CopyOrderDishes> MenuDetailList
        {
            get { return _menuDetailList; }
            set { _menuDetailList = value; RaisePropertyChanged("MenuDetailList"); }
        }

        // 补写：首次提交缺少勾选状态，按调用方（027 CopyDishToTable 的勾选列，010 CheckDataGrid 读写 IsChecked）写出。
        private bool _isChecked;
        /// <summary>
        /// IsChecked is a non-nullable bool that starts as false, and setting it on a parent line
        /// does not change any entry in MenuDetailList.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }
    }
}
