/*
 * Pop-up window that lists the given stock-warning goods through an InventoryWarningHintVM built
 * from the list, kept in _vm and bound as the data context.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using System.Collections.ObjectModel;
using StockModels.ModelSet;
using System.Collections.Concurrent;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.StockManage.ViewModel;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// 库存预警弹出界面
    /// </summary>
    public partial class InventoryWarningHintView : MahApps.Metro.Controls.MetroWindow
    {
        public InventoryWarningHintView(ObservableCollection<GoodsWarningModel> goodsList)
        {
            InitializeComponent();
            _vm = new InventoryWarningHintVM(goodsList);
            this.DataContext = _vm;
            // Closes only on the exact string "InventoryWarningHintClose"; with no Owner set, the
            // window is not tied to the main window.
            Messenger.Default.Register<string>(this,(msg)=>{
                if (msg == "InventoryWarningHintClose")
                {
                    this.Close();
                }
            });
        }

        private InventoryWarningHintVM _vm;

        
    }
}
