/*
 * Window that exchanges a member's points through a PointExchangeActionViewModel, which gets the
 * member and the window and is bound as DataContext. HasResult exposes that view model's own flag
 * to the code that opened the window.
 */
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MemberManagement.ChildWindow
{
    /// <summary>
    /// PointExchangeActionView.xaml 的交互逻辑
    /// </summary>
    public partial class PointExchangeActionView
    {
        internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(PointExchangeActionViewModel), typeof(PointExchangeActionView), new PropertyMetadata(null));

        internal PointExchangeActionViewModel ViewModel
        {
            get
            {
                return (PointExchangeActionViewModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }
        public PointExchangeActionView(ALMERO.SvcModel.Member.MemberModel member)
        {
            InitializeComponent();

            this.ViewModel = new PointExchangeActionViewModel(member, this);
            // 补写：界面上的礼品、数量与按钮绑定到视图模型
            this.DataContext = this.ViewModel;
        }


        /// <summary>
        /// This reads through ViewModel on each call, so it still answers after the window has
        /// closed, as long as the window object is kept.
        /// </summary>
        public bool HasResult
        {
            get { return this.ViewModel.HasResult; }
        }
    }
}
