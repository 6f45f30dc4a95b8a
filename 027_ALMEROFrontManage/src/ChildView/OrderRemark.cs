/*
 * Opens a window for editing an order remark. The existing remark text is passed to a new
 * OrderRemarkVM, which is bound as the data context. The ReamarkPage panel is hidden when the
 * current sign-in mode is PosCantine. The button sets _VM.flag to true and then closes the window.
 * Within this class, that button is the only thing that sets the flag.
 */
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using MELREVIO.CommonWindows;
using ALMERO.Common;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// OrderRemark.xaml 的交互逻辑
    /// </summary>
    public partial class OrderRemark : MetroWindow
    {
        public OrderRemarkVM _VM;
        /// <summary>
        /// 订单限制备注
        /// </summary>
        /// <param name="str">传入已经存在的备注 如果不传入不显示信息</param>
        public OrderRemark(string str)
        {
            InitializeComponent();
            _VM = new OrderRemarkVM(str);
            this.DataContext = _VM;
            //非微餐显示推荐备注
            if (User.CurrentModel == SignInModel.PosCantine)
            {
                ReamarkPage.Visibility = Visibility.Hidden;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this._VM.flag = true;
            this.Close();
        }
    }
}
