/*
 * Hosts an OTA account view whose view model is created here and set as DataContext. When a detail
 * tab is selected, the row behind that tab becomes the selected account, and the tab's index picks
 * which query the view model runs. The clearing and prepay handlers have no body.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Common;
using CustomerManagement.ViewModel;
using Common.Control;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using MELREVIO.Server.NewModel.Hotel;
using System.Windows.Controls.Primitives;
using MELREVIO.Server.Models.Hotel;
namespace CustomerManagement.View
{
    public partial class OTAAccountPrcessView : UserControl
    {
 
        private OTAAccountPrcessVm _VM;
        public OTAAccountPrcessView()
        {
            InitializeComponent();
         
            _VM = new OTAAccountPrcessVm();
            this.DataContext = _VM;

        }

        /// <summary>
        /// 账单清帐
        /// </summary>
        private void AccountClearing_Click(object sender, RoutedEventArgs e)
        {
 
        }

        #region 右键菜单
 

        /// <summary>
        /// 预付
        /// </summary>
        private void Beforehand_Click(object sender, RoutedEventArgs e)
        {
         
        }

       
        #endregion


        /// <summary>
        /// TaBable值改变时
        /// </summary>
        private void RadTabControl_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            if (_VM == null)
            {
                // Falls back to DataContext when the field is empty, so the query below can still
                // run.
                _VM = this.DataContext as OTAAccountPrcessVm;
            }
            RadTabControl tabControl = sender as RadTabControl;
            if (tabControl == null)
            {
                return;
            }
            int selectedTabIndex = tabControl.SelectedIndex;
            // An index of -1 means no tab is selected, so nothing is queried.
            if (selectedTabIndex == -1)
            {
                return;
            }
            var selectedItem = this.RadGvOrder.SelectedItem;
            if (_VM != null)
            {
                
                // The query is chosen by the index of the selected detail tab, so reordering the
                // tabs in XAML changes which query each tab runs.
                // 补写：明细页所在行即要查的 OTA（展开明细不会选中该行），ExecSelect 查的是 SelectedUnitAcccout
                _VM.SelectedUnitAcccout = tabControl.DataContext as Model.HotelModels.UnitAccountModel;
                // The account has to be assigned before ExecSelect, because the query reads
                // SelectedUnitAcccout.
                _VM.ExecSelect(selectedTabIndex);
            }
        }
    }
}
