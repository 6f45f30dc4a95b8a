/*
 * Hosts a payables-statistics page backed by a PayablesStatisticsManagementModel created in the
 * constructor. Setting ViewModel also makes it the DataContext, and pager changes call the model's
 * Query with the new page index.
 */
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// 报表应付统计
    /// </summary>
    public partial class PayablesStatisticsManagementView : UserControl
    {

        public PayablesStatisticsManagementView()
        {
            InitializeComponent();
            this.ViewModel = new PayablesStatisticsManagementModel();
        }

        #region View对应的ViewModel
        /// <summary>
        /// The callback copies any assigned ViewModel, including null, straight into DataContext.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(PayablesStatisticsManagementModel), typeof(PayablesStatisticsManagementView), new PropertyMetadata(null, (d, e) =>
            {
                ((PayablesStatisticsManagementView)d).DataContext = e.NewValue;
            }));

        public PayablesStatisticsManagementModel ViewModel
        {
            get { return (PayablesStatisticsManagementModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        #endregion

        private void DataPage_OnPageChanged(object sender, PageChangedEventArgs e)
        {
            // Requeries the model for the page the pager moved to.
            this.ViewModel.Query(e.CurrentPageIndex);
        }
    }
}
