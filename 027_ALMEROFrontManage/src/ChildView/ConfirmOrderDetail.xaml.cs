/*
 * Shows a reserve's order details in a window whose fields and edit buttons depend on the type
 * argument and the reserve's State, with a ConfirmOrderDetailVM as data context. The constructor
 * builds the view model, sets control visibility, makes the main window the owner and subscribes
 * to messenger broadcasts of ConfirmOrderDetailVM so that the view model can close its own window.
 * The expander handlers in the details grid use FindVisualParent to reach the enclosing row and
 * show or hide that row's details.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using System.Windows.Media;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// ConfirmOrderDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class ConfirmOrderDetailView : MetroWindow
    {
        /// <summary>
        /// View model built from the constructor arguments and used as DataContext; it is also the
        /// instance the close message is compared against.
        /// </summary>
        ConfirmOrderDetailVM _vm;
        public bool result = false;
        public ConfirmOrderDetailView(ALMERO.SvcModel.User.YUReserve reserve,short? type)
        {
            InitializeComponent();
            _vm = new ConfirmOrderDetailVM(reserve,type);
            // Type 1 shows the pack, table and meal-number fields and hides the contact, time and
            // room fields and every edit button; type 2 reverses the field visibility. Any other
            // value, including null, matches no case, so all of these controls keep the visibility
            // set in XAML.
            switch (type)
            {
                case 1:
                    cbxIsPack.Visibility = System.Windows.Visibility.Visible;
                    lblTableNumber.Visibility = System.Windows.Visibility.Visible;
                    txtTableNumber.Visibility = System.Windows.Visibility.Visible;
                    lblMealNumber.Visibility = System.Windows.Visibility.Visible;
                    txtMealNumber.Visibility = System.Windows.Visibility.Visible;
                    lblLink.Visibility = System.Windows.Visibility.Collapsed;
                    txtLink.Visibility = System.Windows.Visibility.Collapsed;
                    lblPhone.Visibility = System.Windows.Visibility.Collapsed;
                    txtPhone.Visibility = System.Windows.Visibility.Collapsed;
                    lblMealTime.Visibility = System.Windows.Visibility.Collapsed;
                    txtMealTime.Visibility = System.Windows.Visibility.Collapsed;
                    lblWxRoomNo.Visibility = System.Windows.Visibility.Collapsed;
                    txtWxRoomNo.Visibility = System.Windows.Visibility.Collapsed;
                    btnAddDish.Visibility = System.Windows.Visibility.Collapsed;
                    btnSubtractDish.Visibility = System.Windows.Visibility.Collapsed;
                    btnSave.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case 2:
                    cbxIsPack.Visibility = System.Windows.Visibility.Collapsed;
                    lblTableNumber.Visibility = System.Windows.Visibility.Collapsed;
                    txtTableNumber.Visibility = System.Windows.Visibility.Collapsed;
                    lblMealNumber.Visibility = System.Windows.Visibility.Collapsed;
                    txtMealNumber.Visibility = System.Windows.Visibility.Collapsed;
                    lblLink.Visibility = System.Windows.Visibility.Visible;
                    txtLink.Visibility = System.Windows.Visibility.Visible;
                    lblPhone.Visibility = System.Windows.Visibility.Visible;
                    txtPhone.Visibility = System.Windows.Visibility.Visible;
                    lblMealTime.Visibility = System.Windows.Visibility.Visible;
                    txtMealTime.Visibility = System.Windows.Visibility.Visible;
                    lblWxRoomNo.Visibility = System.Windows.Visibility.Visible;
                    txtWxRoomNo.Visibility = System.Windows.Visibility.Visible;
                    // Under type 2 the add, subtract and save buttons appear only when State is 4;
                    // every other state hides them.
                    switch (reserve.State)
                    {
                        case 4://待审核状态
                            btnAddDish.Visibility = System.Windows.Visibility.Visible;
                            btnSubtractDish.Visibility = System.Windows.Visibility.Visible;
                            btnSave.Visibility = System.Windows.Visibility.Visible;
                            break;
                        default:
                            btnAddDish.Visibility = System.Windows.Visibility.Collapsed;
                            btnSubtractDish.Visibility = System.Windows.Visibility.Collapsed;
                            btnSave.Visibility = System.Windows.Visibility.Collapsed;
                            break;
                    }
                    break;
            }
            this.DataContext = _vm;
            this.Owner = System.Windows.Application.Current.MainWindow;
            // Every window of this class registers for ConfirmOrderDetailVM messages, so the
            // comparison below lets a broadcast close only the window whose _vm matches the sent
            // instance and leaves any other open detail windows alone.
            Messenger.Default.Register<ConfirmOrderDetailVM>(this, (msg) =>
            {
                if (_vm == msg)
                    this.Close();
            });

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Expander_Expanded(Object sender, RoutedEventArgs e)
        {
            // Walks up from the expander to its enclosing DataGridRow and shows that row's
            // details; Expander_Collapsed does the same with Collapsed.
            var dgRow1 = this.FindVisualParent<DataGridRow>(sender as Expander);
            dgRow1.DetailsVisibility = System.Windows.Visibility.Visible;
        }

        private void Expander_Collapsed(Object sender, RoutedEventArgs e)
        {
            var dgRow2 = this.FindVisualParent<DataGridRow>(sender as Expander);
            dgRow2.DetailsVisibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Recursing one level per ancestor, returns the nearest ancestor of type T, starting at
        /// the child's visual parent so the child itself is never returned, or null once the root
        /// is passed without a match.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            var parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null) return null;

            var parent = parentObject as T;
            return parent ?? FindVisualParent<T>(parentObject);
        }
    }

}
