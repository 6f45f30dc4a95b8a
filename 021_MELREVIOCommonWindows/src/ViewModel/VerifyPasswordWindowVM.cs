// 补写：首次提交缺少此类。VerifyPasswordWindow 用它做会员卡支付的密码验证（构造参数卡号、账号，
// CollectionMethod 返回是否通过）；做法照 027 BrushMemCardVM.CheckPasseWord：按账号查状态正常的会员，比对密码。
using System.Linq;
using ALMERO.SvcModel.Member;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.CommonWindows.ViewModel
{
    /// <summary>
    /// 会员密码验证
    /// </summary>
    public class VerifyPasswordWindowVM : BaseViewModel
    {
        /// <summary>
        /// Card and account numbers are fixed at construction and form the member lookup filter.
        /// </summary>
        private readonly string _cardNo;
        private readonly string _accNo;
        private string _password;

        public VerifyPasswordWindowVM(string cardno, string accno)
        {
            _cardNo = cardno;
            _accNo = accno;
        }

        /// <summary>
        /// 输入的密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// 验证密码,true通过
        /// </summary>
        public bool CollectionMethod()
        {
            // A null or empty entry fails before any service call is made.
            if (string.IsNullOrEmpty(Password))
            {
                NotificationShow.ShowWarningBox("请输入密码！");
                return false;
            }
            // Looks up members by account and card number, filtered to the normal state
            // (MemberState value 1). Only the first result is checked.
            var member = CommonConnect.SearchMemberInfo(new MemberModel { AccNo = _accNo, CardNo = _cardNo, MemberState = System.Convert.ToInt16(MemberState.会员状态正常) }).FirstOrDefault();
            if (member == null)
            {
                NotificationShow.ShowWarningBox("没有会员信息！");
                return false;
            }
            // A plain string comparison, so it is ordinal and case-sensitive against the stored
            // password.
            if (member.Password != Password)
            {
                NotificationShow.ShowWarningBox("密码错误！");
                return false;
            }
            // Reached only when a member was found and the password matched.
            return true;
        }
    }
}
