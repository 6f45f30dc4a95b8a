/*
 * Flat record that carries a time, an in-code, supplier and warehouse names and codes, an
 * operator, a department code, a hotel code and a creator, together with a goods title, a
 * quantity, a price, an amount and a rebate, on top of ModelsBase. It holds no logic: each setter
 * stores the value and calls the inherited RaisePropertyChanged with a string equal to the
 * property name. The constructor sets nothing, so strings start as null until assigned.
 */
using System;
using System.Data.Entity;
using MELREVIO.Server.Models.Depot;
using System.Linq.Expressions;

namespace Model
{
    public class PutInSerialNo : ModelsBase
    {
        #region 变量
        private DateTime _inDateTime;
        private string _inCode;
        private string _supplierName;
        /// <summary>
        /// The decimal fields can never be null, so an unset amount reads as 0 rather than as
        /// missing.
        /// </summary>
        private decimal _inMoney;
        private decimal _rebate;
        private string _remark;
        /// <summary>
        /// Snake-case names are kept as they stand in the properties below, and their notice
        /// strings use the same spelling, so the notice for goods_title is raised as "goods_title".
        /// </summary>
        private string _in_type;
        private string _goodtitle;
        private string _warehouse_title;
        private decimal _goods_num;
        private decimal _in_price;
        /// <summary>
        /// Code fields sit beside name fields (SupplierCode and SupplierName, WarehouseCode and
        /// WarehouseName); each is set on its own and nothing keeps a pair in step.
        /// </summary>
        private string _SupplierCode;
        private string _WarehouseCode;
        private string _Operator;
        private string _PurcDeptCode;
        private string _HotelCode;
        private string _WarehouseName;
        private string _Creater;

        #endregion

        #region 构造函数
        public PutInSerialNo()
        {

        }

        #endregion

        #region 属性
        /// <summary>
        /// InDateTime is not nullable, so a time that was never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime InDateTime
        {
            get
            {
                return _inDateTime;
            }
            set
            {
                _inDateTime = value;
                RaisePropertyChanged("InDateTime");
            }
        }
        public string InCode
        {
            get
            {
                return _inCode;
            }
            set
            {
                _inCode = value;
                RaisePropertyChanged("InCode");
            }
        }
        public string SupplierName
        {
            get
            {
                return _supplierName;
            }
            set
            {
                _supplierName = value;
                RaisePropertyChanged("SupplierName");
            }
        }
        /// <summary>
        /// InMoney is stored as given; no setter here recomputes it when goods_num or in_price
        /// changes.
        /// </summary>
        public decimal InMoney
        {
            get
            {
                return _inMoney;
            }
            set
            {
                _inMoney = value;
                RaisePropertyChanged("InMoney");
            }
        }
        /// <summary>
        /// Rebate is a plain decimal with no range check; any value, negative included, is
        /// accepted.
        /// </summary>
        public decimal Rebate
        {
            get
            {
                return _rebate;
            }
            set
            {
                _rebate = value;
                RaisePropertyChanged("Rebate");
            }
        }
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        public string In_Type
        {
            get
            {
                return _in_type;
            }
            set
            {
                _in_type = value;
                RaisePropertyChanged("In_Type");
            }
        }
        public string goods_title
        {
            get
            {
                return _goodtitle;
            }
            set
            {
                _goodtitle = value;
                RaisePropertyChanged("goods_title");
            }
        }
        /// <summary>
        /// warehouse_title and WarehouseName have separate fields, so writing one leaves the other
        /// unchanged.
        /// </summary>
        public string warehouse_title
        {
            get
            {
                return _warehouse_title;
            }
            set
            {
                _warehouse_title = value;
                RaisePropertyChanged("warehouse_title");
            }
        }
        
        /// <summary>
        /// goods_num is decimal, so fractional quantities such as 2.5 are kept exactly.
        /// </summary>
        public decimal goods_num
        {
            get
            {
                return _goods_num;
            }
            set
            {
                _goods_num = value;
                RaisePropertyChanged("goods_num");
            }
        }
        public decimal in_price
        {
            get
            {
                return _in_price;
            }
            set
            {
                _in_price = value;
                RaisePropertyChanged("in_price");
            }
        }

        public string SupplierCode
        {
            get
            {
                return _SupplierCode;
            }
            set
            {
                _SupplierCode = value;
                RaisePropertyChanged("SupplierCode");
            }
        }
        public string WarehouseCode
        {
            get
            {
                return _WarehouseCode;
            }
            set
            {
                _WarehouseCode = value;
                RaisePropertyChanged("WarehouseCode");
            }
        }
        public string Operator
        {
            get
            {
                return _Operator;
            }
            set
            {
                _Operator = value;
                RaisePropertyChanged("Operator");
            }
        }
        public string PurcDeptCode
        {
            get
            {
                return _PurcDeptCode;
            }
            set
            {
                _PurcDeptCode = value;
                RaisePropertyChanged("PurcDeptCode");
            }
        }
        /// <summary>
        /// HotelCode, like the other codes, takes any string; no format or emptiness check is made.
        /// </summary>
        public string HotelCode
        {
            get
            {
                return _HotelCode;
            }
            set
            {
                _HotelCode = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        public string WarehouseName
        {
            get
            {
                return _WarehouseName;
            }
            set
            {
                _WarehouseName = value;
                RaisePropertyChanged("WarehouseName");
            }
        }
        /// <summary>
        /// Creater keeps this spelling in both the property and its notice string.
        /// </summary>
        public string Creater
        {
            get
            {
                return _Creater;
            }
            set
            {
                _Creater = value;
                RaisePropertyChanged("Creater");
            }
        }
        #endregion
    }
}
