/*
 * A dialog for picking business sites. The selection is held in SelectBusinessSiteViewVM. Add
 * copies the grid's SelectList into SelectBusinessList, keeping one entry per SiteCode. Save sets
 * the view model's flag to 1 before closing, while Cancel closes without touching it. This lets
 * the caller read flag and SelectBusinessList from _vm after the window closes.
 */
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// SelectBusinessSiteView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectBusinessSiteView : MetroWindow
    {
        public SelectBusinessSiteViewVM _vm;
        public SelectBusinessSiteView(List<ALMERO.SvcModel.Dining.BusinessSiteInfoModel> businessList)
        {

            InitializeComponent();
            _vm = new SelectBusinessSiteViewVM(businessList);
            DataContext = _vm;
            Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// Closes without setting flag, so the caller can tell the selection was dropped.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            _vm.flag = 1;
            Close();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            var li = new System.Collections.ObjectModel.ObservableCollection<ALMERO.SvcModel.Dining.BusinessSiteInfoModel>();
            // The previous selection is dropped first, even when the warning below ends the method
            // early.
            _vm.SelectBusinessList.Clear();
            if (_vm.result == false && _vm.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择营业点！");
                return;
            }
            // Each selected item is cast to BusinessSiteInfoModel, so a row of any other type
            // would throw here.
            _vm.SelectList.ToList().ForEach(x => _vm.SelectBusinessList.Add((ALMERO.SvcModel.Dining.BusinessSiteInfoModel)x));

            // Keeps the first entry per SiteCode: codes A, B, A give the first A, then B.
            foreach (var k in (_vm.SelectBusinessList.ToList().Select(x=>x.SiteCode).Distinct()).ToList())
            {
                if (_vm.SelectBusinessList.Where(x => x.SiteCode == k).Any())
                {
                    ALMERO.SvcModel.Dining.BusinessSiteInfoModel model = _vm.SelectBusinessList.Where(x => x.SiteCode == k).First();
                    
                        li.Add(model);
                }
            }
            _vm.SelectBusinessList = li;
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            _vm.SelectBusinessList.Clear();
        }
    }
}
