/*
 * Popup that shows detailed room prices from a ToolTipModel through a ShowRoomDetailPriceVM. It
 * closes as soon as it loses mouse capture, so it behaves like a transient tooltip.
 */
using Common.CommonViewModel;
using Model.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Common.CommonView
{
    /// <summary>
    /// ShowRoomDetailPriceWin.xaml 的交互逻辑
    /// </summary>
    public partial class ShowRoomDetailPriceWin
    {
        private ShowRoomDetailPriceVM _VM;
        public ShowRoomDetailPriceWin(ToolTipModel list)
        {
            InitializeComponent();
            _VM = new ShowRoomDetailPriceVM(list);
            this.DataContext = _VM;
        }

        private void RadWindow_LostMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Close();
        }
    }
}
