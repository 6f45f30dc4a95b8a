// 补写：首次提交缺少此类（ALMERO.SvcModel.Marketing.YMCoupon），按调用方（020 MarketingConnect、AddCouponManagementVM、ImportCouponViewVM，022 IMCouponService，035 80006_Coupon.cs）写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 优惠码（补写：原工程缺此类；一张券一行，属于某优惠券批次，只含调用方用到的成员）
    /// </summary>
    [Serializable]
    public sealed class YMCoupon : BaseViewModel
    {
        /// <summary>
        /// The fields start null. Each setter below stores its value and then calls
        /// RaisePropertyChanged with the property name as a string literal, so renaming a property
        /// means editing that string as well.
        /// </summary>
        private string _coupon_batch_no;
        private string _coupon_no;
        /// <summary>
        /// Amount and State are nullable, so a newly constructed coupon reads null here rather than
        /// 0. A coupon meant to carry state 0 has to be given it explicitly.
        /// </summary>
        private System.Nullable<System.Int32> _amount;
        private System.Nullable<System.Int16> _state;

        /// <summary>
        /// 优惠券批次号
        /// </summary>
        public string CouponBatchNo
        {
            get { return _coupon_batch_no; }
            // The setter does not compare old and new values, so it notifies on every assignment,
            // even when the batch number is unchanged.
            set { _coupon_batch_no = value; RaisePropertyChanged("CouponBatchNo"); }
        }

        /// <summary>
        /// 优惠券号
        /// </summary>
        public string CouponNo
        {
            get { return _coupon_no; }
            set { _coupon_no = value; RaisePropertyChanged("CouponNo"); }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public System.Nullable<System.Int32> Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        /// <summary>
        /// 状态（新生成或导入的券为 0）
        /// </summary>
        public System.Nullable<System.Int16> State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }
    }
}
