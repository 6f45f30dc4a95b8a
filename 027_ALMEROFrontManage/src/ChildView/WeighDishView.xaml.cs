/*
 * Lists weighed dishes in a paged, sortable view bound to WeighDishViewVM. The query button
 * reloads from Constants.PageIndex, and page changes reload the page index the pager reports; both
 * go through vm.Refresh. Column sorting reorders only the rows already in vm.listDishs and fetches
 * nothing new. Messages can bring the window to the front or close it.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.Utils;
using MahApps.Metro.Controls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// 称重菜特殊界面
    /// </summary>
    public partial class WeighDishView : MetroWindow
    {
        /// <summary>
        /// Public, so code outside the window can reach the view model and its list.
        /// </summary>
        public WeighDishViewVM vm;
        public WeighDishView()
        {
            InitializeComponent();
            vm = new WeighDishViewVM();
            this.DataContext = vm;
            #region 事件设置
            // "WeighDishViewSetActivate" brings this window to the front, "WeighDishViewClose"
            // closes it, and any other string is ignored.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "WeighDishViewSetActivate")
                {
                    this.Activate();
                }
                else if (msg == "WeighDishViewClose")
                {
                    Close();
                }
            });
            #endregion
        }
        
        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        //点击查询
        private void ShelveClick(object sender, System.Windows.RoutedEventArgs e)
        {
            vm.Refresh(Common.Constants.PageIndex);
        }
        //页数发生改变
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            vm.Refresh(e.CurrentPageIndex);
        }
        // 按列排序
        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
            // Sorting works on the current page in memory: SortId 1 passes true with the column
            // name TypeName, any other SortId passes false, and a new collection replaces
            // listDishs.
            var rResult = vm.listDishs.AsQueryable();
            if (e.SortId == 1)
            {
                vm.listDishs = rResult.OrderBy(e.TypeName, true).ToObservableCollection();
            }
            else
            {
                vm.listDishs = rResult.OrderBy(e.TypeName, false).ToObservableCollection();
            }
        }
    }

}
