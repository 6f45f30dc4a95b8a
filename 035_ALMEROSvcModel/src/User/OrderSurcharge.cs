/*
 * Holds the service-charge settings for one order and table (a Type code, a per-unit Price and a
 * MinCharge amount) as a sealed, serializable view model. Every setter records a real change in
 * the IsChanged flag and then calls RaisePropertyChanged. The OrderNo and TableCode setters first
 * reject strings over 32 characters by throwing ArgumentOutOfRangeException. A rejected value
 * changes no field, sets no flag and raises no notification. MarkAsDeleted sets IsDeleted and
 * IsChanged together.
 */
using System;
using MELREVIO.Shared.BaseModel;



namespace ALMERO.SvcModel.User
{
    [Serializable]   
    public sealed class OrderSurcharge : BaseViewModel
    {
   
       
        /// <summary>
        /// Price and MinCharge start at 0 rather than null, while Type starts null. A fresh
        /// instance therefore has no type but zero amounts.
        /// </summary>
        public OrderSurcharge()
        {
            _order_no=null;
            _table_code=null;
            _type=default(Int16?);
            _price=0;
            _mincharge=0;
       
        }
       
        #region Properties

        private bool _isChanged;
        private bool _isDeleted;
        private string _order_no;
        private string _table_code;
        private Int16? _type;
        private int? _price;
        private int? _mincharge;

        /// <summary>
        /// OrderNo
        /// </summary> 
        public string OrderNo
        { 
            get{ return _order_no; }
            // A 33-character order number throws before any field changes. A 32-character or null
            // value is stored and then announced.
            set { if(value != null && value.Length > 32)
            	{  
            		throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value,value.ToString()); 
            	} 
            	  _isChanged |= _order_no != value;  
            	 _order_no = value;
                 RaisePropertyChanged("OrderNo");
            	}
        }
        /// <summary>
        /// TableCode
        /// </summary> 
        public string TableCode
        { 
            get{ return _table_code; }
            set { if(value != null && value.Length > 32)
            	{  
            		throw new ArgumentOutOfRangeException("Invalid value for TableCode", value,value.ToString()); 
            	} 
            	  _isChanged |= _table_code != value;  
            	 _table_code = value;
                 RaisePropertyChanged("TableCode");
            	}
        }
       /// <summary>
       /// 0：免服务费；1：按金额；2：按人；4：按小时；8：按包厢包干；16：包厢包干超时按小时
       /// </summary> 
        public Int16? Type
        { 
            get{ return _type; }
            set { _isChanged |= _type != value;  _type = value; RaisePropertyChanged("Type");}
        }

       /// <summary>
       /// 每单位的服务费金额
       /// </summary> 
        public int? Price
        { 
            get{ return _price; }
            // The nullable comparison treats null as different from 0. Setting Price from its
            // initial 0 to null marks IsChanged, while setting 0 again does not.
            set { _isChanged |= _price != value;  _price = value; RaisePropertyChanged("Price");}
        }

       /// <summary>
       /// 最低服务费金额
       /// </summary> 
        public int? MinCharge
        { 
            get{ return _mincharge; }
            set { _isChanged |= _mincharge != value;  _mincharge = value; RaisePropertyChanged("MinCharge");}
        }
        #endregion
       
        #region Custom Properties
        /// <summary>
        /// 获取变更状态
        /// </summary>
        public bool IsChanged
        {
             get{ return _isChanged; }
        }
        /// <summary>
        /// 获取删除状态
        /// </summary>
         public bool IsDeleted
        {
             get{ return _isDeleted; }
        }
        
        #endregion
        
        #region Methods
		/// <summary>
        /// 标记删除
        /// </summary>
        public void MarkAsDeleted()
        {
            // No RaisePropertyChanged call is made for either flag, unlike the property setters.
            _isDeleted = true;
            _isChanged = true;
        }
        #endregion
   }
}
