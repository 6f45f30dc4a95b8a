/*
 * Hosts a paged list backed by a ClockMainVM that the constructor creates and sets as the data
 * context; each pager change asks the view model to reload that page.
 */
using System.Windows;
using System.Windows.Controls;
using Common.Control;
using MELREVIO.Client.Main.ExView.ViewModel;

namespace MELREVIO.Client.Main.ExView.PhoneHelper
{
    /// <summary>
    /// ClockMain.xaml 的交互逻辑
    /// </summary>
    public partial class ClockMain : UserControl
    {
        public ClockMainVM _VM = null;
        public ClockMain()
        {
            this.InitializeComponent();
            _VM =new ClockMainVM();
            this.DataContext = _VM;
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            _VM.Refush(e.CurrentPageIndex);
        }
    }
}
