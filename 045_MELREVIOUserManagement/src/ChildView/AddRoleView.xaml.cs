/*
 * Code-behind for a role dialog owned by the main window: each constructor builds an AddRoleVM,
 * makes it the DataContext, then lets SetTabIndex adjust controls by flag, and the dialog closes
 * itself once it becomes disabled.
 */
using System.Windows;
using MELREVIO.UserManagement.ViewModel;

namespace MELREVIO.UserManagement.ChildView
{
    /// <summary>
    /// AddRoleView.xaml 的交互逻辑
    /// </summary>
    public partial class AddRoleView
    {
        AddRoleVM _vm;
        /// <summary>
        /// 初始化界面
        /// </summary>
        public AddRoleView(HRole role,int flag = 0)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            IsEnabledChanged += LoginWindow_IsEnabledChanged;
            _vm = new AddRoleVM(role,flag);
            DataContext = _vm;
            // Must run after _vm is assigned, because SetTabIndex reads its properties.
            SetTabIndex(flag);
        }

        /// <summary>
        /// Flag 1 only disables the name box and returns; any other flag switches to tab 1 and
        /// hides permissions when IsPms is false, and shows _cyItem only when _IsSynthesis is true
        /// (null counts as hidden).
        /// </summary>
        private void SetTabIndex(int flag = 0)
        {
            //查看界面
            if (flag == 1)
            {
                name_txt.IsEnabled = false;
                return;
            }
            //修改界面
            if (!_vm.IsPms)
            {
                _tab_control.SelectedIndex = 1;
                _vm.IsShowPms = false;
            }
            _cyItem.Visibility = _vm._IsSynthesis == true
                                     ? Visibility.Visible
                                     : Visibility.Collapsed;

        }

        /// <summary>
        /// 如果父窗体非可用状态 则自动关闭弹窗
        /// </summary>
        void LoginWindow_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Closes only when the new value is false, so re-enabling does nothing.
            if (!(bool)e.NewValue)
            {
                Close();
            }
        }

        public AddRoleView()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            IsEnabledChanged += LoginWindow_IsEnabledChanged;
            _vm = new AddRoleVM();
            DataContext = _vm;
            SetTabIndex();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// pms的radiobutton选中状态改变时
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Sets both view-model flags to false; RadioButton_Check sets both back to true.
            _vm.IsCenter = false;
            _vm.IsEnabled = false;
        }

        private void RadioButton_Check(object sender, RoutedEventArgs e)
        {
            _vm.IsEnabled = true;
            _vm.IsCenter = true;
        }
    }
}
