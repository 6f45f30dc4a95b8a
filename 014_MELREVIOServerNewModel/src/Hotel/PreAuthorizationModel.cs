// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.PreAuthorizationModel，预授权查询的一行），按调用方（022 IHAccounts.SelectPreAuthorization、041 HotelConnect、051 QueryPreAuthorizationVM）写出。
// 成员取 051 QueryPreAuthorizationVM.CreateDic 导出、QueryPreAuthorizationWindow 显示的各列，类型同 THAccounts 的同名字段。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 预授权查询: one pre-authorization in the paged result of SelectPreAuthorization.
    /// </summary>
    [Serializable]
    public class PreAuthorizationModel : BaseViewModel
    {
        /// <summary>
        /// There is no constructor, so every field starts at its default, which is null for all
        /// nine because each is a reference or nullable type.
        /// </summary>
        private DateTime? _create_time;
        private string _pre_authorization;
        /// <summary>
        /// Nullable dates let a row with no valid-until date stay empty instead of showing
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _valued_date;
        private string _name;
        /// <summary>
        /// Null means no amount, which is different from 0.
        /// </summary>
        private decimal? _money;
        private string _room_no;
        private string _voucher_no;
        private string _remark;
        private string _creater;

        /// <summary>消费时间</summary>
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set
            {
                // Each setter assigns and notifies on every set with no change tracking; the
                // literal property name passed to the notification must match the property.
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }

        /// <summary>预授权号</summary>
        public string PreAuthorization
        {
            get { return _pre_authorization; }
            set
            {
                _pre_authorization = value;
                RaisePropertyChanged("PreAuthorization");
            }
        }

        /// <summary>有效日期</summary>
        public DateTime? ValuedDate
        {
            get { return _valued_date; }
            set
            {
                _valued_date = value;
                RaisePropertyChanged("ValuedDate");
            }
        }

        /// <summary>姓名</summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>金额</summary>
        public decimal? Money
        {
            get { return _money; }
            set
            {
                _money = value;
                RaisePropertyChanged("Money");
            }
        }

        /// <summary>房号</summary>
        public string RoomNo
        {
            // RoomNo and VoucherNo are strings, so values with letters or leading zeros pass
            // through unchanged.
            get { return _room_no; }
            set
            {
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>单据号</summary>
        public string VoucherNo
        {
            get { return _voucher_no; }
            set
            {
                _voucher_no = value;
                RaisePropertyChanged("VoucherNo");
            }
        }

        /// <summary>备注</summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>操作人</summary>
        public string Creater
        {
            get { return _creater; }
            set
            {
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }
    }
}
