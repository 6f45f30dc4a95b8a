/*
 * Hosts the dialog for adding or editing a room billing method setting. The constructor picks an
 * add or edit title by whether a code was passed, builds the view model from that code, and closes
 * the window when a messenger message carries that same view model instance.
 */
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// AddAndEditBillingMethod.xaml 的交互逻辑
    /// </summary>
    public partial class AddAndEditBillingMethod : MetroWindow
    {
        public ALMERO.SysConfig.ViewModel.AddAndEditBillingMethodVM ViewModel
        {
            get { return this.DataContext as ALMERO.SysConfig.ViewModel.AddAndEditBillingMethodVM ?? (this.DataContext = new ALMERO.SysConfig.ViewModel.AddAndEditBillingMethodVM()) as ALMERO.SysConfig.ViewModel.AddAndEditBillingMethodVM; }
            set { this.DataContext = value; }
        }

        public AddAndEditBillingMethod(string code = null)
        {
            InitializeComponent();
            this.Title = code == null ? "新增包厢计费方式设置" : "修改包厢计费方式设置";
            Owner = Application.Current.MainWindow;
            ViewModel = new ViewModel.AddAndEditBillingMethodVM(code);
            // The reference check makes each open dialog close only for its own view model, and
            // unregistering on Unloaded drops the handler.
            Messenger.Default.Register<ALMERO.SysConfig.ViewModel.AddAndEditBillingMethodVM>(this, a =>
            {
                if (ViewModel == a)
                {
                    this.Close();
                }
            });
            this.Unloaded += (s, e) => Messenger.Default.Unregister<ALMERO.SysConfig.ViewModel.AddAndEditBillingMethodVM>(this);
        }
    }
}
