/*
 * Opens the report-collection window: the constructor forwards the report type list, the
 * preselected strings and the report source number, along with the window itself, to a new view
 * model and binds it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using MahApps.Metro.Controls;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.ViewModel;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// ReportCollectView.xaml 的交互逻辑
    /// </summary>
    public partial class ReportCollectView : MetroWindow
    {
        /// <summary>
        /// Backing store for the internal ViewModel property, null until the constructor sets it.
        /// </summary>
        internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ReportCollectVm), typeof(ReportCollectView),
                                                               new PropertyMetadata(null));

        internal ReportCollectVm ViewModel
        {
            get { return (ReportCollectVm)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        public ReportCollectView(ObservableCollection<ReportType> rptTypeList, List<string> selectStrList,int rptSource)
        {
            InitializeComponent();
            // The arguments are passed on unchanged and unchecked.
            this.ViewModel = new ReportCollectVm(rptTypeList, selectStrList, rptSource,this);
            // ViewModel 属性不公开，XAML 经 DataContext 绑定视图模型
            DataContext = ViewModel;
        }
    }
}
