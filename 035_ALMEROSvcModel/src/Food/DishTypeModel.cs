// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.DishTypeModel），成员按调用方（009、018、020、022、027、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 菜品分类
    /// </summary>
    [Serializable]
    public class DishTypeModel : BaseViewModel
    {
        /// <summary>
        /// Each property has the same shape: a backing field, a plain getter, and a setter that
        /// stores the value and calls RaisePropertyChanged with a literal name. There is no
        /// equality check, and the literal must be edited by hand if a property is renamed.
        /// </summary>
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

        /// <summary>
        /// IsDelete is short? here but int? in DishModel. Assigning this value to DishModel is
        /// implicit; going the other way needs an explicit cast.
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

        /// <summary>
        /// ParentCode is a free string. Nothing here checks that it matches another instance's
        /// TypeCode, or stops an instance from naming its own TypeCode, so code that walks parents
        /// must handle a missing parent and a loop.
        /// </summary>
        private string _parentCode;
        public string ParentCode
        {
            get { return _parentCode; }
            set { _parentCode = value; RaisePropertyChanged("ParentCode"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// SerialNo is nullable. Sorting with the default comparer, for example LINQ OrderBy, puts
        /// null entries before 0.
        /// </summary>
        private int? _serialNo;
        public int? SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; RaisePropertyChanged("SerialNo"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// TypeCode, TypeNumber and TypeName are three independent strings. Setting one does not
        /// change the others.
        /// </summary>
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

        private string _typeNumber;
        public string TypeNumber
        {
            get { return _typeNumber; }
            set { _typeNumber = value; RaisePropertyChanged("TypeNumber"); }
        }

        private string _whereSietCode;
        public string WhereSietCode
        {
            get { return _whereSietCode; }
            set { _whereSietCode = value; RaisePropertyChanged("WhereSietCode"); }
        }

        private string _whereTypeCode;
        public string WhereTypeCode
        {
            get { return _whereTypeCode; }
            set { _whereTypeCode = value; RaisePropertyChanged("WhereTypeCode"); }
        }
    }
}
