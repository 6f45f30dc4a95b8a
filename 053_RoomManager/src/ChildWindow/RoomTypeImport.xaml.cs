/*
 * Lets the user import room types from an Excel file. The user can save a blank template, pick a
 * file and start the import. The import runs on a worker thread, which calls the shared
 * RoomTypeViewModel's ImportExcelToRoomType method and then reads its IsImportOk flag to decide
 * the outcome. Every change to the window goes back through the Dispatcher. While the import runs,
 * a mask covers the form and input is disabled. F1 or a click on the help image opens the help
 * file.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using System.Threading;
using RoomManager.ViewModel;
using Common;
using Common.Event;


namespace RoomManager.ChildWindow
{
    public partial class RoomTypeImport 
    {
        #region 字段

        /// <summary>
        /// The caller passes this view model in, so the room types it imports stay in the caller's
        /// view model after the window closes.
        /// </summary>
        RoomTypeViewModel _vm = null;

        #endregion

        #region 构造函数

        public RoomTypeImport(RoomTypeViewModel viewModel)
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;

            MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);

            KeyDown += Window_KeyDown;
            _vm = viewModel;
            // The worker thread reads IsImportOk after the import to decide whether to close the
            // window, so a true value left from an earlier import is cleared here.
            if (_vm.IsImportOk)
            {
                _vm.IsImportOk = false;
            }
           
        }
        #endregion

        #region 帮助事件
        private void Window_KeyDown(object sender, KeyboardEventArgs e)
        {
            // Checks the live keyboard state rather than the event's key, so F1 counts whenever it
            // is held down during any KeyDown.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The point is taken relative to the sender, and this window is also the hit-test
            // root, so both use the same coordinates.
            Point pt = e.GetPosition(sender as UIElement);
            VisualTreeHelper.HitTest(
                this, null,
                delegate(HitTestResult func)
                {
                    // Only the topmost visual under the point is checked, because the callback
                    // always returns Stop after the first hit. Help opens only if that visual is
                    // the Image named helpBtn.
                    if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                    return HitTestResultBehavior.Stop;
                },
                new PointHitTestParameters(pt));
        }

        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // Opens a fixed topic inside the help file, which is expected in the application's
            // base directory.
            System.Windows.Forms.Help.ShowHelp(null, path + @"帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, @"房型房间.html#13.2.1.2");
        }

        #endregion

        #region 按钮Click事件
       
        /// <summary>
        /// 模板下载操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // DownloadFile is given a local path, so it copies the bundled template from the File
            // folder under the current directory to the location the user chose.
            WebClient wc = new WebClient();
            string fileLocation = "";
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop); 
            sfd.RestoreDirectory = true;
            sfd.Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx";     //设置要选择的文件的类型
            sfd.FileName = "房型导入模板";
            if (sfd.ShowDialog() ==System.Windows.Forms.DialogResult.OK)
            {
                fileLocation = sfd.FileName;

                // The source is always the .xls template, even if the user picks the xlsx filter.
                // The target is just the name chosen in the dialog.
                wc.DownloadFile(System.IO.Directory.GetCurrentDirectory() + @"\File\" + "房型导入模板.xls", fileLocation);
            }
            // Runs whether or not the dialog was confirmed, so the client is released in both
            // cases.
            wc.Dispose();
        }

        /// <summary>
        /// 点击导入按钮执行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                Thread thread_DownloadExecute;
                // The import runs off the UI thread so the loading mask can be drawn while
                // ImportExcelToRoomType does its work.
                thread_DownloadExecute = new Thread(() =>
                {
                    #region 导入房型

                    // BeginInvoke queues the mask on the UI thread and does not wait for it, so
                    // the worker goes on to the file check at once.
                    Application.Current.Dispatcher.BeginInvoke(
                    (Action)(() =>
                    {
                        SetLoadingState();
                    }));

                    // filePath is read on this worker thread. It stays empty until the user picks
                    // a file, so starting without a selection falls into the not-found branch.
                    if (File.Exists(filePath))
                    {
                        _vm.ImportExcelToRoomType(filePath);
                        // The result is read from the view model's flag, which the constructor
                        // reset to false before this window's first import.
                        if (_vm.IsImportOk)
                        {
                            Application.Current.Dispatcher.BeginInvoke(
                                (Action)(() =>
                                {
                                    SetNoramlState();
                                    // The window closes only on success. On failure it stays open
                                    // with the form enabled again so the user can try another
                                    // file.
                                    this.Close();
                                }));
                        }
                        else
                        {
                            Application.Current.Dispatcher.BeginInvoke(
                                (Action)(() =>
                                {
                                    SetNoramlState();
                                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                                    {
                                        Message = "导入数据失败"
                                    });
                                }));
                        }
                    }
                    else
                    {
                        // Every branch ends with SetNoramlState, so the mask is always removed
                        // whatever the outcome.
                        Application.Current.Dispatcher.BeginInvoke(
                          (Action)(() =>
                          {
                              SetNoramlState();
                              CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                              {
                                  Message = "文件不存在，请重新选择"
                              });
                          }));
                    }

                    #endregion
                });
                thread_DownloadExecute.Start();
            }
            catch
            {
                // This handler covers only errors raised while the thread is created and started
                // on the UI thread.
                SetNoramlState();           
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "导入数据失败"
                });
            } 
        }

        /// <summary>
        /// 导入时设置滚动状态
        /// </summary>
        private void SetLoadingState()
        {
            // Fading and disabling main blocks further clicks while the worker thread is busy.
            mask.Visibility = Visibility.Visible;
            main.Opacity = 0.1;
            main.IsEnabled = false;
        }

        /// <summary>
        /// 导入结束后状态
        /// </summary>
        private void SetNoramlState()
        {
            // Undoes SetLoadingState, putting back full opacity and input.
            mask.Visibility = Visibility.Collapsed;
            main.Opacity = 1;
            main.IsEnabled = true;
        }
        /// <summary>
        /// 取消按钮 执行关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region  文件路径
        /// <summary>
        /// 保存文件协议变量
        /// </summary>
        string filePath = "";
        /// <summary>
        /// 打开文件，读取文件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click_Select(object sender, RoutedEventArgs e)
        {
            // Only stores the chosen path; no import happens until the import button is pressed.
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.InitialDirectory = "D:\\";
            dialog.RestoreDirectory = true;
            // A single filter entry covers both .xls and .xlsx.
            dialog.Filter = "Microsoft Excel files(*.xls)|*.xls;*.xlsx";
            dialog.FilterIndex = 2;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Kept in the field that the import thread reads, and shown in the FilePath box.
                filePath = dialog.FileName;
                FilePath.Text = filePath;
            }
        }
        #endregion
    }
}
