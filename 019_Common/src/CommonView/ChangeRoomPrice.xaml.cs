/*
 * Dialog for editing a single room price. The constructor wraps the incoming price in a PriceVM,
 * makes it the window's DataContext and sets the application main window as owner. Save sets the
 * view model's Issave flag before closing, while the close button closes without touching it.
 * Issave therefore tells a confirmed edit apart from a dismissed one. PriceVM also turns its
 * RoomPricePlan number into a visibility string in IsShow.
 */
using Common.Control;
using Common.ViewModelBase;
using MELREVIO.CommonWindows;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Common.CommonView
{
    /// <summary>
    /// ChangeRoomPrice.xaml 
    /// </summary>
    public partial class ChangeRoomPrice : Telerik.Windows.Controls.RadWindow
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ChangeRoomPrice(decimal inprice)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            pricemv = new PriceVM();
            this.DataContext = pricemv;
            pricemv.Price = inprice;
        }

        private PriceVM pricemv;
      
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Issave is set before Close, so it is already true by the time the window's closing
            // and closed handling runs.
            pricemv.Issave = true;
            this.Close();
        }


        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void RadWindow_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
        }
    }

    public class PriceVM : BaseViewModel
    {
        private bool issave;
        private decimal price;
        /// <summary>
        /// 用于判断是否是真的保存
        /// </summary>
        public bool Issave
        {
            get { return issave; }
            set { issave = value; }
        }

        public decimal Price
        { 
            get { return price; } 
            set { price = value; RaisePropertyChanged("Price"); } 
        }

        private int  roompriceplan = 1;

        public int RoomPricePlan
        {
            get
            {
                // IsShow is recomputed only when this getter runs: plan 1 (the field's starting
                // value) gives "Visible", and any other value, such as 0 or 2, gives "Hidden". The
                // setter raises RoomPricePlan's change notification, so a binding that re-reads
                // the property is what updates IsShow.
                if (roompriceplan == 1)
                {
                    IsShow = "Visible";
                }
                else
                {
                    IsShow = "Hidden";
                }
                return roompriceplan;
            }
            set { roompriceplan = value; RaisePropertyChanged("RoomPricePlan"); }
        }
        private string isshow;

        public string IsShow
        {
            get { return isshow; }
            set { isshow = value; RaisePropertyChanged("IsShow"); }
        }

    }

}
