/*
 * Records one deposit or recharge entry: batch, customer mobile and name, business detail and
 * type, amount, remark, operator, member account, gift voucher number and creation time. Each
 * property is a plain pass-through to its private field, with no validation or derived values.
 * Strings may be null. The amount reads 0 and the creation time reads DateTime.MinValue until set.
 */
using System;

namespace MELREVIO.Server.NewModel.User
{
    public class DepositInfoModel
    {
        private string batch_no;
        /// <summary>
        /// 充值批次
        /// </summary>
        public string BatchNo
        {
            get { return batch_no; }
            set { batch_no = value; }
        }

        private string mobile;
        /// <summary>
        /// 客户手机号码
        /// </summary>
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        private string name;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string business_detail;
        /// <summary>
        /// 业务明细
        /// </summary>
        public string BusinessDetail
        {
            get { return business_detail; }
            set { business_detail = value; }
        }

        private string businesstype;
        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusinessType
        {
            get { return businesstype; }
            set { businesstype = value; }
        }

        /// <summary>
        /// Money is a decimal, so amounts stay exact. Nothing here limits the sign.
        /// </summary>
        private decimal money;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Money
        {
            get { return money; }
            set { money = value; }
        }

        private string remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        private string creater;
        /// <summary>
        /// 操作人
        /// </summary>
        public string Creater
        {
            get { return creater; }
            set { creater = value; }
        }

        /// <summary>
        /// CustomAccNo and VoucherNo are independent fields. Nothing links a gift voucher to a
        /// given account.
        /// </summary>
        private string custom_acc_no;
        /// <summary>
        /// 客户账号:会员编码
        /// </summary>
        public string CustomAccNo
        {
            get { return custom_acc_no; }
            set { custom_acc_no = value; }
        }
        private string voucher_no;
        /// <summary>
        /// 赠送单号
        /// </summary>
        public string VoucherNo
        {
            get { return voucher_no; }
            set { voucher_no = value; }
        }

        /// <summary>
        /// CreateTime is not nullable. A record built without a time reads DateTime.MinValue, not
        /// null.
        /// </summary>
        private DateTime create_time;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return create_time; }
            set { create_time = value; }
        }

    }
}
