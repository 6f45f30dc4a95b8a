/*
 * Code-behind for a dish-picking window owned by the application's main window, with AddDishVM as
 * its data context. It closes on Cancel or when the "CloseAddDish" string arrives through the MVVM
 * Light default messenger. Row expanders toggle row details by walking up to the owning
 * DataGridRow. Any numeric change recomputes the view model's total dish count from its selected
 * list.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// AddDish.xaml 的交互逻辑
    /// </summary>
    public partial class AddDish : MetroWindow
    {
        public AddDishVM _VM;
        public AddDish()
        {
            this.InitializeComponent();
            _VM = new AddDishVM();
            // An owned window stays above its owner and minimizes with it.
            Owner = Application.Current.MainWindow;
            this.DataContext = _VM;
            // The registration is keyed by this window. Any other string message is ignored.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseAddDish")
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
            Expander exp1 = sender as Expander;
            DataGridRow row1 = this.FindVisualParent<DataGridRow>(exp1);
            row1.DetailsVisibility = Visibility.Collapsed;
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            Expander exp1 = sender as Expander;
            DataGridRow row1 = this.FindVisualParent<DataGridRow>(exp1);
            row1.DetailsVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Returns the nearest ancestor of type T, or null at the root. The starting element is not
        /// tested.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                return this.FindVisualParent<T>(parentObject);
            }
        }

        private void NumericUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double?> e)
        {
            // Sum over a nullable selector skips nulls and yields a non-null result, 0 for an
            // empty list, so Value does not fail. For example, 2, null and 3 give 5.
            _VM.DishCount = _VM.SelectList.Sum(s => s.OrderNum).Value;
        }    
    }
}
