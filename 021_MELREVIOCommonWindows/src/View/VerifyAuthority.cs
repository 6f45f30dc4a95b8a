/*
 * Authority check dialog. On construction it asks the server, through
 * CommonConnect.VerifyAuthorityStock, which users of the logged-in user's hotel and site hold the
 * given authority code or codes, and lists them in RadLoginId. The user picks an account and types
 * a password, and the verify button compares it with that account's stored password. After the
 * window closes, callers read IsSuccess, and Huser for the chosen account.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.User;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// VerifyAuthority.xaml 的交互逻辑
    /// </summary>
    public partial class VerifyAuthority
    {
        /// <summary>
        /// Set to true only by a passing verify; cancelling or closing the window any other way
        /// leaves it false.
        /// </summary>
        public bool IsSuccess = false;
        public string AuthorityCode;
        public List<StockUser> HUsers;
        /// <summary>
        /// Set only by the array constructor, while AuthorityCode is set only by the single-code
        /// constructors.
        /// </summary>
        public string[] CodeList;
        public StockUser Huser;
        public VerifyAuthority(string code,string hotelcode)
        {
            InitializeComponent();
            this.AuthorityCode = code;
            InitData(code);
        }
        public VerifyAuthority(string code)
        {
            InitializeComponent();
            this.AuthorityCode = code;
            InitData(code);
        }
        public VerifyAuthority(string[] codeList, string hotelcode)
        {
            InitializeComponent();
            this.CodeList = codeList;
            InitData(codeList);
        }

        private void InitData(string code)
        {
            // Hotel and site always come from the logged-in user rather than from a constructor
            // argument.
            HUsers = CommonConnect.VerifyAuthorityStock(code, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().SiteCode);
            foreach (var VARIABLE in HUsers)
            {
                this.RadLoginId.Items.Add(VARIABLE);
            }
        }

        private void InitData(string[] codeList)
        {
            HUsers = CommonConnect.VerifyAuthorityStock(codeList, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().SiteCode);
            foreach (var VARIABLE in HUsers)
            {
                this.RadLoginId.Items.Add(VARIABLE);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.IsSuccess = false;
            this.Close();
        }

        /// <summary>
        /// 验证
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Huser is assigned before the null check, so it follows the current selection even
            // when validation stops early.
            Huser = this.RadLoginId.SelectedItem as StockUser;
            if (this.RadLoginId.SelectedItem == null)
            {
                this.ErrorTip.Content = "帐户不能为空";
                return;
            }
            if (string.IsNullOrEmpty(this.PassWord.Password))
            {
                this.ErrorTip.Content = "密码不能为空";
                return;
            }
            // String.Equals is an ordinal, case-sensitive match with no trimming.
            if (!this.PassWord.Password.Equals(Huser.Password))
            {
                this.ErrorTip.Content = "帐户或密码不正确";
                return;
            }
            this.IsSuccess = true;
            if (IsSuccess)
            {
                this.Close();
            }
        }

        private void RadLoginId_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Huser = this.RadLoginId.SelectedItem as StockUser;
            // A null selection writes a message into the name label instead of a name.
            if (Huser == null)
            {
                this.UserName.Content = "帐户或密码不正确";
                return;
            }

            this.UserName.Content = Huser.Name;
        }
    }
}
