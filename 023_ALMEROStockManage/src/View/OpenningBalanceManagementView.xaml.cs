/*
 * Hosts a balance-management page whose bindings and paging go through an
 * OpenningBalanceManagementModel created in the constructor. Assigning ViewModel also sets
 * DataContext through the property's change callback, and page changes from the pager are
 * forwarded to the model's Query.
 */
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// 报表手工余额
    /// </summary>
    public partial class OpenningBalanceManagementView : UserControl
    {

        public OpenningBalanceManagementView()
        {
            InitializeComponent();
            this.ViewModel = new OpenningBalanceManagementModel();
        }

        #region View对应的ViewModel
        /// <summary>
        /// The change callback copies each new ViewModel value into DataContext, so replacing the
        /// model rebinds the whole view.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(OpenningBalanceManagementModel), typeof(OpenningBalanceManagementView), new PropertyMetadata(null, (o, args) =>
            {
                ((OpenningBalanceManagementView)o).DataContext = args.NewValue;
            }));

        public OpenningBalanceManagementModel ViewModel
        {
            get { return (OpenningBalanceManagementModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        #endregion

        #region 页面事件

        private void DataPage_OnPageChanged(object sender, PageChangedEventArgs e)
        {
            // Requeries for the newly selected page index.
            this.ViewModel.Query(e.CurrentPageIndex);
        }

        #endregion
    }
}
