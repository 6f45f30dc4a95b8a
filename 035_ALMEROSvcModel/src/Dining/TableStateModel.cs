// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.TableStateModel），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 餐台状态（台态图上一张餐桌及其当前订单）
    /// </summary>
    [Serializable]
    public class TableStateModel : BaseViewModel
    {
        /// <summary>
        /// Unlike TableModel, this class has no Id, HotelCode or SiteCode. It holds only per-table
        /// display and order fields, each exposed through the same store-then-notify setter.
        /// </summary>
        private int? _checkoutState;
        public int? CheckoutState
        {
            get { return _checkoutState; }
            set { _checkoutState = value; RaisePropertyChanged("CheckoutState"); }
        }

        /// <summary>
        /// IsLink is short? here but int? in SysParaModel, so moving it between the two needs a
        /// conversion.
        /// </summary>
        private short? _isLink;
        public short? IsLink
        {
            get { return _isLink; }
            set { _isLink = value; RaisePropertyChanged("IsLink"); }
        }

        private int? _isWipe;
        public int? IsWipe
        {
            get { return _isWipe; }
            set { _isWipe = value; RaisePropertyChanged("IsWipe"); }
        }

        /// <summary>
        /// OrderNo and ReserveOrderNo are independent strings. Either, both or neither may be null,
        /// and the class enforces no combination.
        /// </summary>
        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private int? _peopleNum;
        public int? PeopleNum
        {
            get { return _peopleNum; }
            set { _peopleNum = value; RaisePropertyChanged("PeopleNum"); }
        }

        private string _relaCode;
        public string RelaCode
        {
            get { return _relaCode; }
            set { _relaCode = value; RaisePropertyChanged("RelaCode"); }
        }

        private string _reserveOrderNo;
        public string ReserveOrderNo
        {
            get { return _reserveOrderNo; }
            set { _reserveOrderNo = value; RaisePropertyChanged("ReserveOrderNo"); }
        }

        /// <summary>
        /// ShowTableState is short? and may be null, whereas TableModel.TableState is a
        /// non-nullable short, so mapping one onto the other needs a default for the null case.
        /// </summary>
        private short? _showTableState;
        public short? ShowTableState
        {
            get { return _showTableState; }
            set { _showTableState = value; RaisePropertyChanged("ShowTableState"); }
        }

        private string _tableAreaCode;
        public string TableAreaCode
        {
            get { return _tableAreaCode; }
            set { _tableAreaCode = value; RaisePropertyChanged("TableAreaCode"); }
        }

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

        /// <summary>
        /// TableCode, TableName and TableNumber match same-named string properties on TableModel,
        /// so values can be copied directly without conversion.
        /// </summary>
        private string _tableNumber;
        public string TableNumber
        {
            get { return _tableNumber; }
            set { _tableNumber = value; RaisePropertyChanged("TableNumber"); }
        }

        /// <summary>
        /// AreaName has no counterpart on TableModel, which holds only TableAreaCode.
        /// </summary>
        private string _areaName;
        public string AreaName
        {
            get { return _areaName; }
            // The notification string matches the property name exactly, and binding by name
            // relies on that.
            set { _areaName = value; RaisePropertyChanged("AreaName"); }
        }
    }
}
