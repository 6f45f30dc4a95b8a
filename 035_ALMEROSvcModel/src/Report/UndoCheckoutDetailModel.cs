// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.UndoCheckoutDetailModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.User;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 反结账明细（订单的菜品与账务）
    /// </summary>
    [Serializable]
    public class UndoCheckoutDetailModel : BaseViewModel
    {
        /// <summary>
        /// Groups an order number, a site code, a short batch number and two lists, one of
        /// YUOrderDishes and one of YUAccounts, from the User namespace. Each setter replaces the
        /// stored value and then raises a change notification.
        /// </summary>
        private short _batchNumber;
        public short BatchNumber
        {
            get { return _batchNumber; }
            set { _batchNumber = value; RaisePropertyChanged("BatchNumber"); }
        }

        /// <summary>
        /// Both lists start as null, and a notification fires only when a new list reference is
        /// assigned. Add or Remove on an existing list goes through no setter here and raises
        /// nothing from this class.
        /// </summary>
        private List<YUOrderDishes> _dishesList;
        public List<YUOrderDishes> DishesList
        {
            get { return _dishesList; }
            set { _dishesList = value; RaisePropertyChanged("DishesList"); }
        }

        private string _orderNo;
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private List<YUAccounts> _accountsList;
        public List<YUAccounts> AccountsList
        {
            get { return _accountsList; }
            set { _accountsList = value; RaisePropertyChanged("AccountsList"); }
        }
    }
}
