/*
 * Hosts the print-settings dialog. Its view model is created with a reference to the window and
 * exposed through a dependency property that also becomes the DataContext, so XAML bindings
 * resolve against it.
 */
using MahApps.Metro.Controls;

using System.Windows;

using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.Common;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// PrintSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class PrintSettingView : MetroWindow
    {

        /// <summary>
        /// The change callback copies each new value into DataContext, so assigning ViewModel alone
        /// rebinds the whole window.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(PrintSettingViewModel), typeof(PrintSettingView),
           new PropertyMetadata(null, (o, args) =>
           {
               (o as PrintSettingView).DataContext = args.NewValue;
           }));

        public PrintSettingViewModel ViewModel
        {
            get { return (PrintSettingViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public PrintSettingView()
        {
            InitializeComponent();
            ViewModel = new PrintSettingViewModel(this);

        }

    }
}
