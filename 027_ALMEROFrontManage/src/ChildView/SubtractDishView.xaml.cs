/*
 * A dish-reduction window that builds SubtractDishVM from the given dish list and lets each grid
 * row's Expander show or hide that row's details. FindVisualParent climbs from the Expander to its
 * DataGridRow so the row's DetailsVisibility follows the expander state. The window closes on
 * Cancel or when a SubtractDishVM message carrying this window's own view model is sent.
 */
using ALMERO.FrontManage.ViewModel;
using MELREVIO.CommonWindows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Food;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// SubtractDishView.xaml 的交互逻辑
    /// </summary>
    public partial class SubtractDishView : MetroWindow
    {
        public SubtractDishVM _VM;


        public SubtractDishView(System.Collections.Generic.List<SelectDishInfoModel> dishList)
        {
            InitializeComponent();
            _VM = new SubtractDishVM(dishList);
            this.Owner = Application.Current.MainWindow;
            this.DataContext = _VM;

            Messenger.Default.Register<SubtractDishVM>(this, (a) =>
            {
                // Comparing references means a message carrying another window's view model is
                // ignored.
                if (_VM == a)
                {
                    this.Close();
                }
            });
           
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
             this.Close();
        } 

        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.DataGridRow row = FindVisualParent<DataGridRow>(sender as Expander);
            row.DetailsVisibility = Visibility.Collapsed;
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.DataGridRow row = FindVisualParent<DataGridRow>(sender as Expander);

            row.DetailsVisibility = Visibility.Visible;
        }


        /// <summary>
        /// Recursive: returns the nearest ancestor of type T, or null once GetParent reaches the
        /// root; for an Expander inside a cell it climbs past the cell and its presenters until it
        /// meets the DataGridRow.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child);

            if (parentObject == null) return null;

            T parent = parentObject as T;
            if (parent != null)
                return parent;
            else
            {
                return FindVisualParent<T>(parentObject);
            }
        }
    }
}
