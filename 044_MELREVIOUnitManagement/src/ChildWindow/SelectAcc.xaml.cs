/*
 * Lets the user pick account entries for a unit, through SelectAccVM built from the unit code and
 * removeList. The caller reads the picks from _vm.RetItemList after the window closes. The
 * "CloseSelectAcc" message closes the window and keeps the list; Cancel sets it to null.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Hotel;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// SelectAcc.xaml 的交互逻辑
    /// </summary>
    public partial class SelectAcc : MetroWindow
    {
        public SelectAccVM _vm;

        public SelectAcc(string unitCode,List<ALMERO.SvcModel.Hotel.HUnitAccount> removeList)
        {
            InitializeComponent();
            _vm = new SelectAccVM(unitCode, removeList);
            DataContext = _vm;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelectAcc")
                {
                    this.Close();
                }
            });

        }
        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // This window has no Result flag, so clearing the list before closing is how a cancel
            // is told apart.
            _vm.RetItemList = null;
            this.Close();
        }


    }
}
