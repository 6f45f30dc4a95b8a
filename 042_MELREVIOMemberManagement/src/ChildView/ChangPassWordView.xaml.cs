/*
 * Change-password dialog: Init gives the member to a ChangPassWordVM bound as DataContext. Saving
 * passes the old password, the new one, its repeat and the forget-password choice to that view
 * model. On success the public _isRef flag is set and the window closes; on failure it stays open.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MemberManagement.ChildView
{
    /// <summary>
    /// ChangPassWordView.xaml 的交互逻辑
    /// </summary>
    public partial class ChangPassWordView
    {
        private ChangPassWordVM _VM;
        public bool _isRef;

        public ChangPassWordView()
        {
            InitializeComponent();

            _VM = new ChangPassWordVM();
            this.DataContext = _VM;
        }

        public void Init(ALMERO.SvcModel.Member.MemberModel member)
        {
            _VM.MemberItem = member;
        }

        private void IsForgetPwd_OnChecked(object sender, RoutedEventArgs e)
        {

        }


        private void SaveButton(object sender, RoutedEventArgs e)
        {
            bool isForget = false;
            // IsChecked is a nullable bool, so an unchecked box and an indeterminate box both
            // count as not forgotten.
            if (this.isForgetPwd.IsChecked == true)
            {
                isForget = true;
            }
            // The passwords are read from the boxes here because PasswordBox.Password is not a
            // dependency property and cannot be bound.
            if (this._VM.UpdateChangedCard(oldPwdBox.Password, newPwdBox.Password, newPwdBoxAagin.Password, isForget) == true)
            {

                this._isRef = true;
                this.Close();
            }
        }

        private void ButtonCanel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
