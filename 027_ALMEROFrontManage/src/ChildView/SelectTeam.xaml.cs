/*
 * A modal team picker backed by SelectTeamVM with paging; Save closes with Result true only after
 * _vm.SelectTeam has been chosen, otherwise it warns and stays open.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// SelectTeam.xaml 的交互逻辑
    /// </summary>
    public partial class SelectTeam : MetroWindow
    {
        
        public SelectTeamVM _vm;

        /// <summary>
        /// Remains false on Cancel or any close that bypasses Save.
        /// </summary>
        public bool Result;

        public SelectTeam()
        {
            InitializeComponent();
            _vm = new SelectTeamVM();
            this.DataContext = _vm;

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if(_vm.SelectTeam==null)
            {
                NotificationShow.ShowWarningBox("请选择团队！");
                return;
            }

            Result = true;
            this.Close();
        }


        /// <summary>
        /// Each page change reloads the view model for the reported page index.
        /// </summary>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }



    }
}
