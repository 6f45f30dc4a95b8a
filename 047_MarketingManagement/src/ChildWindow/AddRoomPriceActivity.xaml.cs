/*
 * Shows a Telerik dialog for adding a room-price activity, owned by the main window and bound to
 * an AddRoomPriceActivityVM. The dialog closes when the default MvvmLight messenger delivers the
 * string "CloseAddRoomPriceActivity". Unlike the points-exchange dialog, it wires up no help key
 * or help click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MarketingManagement.ViewModel;
using MarketingManagement.MarketingModel;
using GalaSoft.MvvmLight.Messaging;

namespace MarketingManagement.ChildWindow
{
    public partial class AddRoomPriceActivity : Telerik.Windows.Controls.RadWindow
    {
        private AddRoomPriceActivityVM _addPriceActivityVM;
        public AddRoomPriceActivity()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;

            _addPriceActivityVM = new AddRoomPriceActivityVM();

            this.DataContext = _addPriceActivityVM;
            Messenger.Default.Register<String>(this, msg =>
            {
                if (msg == "CloseAddRoomPriceActivity")
                {
                    this.Close();
                }

            });
        }
        /// <summary>
        /// Gives the view model an existing CTHEventMain to start from. It is otherwise identical
        /// to the parameterless constructor.
        /// </summary>
        public AddRoomPriceActivity(CTHEventMain _eventMain)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;

            _addPriceActivityVM = new AddRoomPriceActivityVM(_eventMain);
            this.DataContext = _addPriceActivityVM;
            Messenger.Default.Register<String>(this, msg =>
            {
                if (msg == "CloseAddRoomPriceActivity")
                {
                    this.Close();
                }

            });
        }

    }
}
