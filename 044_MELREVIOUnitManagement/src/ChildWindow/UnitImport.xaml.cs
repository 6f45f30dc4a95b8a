/*
 * Code-behind for the window that imports protocol units from an Excel file. The user can save a
 * template copy, choose a file into filePath, run a pre-import check, and then import. Both the
 * check and the import run on a new thread, and every UI change is posted back through the
 * dispatcher. SetLoadingState masks and disables the main area while the work runs, and each exit
 * path posts SetNoramlState to restore it. Choosing a file enables the import button rd_imp, and a
 * failed pre-import check disables it again.
 */
using MahApps.Metro.Controls;
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// UnitImport.xaml 的交互逻辑
    /// </summary>
    public partial class UnitImport : MetroWindow
    {
        private ViewModel.UnitImportVM _vm;
        /// <summary>
        /// Stays empty until a file is chosen. File.Exists("") is false, so running an action with
        /// no file chosen shows the "file does not exist" warning.
        /// </summary>
        private string filePath = "";
        public UnitImport(ViewModel.GuaUnitManageViewVM viewModel)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            #region vm
            _vm = new ViewModel.UnitImportVM();
            #endregion
            DataContext = _vm;
           
            // Makes sure the window starts with IsImportOk false, so the import handler judges
            // only the result of its own import.
            if (_vm.IsImportOk)
            {
                _vm.IsImportOk = false;
            }
            
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // DownloadFile is given a local path here, under the File folder of the process's
            // current directory. It copies that template to the path the user chose.
            System.Net.WebClient ls_webClient = new System.Net.WebClient();
            string path = "";
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);//初始化默认为桌面
            dlg.Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx";//设置文件类型
            dlg.FileName = "协议单位导入模板";
            dlg.RestoreDirectory = true;
            // Cancelling the dialog copies nothing, and the client is disposed in either case.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                path = dlg.FileName;
                ls_webClient.DownloadFile(Directory.GetCurrentDirectory() + "\\File\\协议单位导入模板.xls", path);
                Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("成功");
            }
            ls_webClient.Dispose();
        }

        private void RadButton_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadButton_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                // The work runs on its own thread so the window stays responsive. Controls are
                // touched only through Dispatcher.BeginInvoke.
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    // BeginInvoke only queues the call. Calls queued at the same priority run in
                    // order, so the loading state is always applied before any later restore.
                    Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        SetLoadingState();
                    }));
                    try
                    {
                    if (File.Exists(filePath))
                    {
                        // A file that is locked by another program, such as one still open in
                        // Excel, is rejected with a warning before anything is read.
                        if (ALMERO.Common.Common.CommonFun.IsFileInUse(filePath))
                        {
                            Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                            {
                                SetNoramlState();
                                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                            }));
                            return;
                        }
                        // Success is judged by the view model's IsImportOk flag, not by res. The
                        // text in res is shown only when the import fails.
                        var res = _vm.ImportExcelToUnit(filePath);

                        if (_vm.IsImportOk) 
                        {
                            Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                            {
                                SetNoramlState();
                                Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("导入成功");
                                // Closing inside the dispatched action keeps the close on the UI
                                // thread, after the success box has been shown.
                                this.Close();
                            }));
                        }
                        else
                        {
                            Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                            {
                                txtResult.Text = "导入:" + res;
                                SetNoramlState();

                                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("导入数据失败");
                            }));
                        }
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            SetNoramlState();
                            Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("文件不存在，请重新选择");
                        }));
                    }
                    }
                    catch
                    {
                        // Any exception thrown while importing on the worker thread ends here and
                        // is reported as an import failure. If it escaped this catch, it would be
                        // unhandled on a background thread.
                        Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            SetNoramlState();
                            Controls.NotificationShowMessage.NotificationShow.ShowErrorBox("导入数据失败");
                        }));
                    }

                }));
                thread.Start();
            }
            catch
            {
                // The outer catch covers only creating and starting the thread. It runs on the UI
                // thread, so it restores the state directly.
                SetNoramlState();
                Controls.NotificationShowMessage.NotificationShow.ShowErrorBox("导入数据失败");
            }
            
        }

        #region SetLoadingState
        /// <summary>
        /// The mask is shown and the main area is dimmed to 0.1 opacity and disabled, so no second
        /// action can be started while one is running.
        /// </summary>
        private void SetLoadingState()
        {
            mask.Visibility = System.Windows.Visibility.Visible;
            main.Opacity = 0.1;
            main.IsEnabled = false;
        }
        #endregion

        #region SetNoramlState
        private void SetNoramlState()
        {
            mask.Visibility = System.Windows.Visibility.Collapsed;
            main.Opacity = 1;
            main.IsEnabled = true;
        }
        #endregion

        private void RadButton_Click_Select(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.InitialDirectory = @"D:\";
            dialog.RestoreDirectory = true;
            dialog.Filter = "Microsoft Excel files(*.xls)|*.xls;*.xlsx";

            dialog.FilterIndex = 2;

            System.Windows.Forms.DialogResult result = dialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {

                //读取文件
                filePath = dialog.FileName;

                //文件路径
                FilePath.Text = filePath;

                // Each new selection enables import again and clears the previous result text.
                rd_imp.IsEnabled = true;
                txtResult.Text = string.Empty;
            }
        }

        /// <summary>
        /// Runs the pre-import check using the same thread and dispatcher pattern as the import.
        /// The text returned by PreImportingCheck is shown with the "预导入:" prefix whether the check
        /// passes or fails.
        /// </summary>
        private void RadButton_Click_3(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        SetLoadingState();
                    }));
                    try
                    {
                    if (File.Exists(filePath))
                    {
                        if (ALMERO.Common.Common.CommonFun.IsFileInUse(filePath))
                        {
                            Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                            {
                                SetNoramlState();
                                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                            }));
                            return;
                        }
                        // Only the exact text "成功" counts as a pass. A null result throws here and
                        // is reported through the catch below.
                        var res = _vm.PreImportingCheck(filePath);
                        if (res.Equals("成功"))
                        {
                            Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                            {
                                txtResult.Text = "预导入:" + res;
                                SetNoramlState();
                                // A passed check enables rd_imp, and a failed check disables it.
                                // This ties the import button to the outcome of the most recent
                                // check.
                                rd_imp.IsEnabled = true;
                            }));
                        }
                        else
                        {
                            Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                            {
                                txtResult.Text = "预导入:" + res;
                                SetNoramlState();
                                rd_imp.IsEnabled = false;
                                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("预导入数据失败");
                            }));
                        }
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            SetNoramlState();
                            Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("文件不存在，请重新选择");
                        }));
                    }
                    }
                    catch
                    {
                        Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            SetNoramlState();
                            Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("预导入数据失败");
                        }));
                    }

                }));
                thread.Start();
            }
            catch
            {
                SetNoramlState();
                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("预导入数据失败");
            }

        }
    }
}
