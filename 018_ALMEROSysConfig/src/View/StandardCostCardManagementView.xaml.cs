/*
 * Shows paged standard cost cards, filtered by business site, category and a show-all checkbox.
 * The view model is held in a dependency property whose change callback copies each new value into
 * DataContext, so assigning ViewModel is enough to rebind. The pager asks for the chosen page,
 * while every filter change reloads from page 1.
 */
using ALMERO.SysConfig.ViewModel;

using MELREVIO.Controls.CustomControls;

using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// StandardCostCardManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class StandardCostCardManagementView : UserControl
    {
        public StandardCostCardManagementView()
        {

            InitializeComponent();
            // Assigning through the property runs the change callback, which sets DataContext.
            ViewModel = new ALMERO.SysConfig.ViewModel.StandardCostCardManagementModel();

        }

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(StandardCostCardManagementModel), typeof(StandardCostCardManagementView), new PropertyMetadata(null, (o, args) =>
            {
                var view = (StandardCostCardManagementView)o;
                // args.NewValue may be null, in which case DataContext is cleared as well.
                view.DataContext = args.NewValue;
            }));

        public StandardCostCardManagementModel ViewModel
        {
            get
            {
                return (StandardCostCardManagementModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // The pager's CurrentPageIndex is passed straight to Refresh.
            ViewModel.Refresh(e.CurrentPageIndex);
        }

        /// <summary>
        /// 营业点改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BusinessSite_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This is skipped when RemovedItems is empty, as on the first bound selection, so the
            // list reloads only when the user changes site.
            if (e.RemovedItems.Count > 0)
            {
                // DishTypMethod runs before Refresh, and the reload starts from page 1 because the
                // site filter has changed.
                ViewModel.DishTypMethod();
                ViewModel.Refresh(1);
            }
        }

        /// <summary>
        /// 分类改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // The reload starts at page 1 because a new category can change the number of
                // pages.
                ViewModel.Refresh(1);
            }
        }

        /// <summary>
        /// 是否显示全部菜品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Each click reloads from page 1, whether the box was checked or cleared.
            ViewModel.Refresh(1);
        }
    }
}
