/*
 * Cash-out window for one member: the constructor hands the window and the member to CashOutVM and
 * binds it. It then writes the member's card number and name straight into two text elements.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELREVIO.MemberManagement.ChildWindow
{
    /// <summary>
    /// CashOutView.xaml 的交互逻辑
    /// </summary>
    public partial class CashOutView
    {
        internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(CashOutVM), typeof(CashOutView), new PropertyMetadata(null));

        internal CashOutVM ViewModel
        {
            get
            {
                return (CashOutVM)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }
        public CashOutView(ALMERO.SvcModel.Member.MemberModel mem)
        {
            InitializeComponent();

            ViewModel = new CashOutVM(this, mem);
            // 补写：界面上的金额、备注与按钮绑定到视图模型
            DataContext = ViewModel;

            // These texts are set once here rather than bound, so they keep the values mem had
            // when the window opened.
            Lbl_CardNo.Text = mem.CardNo;
            Lbl_Name.Text = mem.Name;
        }
        private void Tb_Recharge_KeyDown(object sender, KeyEventArgs e)
        {

        }
    }
}
