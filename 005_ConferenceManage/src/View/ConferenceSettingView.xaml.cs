/*
 * Creates a ConferenceSettingVm when the view is constructed and sets it as DataContext, so the
 * XAML bindings read from that view model.
 */
using System.Windows.Controls;
using ConferenceManage.ViewModel;

namespace ConferenceManage.View
{
    /// <summary>
    /// ConferenceSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class ConferenceSettingView : UserControl
    {
        private ConferenceSettingVm vm;
        public ConferenceSettingView()
        {
            InitializeComponent();
            vm = new ConferenceSettingVm();
            this.DataContext = vm;
        }
    }
}
