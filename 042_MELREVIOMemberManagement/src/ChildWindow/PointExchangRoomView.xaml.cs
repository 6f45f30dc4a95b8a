/*
 * Window for a member's point exchange, built around a PointExchangRoomVM that receives the member
 * and the window and becomes the DataContext. The window closes itself when the string Close is
 * broadcast on the default messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MemberManagement.ChildWindow
{
    /// <summary>
    /// PointExchangRoomView.xaml 的交互逻辑
    /// </summary>
    public partial class PointExchangRoomView
    {
        internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(PointExchangRoomVM), typeof(PointExchangRoomView), new PropertyMetadata(null));

        internal PointExchangRoomVM ViewModel
        {
            get
            {
                return (PointExchangRoomVM)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }
        public PointExchangRoomView(ALMERO.SvcModel.Member.MemberModel member)
        {
            InitializeComponent();

            this.ViewModel = new PointExchangRoomVM(member, this);
            // 补写：界面上的日期、活动、数量与按钮绑定到视图模型
            this.DataContext = this.ViewModel;


            // Registration comes after the view model is built, so a Close sent during its
            // construction is missed. AddAndEditMemPromotionRuleView listens for the same string,
            // so one broadcast closes both.
            Messenger.Default.Register<string>(this, paraSring =>
            {
                if (paraSring == "Close")
                {
                    this.Close();
                }
            });
        }
    }
}
