/*
 * Lets the user choose settlements from a supplied list and reports the choice through public
 * fields. A "SelectBusiness" message carries the chosen list; the handler stores it, builds a
 * summary string and closes the window, so callers read selectList and selectStr after it closes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectBusinessView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectBusinessView
    {
        private SelectBusinessVm _vm;
        /// <summary>
        /// Left null when the window closes without a selection message.
        /// </summary>
        public List<THSettlement> selectList;
        public string selectStr;

        public SelectBusinessView(List<THSettlement> realList)
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;
            _vm = new SelectBusinessVm(realList);
            DataContext = _vm;

            Messenger.Default.Register<object>(this, "SelectBusiness", SelectedBusiness);
        }

        /// <summary>
        /// 获取选择项
        /// </summary>
        /// <param name="obj"></param>
        private void SelectedBusiness(object obj)
        {
            selectList = obj as List<THSettlement>;
            // A count equal to the view model's SettleCount yields "全部"; otherwise, for example, 3
            // of 10 yields "选中3项".
            if (selectList.Count == _vm.SettleCount)
                selectStr = "全部";
            else
                selectStr = "选中" + selectList.Count + "项";

            Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
