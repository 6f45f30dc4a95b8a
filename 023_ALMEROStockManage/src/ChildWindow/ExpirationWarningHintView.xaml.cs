/*
 * Pop-up window that shows the given expiration-warning goods through an ExpirationWarningHintVM
 * built from the list, and closes on the "ExpirationWarningHintClose" string message.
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
    /// 效期预警弹出界面
    /// </summary>
    public partial class ExpirationWarningHintView : MahApps.Metro.Controls.MetroWindow
    {
        public ExpirationWarningHintView(ObservableCollection<ExpirationWarningModel> goodsList)
        {
            InitializeComponent();
            // The view model lives only as the data context, and no Owner is set, unlike
            // AddSaleOut.
            this.DataContext = new ExpirationWarningHintVM(goodsList);
            Messenger.Default.Register<string>(this,(msg)=>{
                if (msg == "ExpirationWarningHintClose")
                {
                    this.Close();
                }
            });
        }

       
    }
}
