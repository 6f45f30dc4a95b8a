/*
 * Hosts the dish-urging dialog for one order and a list of dishes. UrgeDishVM, built from both, is
 * the data context. The window closes on Cancel or on the "CloseUrgeDishView" message.
 */
using ALMERO.SvcModel.User;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MahApps.Metro.Controls;
using ALMERO.FrontManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// 催菜操作
    /// </summary>
    public partial class UrgeDishView : MetroWindow
    {
        UrgeDishVM _VM;
        public UrgeDishView(YUOrder order,List<ALMERO.SvcModel.User.YUOrderDishes> list)
        {
            this.InitializeComponent();
            _VM = new UrgeDishVM(order,list);
            this.DataContext = _VM;
            // Every string message reaches this handler, and only the exact close text acts on it.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseUrgeDishView")
                {
                    this.Close();
                }
            });
        }
        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
