/*
 * Imports goods from an Excel file into the product maintenance view model passed to the
 * constructor. One button saves a copy of the bundled .xls template, and another lets the user
 * pick a workbook whose path is kept in a field. The import button runs the view model's
 * ImportExcelToGoods on a worker thread. The view model's IsImportOk flag is cleared when the
 * dialog opens and read after the import, which decides between closing the dialog and showing a
 * failure message. While the import runs, a mask covers the form and the form is dimmed and
 * disabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using System.Threading;
using Common.Event;
using DepotManagement.ViewModels;
using Model;
using System.IO;
using System.Net;
namespace DepotManagement.ChildWindow
{
    public partial class GoodsImport : RadWindow
    {
        public GoodsImport(ProductMaintenanceViewModel viewModel)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = viewModel;

            //解决VM每一次都带着IsImportOk弹出窗口时默认为true的情况
            if (_vm.IsImportOk)
            {
                _vm.IsImportOk = false;
            }
            MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += new KeyEventHandler(Window_KeyDown);

        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string path = System.AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//对话筐中出现chm问题
        {
            Point p = e.GetPosition(sender as UIElement);

            VisualTreeHelper.HitTest(this, null,
                new HitTestResultCallback(
                    (func) =>
                    {
                        if (func.VisualHit is Image)
                        {
                            if ((func.VisualHit as Image).Name == "helpBtn")
                            {
                                HelpAction();
                            }
                        }
                        return HitTestResultBehavior.Stop;
                    }),
                new PointHitTestParameters(p));
        }
        private void HelpAction()
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory;

            System.Windows.Forms.Help.ShowHelp(null, path + @"帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, @"库存.html#8.1.3.3");
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // DownloadFile with a local path copies the template file. The source is under the
            // base directory, not the current working directory, so it does not depend on where
            // the process was started.
            WebClient webClient = new WebClient();
            String strFileNamePath = "";
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog.Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx";
            saveFileDialog.FileName = "商品导入模板";
            // Nothing is copied if the dialog is cancelled. The copied bytes are always the .xls
            // template, even when the xlsx filter is chosen, so only the target file name differs.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                strFileNamePath = saveFileDialog.FileName;
                webClient.DownloadFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"File\商品导入模板.xls"), strFileNamePath);
            }
            webClient.Dispose();
        }
        private void RadButton_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                // The import runs on a new thread so the window stays responsive. Every control
                // change is queued back to the UI thread with Dispatcher.BeginInvoke, because
                // controls can only be touched from the thread that created them.
                Thread t = new Thread(new ThreadStart(() =>
                {
                    // The loading state is queued rather than applied at once, so the import below
                    // may already be running before the mask appears.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        SetLoadingState();
                    }), null);

                    // If no file was picked, or the chosen file has since gone, the file-missing
                    // message is shown instead of importing.
                    if (File.Exists(filePath))
                    {
                        _vm.ImportExcelToGoods(filePath);
                        // IsImportOk is read only after ImportExcelToGoods returns, so it reflects
                        // this import.
                        if (_vm.IsImportOk)
                        {
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                SetNoramlState();
                                this.Close();
                            }), null);

                        }
                        else
                        {
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                SetNoramlState();
                                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "导入数据失败" });
                            }), null);
                        }
                    }
                    else
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            SetNoramlState();
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "文件不存在，请重新选择" });
                        }), null);
                    }
                }));
                t.Start();
            }
            catch
            {
                // Reached only when creating or starting the thread fails. The thread body runs
                // later, outside this try block.
                SetNoramlState();
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "导入数据失败" });
            }
        }

        /// <summary>
        /// Shows the mask and dims and disables the main panel, so no other button can be pressed
        /// during an import. SetNoramlState reverses each of the three settings.
        /// </summary>
        private void SetLoadingState()
        {
            this.mask.Visibility = Visibility.Visible;
            this.main.Opacity = 0.1;
            this.main.IsEnabled = false;
        }

        private void SetNoramlState()
        {
            this.mask.Visibility = Visibility.Collapsed;
            this.main.Opacity = 1;
            this.main.IsEnabled = true;
        }
        private void RadButton_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Written on the UI thread by the select button and read by the import worker thread.
        /// </summary>
        string filePath = "";
        private ProductMaintenanceViewModel _vm;
        private void RadButton_Click_Select(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            // RestoreDirectory puts the working directory back after the dialog. The template path
            // above does not depend on it.
            fileDialog.InitialDirectory = @"D:\";
            fileDialog.RestoreDirectory = true;
            fileDialog.Filter = "Microsoft Excel files(*.xls)|*.xls;*.xlsx";
            fileDialog.FilterIndex = 2;
            // On cancel, the previous path and text box stay as they were.
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filePath = fileDialog.FileName;
                // The text box only displays the path. The import uses the field.
                this.FilePath.Text = filePath;
            }
        }
    }
}
