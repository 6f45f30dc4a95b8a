/*
 * Order search window that builds an OrderRoomVM for the given order type and binds it as the
 * DataContext. It closes itself when a "CloseOrderSearch" string arrives through the default
 * Messenger, and each pager change reloads the view model one page at a time.
 */
using System.Windows;
using CheckIn.ViewModel;
using Common.Control;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls;

namespace CheckIn.ChildWindow
{
    public partial class OrderRoom : RadWindow
    {
        private OrderRoomVM _vm;
        string _type;
        public OrderRoom(string OrderType)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new OrderRoomVM(OrderType);
            DataContext = _vm;
            Messenger.Default.Register<string>(this, paraSring =>
            {
                if (paraSring == "CloseOrderSearch")
                {
                    Close();
                }
            });
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Falls back to the DataContext if the field is unset, and does nothing when neither
            // yields an OrderRoomVM.
            if (_vm == null)
                _vm = DataContext as OrderRoomVM;

            if (_vm == null) return;

            this._vm.Refresh(e.CurrentPageIndex, Common.Constants.Pagesize);

        }
    }

}
