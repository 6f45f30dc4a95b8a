/*
 * User control for the expiration-warning list. The constructor creates an ExpirationWarningVM,
 * keeps it in the public _vm field so outside code can reach it, and binds it as the data context.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using StockModels.ModelSet;
using ALMERO.StockManage.ViewModel;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// 效期预警界面
    /// </summary>
    public partial class ExpirationWarningView : UserControl
    {
        public ExpirationWarningVM _vm;
        public ExpirationWarningView()
        {
            InitializeComponent();
            _vm = new ExpirationWarningVM();
            this.DataContext = _vm;
        }


        private void pageChanged(object sender, PageChangedEventArgs e)
        {
           
        }

        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
          
        }

    }
}
