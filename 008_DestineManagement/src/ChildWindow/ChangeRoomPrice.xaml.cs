using System.Collections.ObjectModel;
using System.Windows;
using Common;
using Common.Control;
using Telerik.Windows.Controls;
using Model.UserModels;

namespace DestineManagement.ChildWindow
{
    /// <summary>
    /// 修改房价窗口
    /// </summary>
    public partial class ChangeRoomPrice : RadWindow
    {
        private ObservableCollection<ResserveRoomModel> resRoomModel;

        /// <summary>
        /// The caller's collection is changed in place. No copy is made.
        /// </summary>
        public ChangeRoomPrice(ObservableCollection<ResserveRoomModel> destineRoomList)
        {
            InitializeComponent();
            this.Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
            resRoomModel = destineRoomList;
        }
        /// <summary>
        /// 修改房价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // The text is parsed with the current culture. Empty or non-numeric input is
            // rejected before any price is changed, and the window stays open.
            decimal price;
            if (!decimal.TryParse(this.roomPrice.Text, out price))
            {
                return;
            }
            foreach (var item in resRoomModel)
            {
                item._ReserveRoom.Price = price;
                // Every room gets the same price and the same house-plan marker.
                item._SelectHousePlan = Constants.FJFASGFJ;
            }
            this.Close();
        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
