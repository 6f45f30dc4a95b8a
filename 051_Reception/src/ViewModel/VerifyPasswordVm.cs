/*
 * Checks a member's password during checkout and allows three wrong entries. The constructor takes
 * the order and clears the input, the counter, the tip and the order's IsVerifyPassword flag. Each
 * OkClick loads the member by the order's member account number, compares the stored password with
 * Password, and writes the outcome into IsVerifyPassword, which it also returns.
 */
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Model.UserModels;
using System;
using Common.Event;


namespace Reception.ViewModel
{
    /// <summary>
    /// 结账中密码验证ViewModel类
    /// </summary>
    public class VerifyPasswordVm : BaseViewModel
    {
        private AccountsOrder _accountsOrders;
        private ObservableCollection<MemberClient> _memberClientList;
        private string _password;//当前输入的密码
        /// <summary>
        /// Number of wrong passwords entered so far; it never rises above 3.
        /// </summary>
        private int _num;//重试次数
        private string _errorTip;//提示信息

        /// <summary>
        /// 结账订单信息
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get
            {
                if (_accountsOrders == null)
                {
                    _accountsOrders = new AccountsOrder();
                }
                return _accountsOrders;
            }
            set
            {
                _accountsOrders = value;
                this.RaisePropertyChanged("AccountsOrders");
            }
        }
        /// <summary>
        /// 会员列表
        /// </summary>
        public ObservableCollection<MemberClient> MemberClientList
        {
            get
            {
                if (_memberClientList == null)
                {
                    _memberClientList = new ObservableCollection<MemberClient>();
                }
                return _memberClientList;
            }
            set
            {
                _memberClientList = value;
                this.RaisePropertyChanged("MemberClientList");
            }
        }
        /// <summary>
        /// 当前输入的密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                this.RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// 重试次数
        /// </summary>
        public int Num
        {
            get { return _num; }
            set
            {
                _num = value;
                this.RaisePropertyChanged("Num");
            }
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        public string ErrorTip
        {
            get { return _errorTip; }
            set
            {
                _errorTip = value;
                this.RaisePropertyChanged("ErrorTip");
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public VerifyPasswordVm(AccountsOrder accountsorder)
        {
            AccountsOrders = accountsorder;
            InitData();
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            Password = "";
            Num = 0;
            // Clears the flag so a value left from an earlier check cannot pass as verified.
            AccountsOrders.IsVerifyPassword = false;
            ErrorTip = "";
        }
        /// <summary>
        /// 确定，验证
        /// </summary>
        public bool OkClick()
        {
            // An empty entry shows a prompt and fails without using up one of the three tries.
            if (string.IsNullOrEmpty(Password))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "请输入密码！"
                });
                AccountsOrders.IsVerifyPassword = false;
            }
            else
            {
                TUMember tUMember = new TUMember { AccNo = AccountsOrders.MemberAccNo };
                // The member list is replaced on every click; if it comes back null or empty, the
                // flag keeps its current value and is returned unchanged.
                MemberClientList = ServiceConnect.UserConnect.QueryUMember(tUMember);
                if (MemberClientList != null && MemberClientList.Count > 0)
                {
                    // The member's stored password is written onto the order before it is compared
                    // with the entry.
                    AccountsOrders.Password = MemberClientList[0].Password;
                    // A wrong entry is counted only while fewer than 3 have been used: the first
                    // sets Num to 1 and the tip reports 2 left, and the third shows the failure
                    // message instead of a tip.
                    if (AccountsOrders.Password != Password && Num < 3)
                    {
                        Num++;
                        if (Num >= 3)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                            {
                                Message = "密码验证失败！"
                            });
                            AccountsOrders.IsVerifyPassword = false;
                        }
                        else
                        {
                            ErrorTip = "密码错误,还剩" + Convert.ToString(3 - Num) + "次,请重新输入!";
                            AccountsOrders.IsVerifyPassword = false;
                        }
                    }
                    else if (AccountsOrders.Password == Password)
                    {
                        AccountsOrders.IsVerifyPassword = true;
                    }
                    else
                    {
                        // Reached by a wrong entry once 3 tries are used: it still fails, but Num
                        // stays at 3 and no message is shown.
                        AccountsOrders.IsVerifyPassword = false;
                    }
                }
            }
            return AccountsOrders.IsVerifyPassword;
        }


    }
}
