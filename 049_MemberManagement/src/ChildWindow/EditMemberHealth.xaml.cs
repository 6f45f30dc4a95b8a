/*
 * Edits or creates a member health record through EditMemberHealthVm. The password is copied into
 * and out of the PasswordBox by hand rather than through binding. In edit mode, password, card and
 * saler fields are locked. Saving sets the public _isRef flag to report whether the save
 * succeeded.
 */
using System.Windows;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.User;
using System.Windows.Controls;
using MemberManagement.ViewModel;
using System.Windows.Input;
using System.Text.RegularExpressions;
namespace MemberManagement.ChildWindow
{
    public partial class EditMemberHealth : RadWindow
    {
        private EditMemberHealthVm _vm;
        private bool _isAdd;
        private bool isOK = false;
        public bool _isRef;
        public EditMemberHealth(MemberHealth memberHealth, bool isAdd)
        {
            InitializeComponent();
            _isAdd = isAdd;
            _vm = new EditMemberHealthVm(memberHealth, isAdd);
            DataContext = _vm;
            // When editing, the identity and sales fields are disabled, so only the remaining data
            // can change.
            if (!isAdd)
            {
                PwdBoxTb.IsEnabled = false;
                this.CardIdTb.IsEnabled = false;
                this.CardTypeTb.IsEnabled = false;
                this.SalerRcb.IsEnabled = false;
            }

            // PasswordBox.Password is not a dependency property, so it is filled here and read
            // back when saving.
            PwdBoxTb.Password = memberHealth.Password;
        }

        /// <summary>
        /// 保存资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SaveMemberHealth(PwdBoxTb.Password))
            {
                // _isRef stays readable after Close, telling whoever opened the window whether
                // data changed.
                _isRef = true;
                this.Close();          
            }
            else
                _isRef = false;
        }

        private void ButtonCanel_Click(object sender, RoutedEventArgs e)
        {
            _isRef = false;
            this.Close();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
              
        }

        private void RadWindow_PreviewClosed(object sender, WindowPreviewClosedEventArgs e)
        {
        }

        private void PhoneTb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any character other than a digit, '.' or '-' matches, which marks the input handled
            // and blocks it; for example, typing "5" is allowed but "a" is rejected.
            System.Text.RegularExpressions.Regex reg = new Regex("[^0-9.-]+");
            e.Handled = reg.IsMatch(e.Text);
        }

        private void PaperTb_TextChanged(object sender, TextChangedEventArgs e)
        {


        }
    }
}
