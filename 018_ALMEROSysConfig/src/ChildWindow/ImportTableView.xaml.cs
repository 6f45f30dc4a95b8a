/*
 * Import window bound to an ImportTableViewVM. It closes itself when the messenger delivers its
 * own view model, and a "SetActivate" string message brings it to the front.
 */
using Microsoft.Win32;
using System.Windows;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// ImportTableView.xaml 的交互逻辑
    /// </summary>
    public partial class ImportTableView : MetroWindow
    {
        public ImportTableViewVM ViewModel
        {
            get { return DataContext as ImportTableViewVM ?? (ImportTableViewVM)(DataContext = new ImportTableViewVM()); }
            set { DataContext = value; }
        }
        public ImportTableView()
        {
            InitializeComponent();
            ViewModel = new ImportTableViewVM();
            Messenger.Default.Register<ImportTableViewVM>(this, a =>
            {
                if (ViewModel == a)
                {
                    this.Close();
                }
            });
            // Every string message reaches this window; only the exact text SetActivate activates
            // it.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "SetActivate")
                {
                    Activate();
                }
            });
            this.Unloaded += (s, e) =>
            {
                Messenger.Default.Unregister<ImportTableViewVM>(this);
            };
        }
    }
}
