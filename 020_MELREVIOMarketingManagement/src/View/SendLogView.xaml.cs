// 补写：首次提交缺少此视图，按打开它的地方（040 ViewPairList、028 NavigateToView 的 new SendLogView()）与 SendLogViewVM 的公开方法（Refresh、ExportData）写出。
using MELREVIO.Controls.CustomControls;
using MELREVIO.MarketingManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MarketingManagement.View
{
    public partial class SendLogView : UserControl
    {
        /// <summary>
        /// One instance is shared by the query, export and paging handlers, and it is also the
        /// DataContext the bindings read.
        /// </summary>
        private SendLogViewVM _VM;

        public SendLogView()
        {
            InitializeComponent();
            _VM = new SendLogViewVM();
            DataContext = _VM;
        }

        /// <summary>
        /// A new query always restarts at page 1 and does not keep the current page index.
        /// </summary>
        private void Query_Click(object sender, RoutedEventArgs e)
        {
            _VM.Refresh(1);
        }

        /// <summary>
        /// Export is left entirely to the view model, and no page or filter values are passed from
        /// here.
        /// </summary>
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            _VM.ExportData();
        }

        /// <summary>
        /// Paging reloads the requested page through the same Refresh that the query button uses.
        /// </summary>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _VM.Refresh(e.CurrentPageIndex);
        }
    }
}
