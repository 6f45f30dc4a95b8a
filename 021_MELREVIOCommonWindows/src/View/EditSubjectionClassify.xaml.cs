/*
 * Hosts the edit dialog for a classification: the constructor sets the window title, builds the
 * view model from the subject type and optional ID, and hands it the window itself.
 */
using System.Windows;
using MahApps.Metro.Controls;
using MELREVIO.CommonWindows.ViewModel;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// EditSubjectionClassify.xaml 的交互逻辑
    /// </summary>
    public partial class EditSubjectionClassify : MetroWindow
    {
        /// <summary>
        /// Registered with a null default, so ViewModel stays null until the constructor assigns
        /// it.
        /// </summary>
        internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(EditSubjectionClassifyVm), typeof(EditSubjectionClassify),
                                                                       new PropertyMetadata(null));

        internal EditSubjectionClassifyVm ViewModel
        {
            get { return (EditSubjectionClassifyVm)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        public EditSubjectionClassify(string title,string subjectType,long? subjectID=null)
        {
            this.InitializeComponent();
            this.Title = title;
            // The window is passed in as well, so the view model holds a reference to its own
            // window.
            this.ViewModel=new EditSubjectionClassifyVm(subjectType,subjectID,this);
            // ViewModel 属性不公开，XAML 经 DataContext 绑定视图模型
            DataContext = ViewModel;
        }
    }
}
