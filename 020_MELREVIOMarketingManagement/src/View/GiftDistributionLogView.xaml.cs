// 补写：首次提交缺少此视图，按打开它的地方（040 ViewPairList、028 NavigateToView 的 new GiftDistributionLogView()）与 GiftDistributionLogViewModel（Fresh 按页查询）写出。
using MELREVIO.Controls.CustomControls;
using MELREVIO.MarketingManagement.ViewModel;
using System.Windows.Controls;

namespace MELREVIO.MarketingManagement.View
{
    public partial class GiftDistributionLogView : UserControl
    {
        /// <summary>
        /// Created once in the constructor and kept for the view's lifetime, so the page-change
        /// handler calls the same instance that the XAML binds to.
        /// </summary>
        private GiftDistributionLogViewModel _VM;

        public GiftDistributionLogView()
        {
            InitializeComponent();
            _VM = new GiftDistributionLogViewModel();
            // Assigned after InitializeComponent, so the bindings resolve against this view model
            // as soon as it is set.
            DataContext = _VM;
        }

        /// <summary>
        /// Passes the pager's new page index straight to Fresh, which reloads that page.
        /// </summary>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _VM.Fresh(e.CurrentPageIndex);
        }
    }
}
