/*
 * Creates an OutWarehouseSettingVM, keeps it in the public VM field and makes it the DataContext,
 * so the page's bindings resolve against that one instance.
 */
using ALMERO.Common;
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// 参数设置 -领出餐厅单首页
    /// </summary>
    public partial class OutWarehouseSettingView : UserControl
    {
        public ALMERO.StockManage.ViewModel.OutWarehouseSettingVM VM;

        public OutWarehouseSettingView()
        {
            InitializeComponent();
            VM = new OutWarehouseSettingVM();
            this.DataContext = VM;
        }
    }
}
