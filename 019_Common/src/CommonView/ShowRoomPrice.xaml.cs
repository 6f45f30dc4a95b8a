/*
 * Popup that lists live-order room prices through a ShowRoomPriceVM built from the given list. It
 * closes when the mouse leaves it, so it stays open only while hovered.
 */
using Common.CommonViewModel;
using MELREVIO.Server.NewModel.Hotel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Common.CommonView
{
    /// <summary>
    /// ShowRoomPrice.xaml 的交互逻辑
    /// </summary>
    public partial class ShowRoomPrice
    {
        private ShowRoomPriceVM _VM;
        public ShowRoomPrice(ObservableCollection<THLiveOrderPrice> list)
        {
            InitializeComponent();
            _VM = new ShowRoomPriceVM(list);
            this.DataContext = _VM;
        }

        private void RadWindow_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Close();
        }
    }
}
