// 补写：首次提交缺少此类（ALMERO.SvcModel.ChangeOrder.YUChangeOrderAccount），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.ChangeOrder
{
    /// <summary>
    /// 改单单据的账务行（收款方式、金额）；金额以分计
    /// </summary>
    [Serializable]
    public class YUChangeOrderAccount : BaseViewModel
    {
        /// <summary>
        /// Holds one accounting line of a change order: business type and detail, payment method,
        /// an amount and an id. Each setter raises RaisePropertyChanged with the property name
        /// after storing the value.
        /// </summary>
        private string _businessDetail;
        public string BusinessDetail
        {
            get { return _businessDetail; }
            set { _businessDetail = value; RaisePropertyChanged("BusinessDetail"); }
        }

        private string _businessType;
        public string BusinessType
        {
            get { return _businessType; }
            set { _businessType = value; RaisePropertyChanged("BusinessType"); }
        }

        /// <summary>
        /// ChangeOrderCode is the only field shared with YUChangeOrder; no reference property links
        /// an account line to its document here.
        /// </summary>
        private string _changeOrderCode;
        public string ChangeOrderCode
        {
            get { return _changeOrderCode; }
            set { _changeOrderCode = value; RaisePropertyChanged("ChangeOrderCode"); }
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// Nullable: when Money is null, a lifted int? sum that includes it returns null rather
        /// than skipping the line.
        /// </summary>
        private int? _money;
        public int? Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }

        private string _paymentMethod;
        public string PaymentMethod
        {
            get { return _paymentMethod; }
            set { _paymentMethod = value; RaisePropertyChanged("PaymentMethod"); }
        }
    }
}
