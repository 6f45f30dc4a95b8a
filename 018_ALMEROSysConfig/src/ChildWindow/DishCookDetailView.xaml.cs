/*
 * Window for one cooking-method model. Its title is built from the model's CookName, a view model
 * built from the same model becomes the data context, and the cancel handler closes it.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ViewModel;
using MahApps.Metro.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// DishCookDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class DishCookDetailView : MetroWindow
    {
        public DishCookDetailViewVM vm;
        public DishCookDetailView(DishCookingModel dishCook)
        {
            InitializeComponent();
            // A null CookName concatenates as empty text, but a null model throws here.
            Title = "做法("+ dishCook.CookName+")关联菜品数量" ;
            vm = new DishCookDetailViewVM(dishCook);
            DataContext = vm;
        }

        /// <summary>
        /// 关闭查询列表窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
