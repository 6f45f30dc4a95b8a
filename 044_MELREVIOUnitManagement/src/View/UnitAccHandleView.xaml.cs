/*
 * Code-behind for the unit account handling list: it sets a new UnitAccHandleVM as DataContext,
 * forwards pager changes to Refresh and opens a detail dialog for the selected account.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ViewModel;

namespace MELREVIO.UnitManagement.View
{
    /// <summary>
    /// UnitAccHandleView.xaml 的交互逻辑
    /// </summary>
    public partial class UnitAccHandleView : UserControl
    {
        private UnitAccHandleVM _VM;
        public UnitAccHandleView()
        {
            InitializeComponent();
            _VM = new UnitAccHandleVM();
            this.DataContext = _VM;
        }

        private void pageChanged(object sender, Controls.CustomControls.PageChangedEventArgs e)
        {
            _VM.Refresh(e.CurrentPageIndex);
        }

        private void UnitDetail_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks that come from a Hyperlink open the modal dialog, which gets the
            // selected account's ArchivesNo and UnitGua.
            if (e.OriginalSource is Hyperlink)
            { 
                 AccHandleDetailView accHandleDetailView = new AccHandleDetailView(_VM.SelectUnitAccount.ArchivesNo,_VM.UnitGua);
                accHandleDetailView.ShowDialog();
            }
        }
    }
}
