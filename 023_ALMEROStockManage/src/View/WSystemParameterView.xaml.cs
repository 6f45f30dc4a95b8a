/*
 * Code-behind for the system-parameter screen. Its only job is to create a WSystemParameterVM and
 * make it the DataContext.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Server.Contracts;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockContracts;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ALMERO.StockManage.Model;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// WSystemParameterView.xaml 的交互逻辑
    /// </summary>
    public partial class WSystemParameterView : UserControl
    {

        private WSystemParameterVM _vm;
        public WSystemParameterView()
        {
            InitializeComponent();
            // All behaviour comes from bindings to this VM; the view keeps a reference but calls
            // nothing on it.
            _vm = new WSystemParameterVM();
            this.DataContext = _vm;
        }
    }
}
