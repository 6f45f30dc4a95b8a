/*
 * Hosts a SynthesisReportVM as the DataContext and passes the button click on to the view model's
 * ExecCollect.
 */
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;

namespace SynthesisReport.View
{
    /// <summary>
    /// SynthesisReportView.xaml 的交互逻辑
    /// </summary>
    public partial class SynthesisReportView : UserControl
    {
        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="unity"></param>
        /// <param name="region"></param>
        public SynthesisReportView(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            VM = new SynthesisReportVM(unity, region);
            DataContext = VM;
        }

        public SynthesisReportView()
        {
            InitializeComponent();
            // Without arguments, the view model receives null for both the container and the
            // region manager.
            VM = new SynthesisReportVM(null,null);
            DataContext = VM;
        }

        /// <summary>
        /// ViewModel
        /// </summary>
        public SynthesisReportVM VM { get; private set; }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Each click runs the collect once; this view adds no parameters of its own.
            VM.ExecCollect();
        }

    }
}
