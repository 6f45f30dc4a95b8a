// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.TableModel），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 餐桌
    /// </summary>
    [Serializable]
    public class TableModel : BaseViewModel
    {
        /// <summary>
        /// As in the other models here, each property pairs a private field with a setter that
        /// stores the value and then calls RaisePropertyChanged under the property's own name, with
        /// no check for an unchanged value.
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

        private string _inTableCode;
        public string InTableCode
        {
            get { return _inTableCode; }
            set { _inTableCode = value; RaisePropertyChanged("InTableCode"); }
        }

        /// <summary>
        /// IsDelete is short? here, whereas BaseDishInfoModel uses int? for its IsDelete, so values
        /// moved between them need a cast.
        /// </summary>
        private short? _isDelete;
        public short? IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        /// <summary>
        /// IsWipe is int? in both this class and TableStateModel, so it can be copied across
        /// without conversion.
        /// </summary>
        private int? _isWipe;
        public int? IsWipe
        {
            get { return _isWipe; }
            set { _isWipe = value; RaisePropertyChanged("IsWipe"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        /// <summary>
        /// PeopleNum is nullable, so an unset table reads null, not 0.
        /// </summary>
        private int? _peopleNum;
        public int? PeopleNum
        {
            get { return _peopleNum; }
            set { _peopleNum = value; RaisePropertyChanged("PeopleNum"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private string _tableAreaCode;
        public string TableAreaCode
        {
            get { return _tableAreaCode; }
            set { _tableAreaCode = value; RaisePropertyChanged("TableAreaCode"); }
        }

        /// <summary>
        /// TableCode, TableNo, TableNumber and InTableCode are separate strings. The class does not
        /// derive one from another or keep them in step.
        /// </summary>
        private string _tableCode;
        public string TableCode
        {
            get { return _tableCode; }
            set { _tableCode = value; RaisePropertyChanged("TableCode"); }
        }

        private string _tableName;
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; RaisePropertyChanged("TableName"); }
        }

        private string _tableNo;
        public string TableNo
        {
            get { return _tableNo; }
            set { _tableNo = value; RaisePropertyChanged("TableNo"); }
        }

        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        /// <summary>
        /// TableState is a non-nullable short, so a new instance starts at 0 and can never be null.
        /// TableStateModel.ShowTableState is short? and may be null.
        /// </summary>
        private short _tableState;
        public short TableState
        {
            get { return _tableState; }
            set { _tableState = value; RaisePropertyChanged("TableState"); }
        }

        // 补写：首次提交缺少勾选状态，按调用方（027 SelectTable 的勾选列，010 CheckDataGrid 读写 IsChecked）写出。
        private bool _isChecked;
        /// <summary>
        /// IsChecked is a plain bool that starts as false. Its setter raises the notification like
        /// the others, so a binding that listens for the change sees each toggle.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            // Because the class is [Serializable], its private fields, this one included, travel
            // with a serialized instance, so a checked state set before serialization is kept.
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }
    }
}
