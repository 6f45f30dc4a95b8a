/*
 * Hotel selection window owned by the main window, with a SelectHotelVm as its DataContext. It
 * closes itself when the messenger delivers the string "CloseSelectHotel" and ignores any other
 * string message.
 */
using System.Windows;
using Common.CommonViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace Common.CommonView
{
    /// <summary>
    /// SelectHotel.xaml 的交互逻辑
    /// </summary>
    public partial class SelectHotel
    {
        SelectHotelVm _vm;
        public SelectHotel()
        {
            InitializeComponent();
            base.Owner = Application.Current.MainWindow;
            _vm = new SelectHotelVm();
            this.DataContext = _vm;

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelectHotel")
                {
                    Close();
                }
            });
            
        }

    }
}
