/*
 * Import window whose data context is an ImportDishesViewModel. It closes itself when the
 * messenger delivers that same view model, and it drops the registration on unload.
 */
using System.Windows;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// ImportDishesView.xaml 的交互逻辑
    /// </summary>
    public partial class ImportDishesView : MetroWindow
    {
        public ImportDishesView()
        {
            InitializeComponent();
            ViewModel = new ImportDishesViewModel();
            Owner = Application.Current.MainWindow;
            // Every registered window receives each message of this type, so the equality check
            // limits closing to the window whose own view model is the message.
            Messenger.Default.Register<ImportDishesViewModel>(this, a =>
            {
                if (ViewModel == a)
                {
                    this.Close();
                }
            });
            this.Unloaded += (s, e) =>
            {
                Messenger.Default.Unregister<ImportDishesViewModel>(this);
            };
        }

        public ImportDishesViewModel ViewModel
        {
            // When DataContext holds something else, a new view model is created and stored, so
            // the getter never returns null.
            get { return DataContext as ImportDishesViewModel ?? (ImportDishesViewModel)(DataContext = new ImportDishesViewModel()); }
            set { DataContext = value; }
        }
    }
}
