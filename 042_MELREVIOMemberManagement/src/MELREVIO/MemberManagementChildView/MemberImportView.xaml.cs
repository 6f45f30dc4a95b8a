/*
 * Runs a window that imports members from an Excel file. The template button copies a template
 * generated by the view model to a path the user picks. The select button stores the chosen
 * workbook in filePath, which both the pre-import and import handlers read. Pre-import runs
 * PreImportingCheck and shows its text in Result. Import runs the same check on a background
 * thread and calls ImportExcelToMember only when IsImportOk, showing a loading mask meanwhile and
 * setting resultMsg after a successful import.
 */
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Server.Models;
using MELREVIO.Shared;
using log4net;
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using MahApps.Metro.Controls;
using MessageBox = System.Windows.Forms.MessageBox;
using Application = System.Windows.Application;

namespace MELREVIO.MemberManagementChildView
{
    /// <summary>
    /// MemberImportView.xaml 的交互逻辑
    /// </summary>
    public partial class MemberImportView : MetroWindow
    {
        /// <summary>
        /// Also the DataContext, so Result and the other bound values appear on the form.
        /// </summary>
        MemberImportVM _VM;

        /// <summary>
        /// Stays empty until a file is chosen; File.Exists on the empty string is false, so both
        /// import paths then report a missing file.
        /// </summary>
        private string filePath = "";

        /// <summary>
        /// Set to true only after ImportExcelToMember succeeds.
        /// </summary>
        public bool resultMsg = false;
        public MemberImportView()
        {
            InitializeComponent();
            // The window is owned by the application's main window.
            this.Owner = Application.Current.MainWindow;
            _VM = new MemberImportVM();
            this.DataContext = _VM;
        }

        /// <summary>
        /// 模板下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only the presence of the bundled template is checked here; the file actually saved
            // is the one Creatertemplate produces.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\File\会员数据导入模板.xls"))
            {
                NotificationShow.ShowSuccessBox("会员数据导入模板不存在或已被删除");
                return;
            }
            WebClient client = new WebClient();
            string FilePath = "";
            SaveFileDialog downloadZip = new SaveFileDialog();
            downloadZip.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            downloadZip.Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx";
            downloadZip.FileName = "会员数据导入模板";
            // The temp template is created before the dialog, so it is deleted after both OK and
            // Cancel.
            var tempfile = _VM.Creatertemplate();
            if (downloadZip.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = downloadZip.FileName;
                // WebClient is used to copy the local temp file to the chosen path.
                client.DownloadFile(tempfile, FilePath);
                NotificationShow.ShowSuccessBox("成功");
            }
            client.Dispose();
            File.Delete(tempfile);
        }

        /// <summary>
        /// 选择文件按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_Select(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.InitialDirectory = "D:\\";
            openFile.RestoreDirectory = true;
            openFile.Filter = "Microsoft Excel files(*.xls)|*.xls;*.xlsx";
            openFile.FilterIndex = 2;


            if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filePath = openFile.FileName;
                FilePath.Text = filePath;
            }
        }

        /// <summary>
        /// 预导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // Result is cleared first so an earlier message never stays beside a new check. A
            // locked file is reported in a warning box, not in Result.
            _VM.Result = "";
            if (!File.Exists(filePath))
            {
                _VM.Result = "预导入:文件不存在，请重新选择";
                return;
            }
            if (ALMERO.Common.Config.PropertiesUtil.IsFileInUse(filePath))
            {
                NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                return;
            }

            string result;
            // The check's text is shown with a "预导入:" prefix.
            _VM.PreImportingCheck(filePath, out result);

            _VM.Result = "预导入:" + result;
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                // Import runs on a background thread so the mask can show while it works. Every UI
                // change goes back through Dispatcher.BeginInvoke, and exceptions on the thread
                // are logged and reported in the result.
                Thread td = new Thread(() =>
                {
                    try
                    {
                        /**
                     * DoEvents()类似的功能
                     */
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // BeginInvoke only queues the mask update, so the worker thread goes
                            // on without waiting for it to appear.
                            SetLoadingState();
                        }));


                        if (File.Exists(filePath))
                        {
                            // The file is checked again here because it may have been opened since
                            // the pre-import.
                            if (ALMERO.Common.Config.PropertiesUtil.IsFileInUse(filePath))
                            {
                                Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    SetNoramlState();
                                    NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                                }));
                                return;
                            }

                            string res;
                            // The check is rerun; its text is discarded, and only IsImportOk
                            // decides whether the import goes ahead.
                            _VM.PreImportingCheck(filePath, out res);

                            if (_VM.IsImportOk)
                            {
                                if (!_VM.ImportExcelToMember(filePath))
                                {
                                    // When ImportExcelToMember returns false, only the mask is
                                    // removed here.
                                    Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        SetNoramlState();
                                    }));
                                }
                                else
                                {
                                    Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        SetNoramlState();
                                        // Both branches set resultMsg. The window closes only when
                                        // Result does not contain "插入"; otherwise it stays open
                                        // with Result on screen.
                                        if (_VM.Result.Contains("插入"))
                                        {
                                            resultMsg = true;
                                        }
                                        else
                                        {
                                            resultMsg = true;
                                            this.Close();
                                        }
                                    }));
                                }
                            }
                            else
                            {
                                Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    SetNoramlState();
                                    _VM.Result = "导入:数据中存在错误，导入失败，请采用预导入功能检查数据是否完全正确";
                                }));
                            }
                        }
                        else
                        {
                            Dispatcher.BeginInvoke(new Action(() =>
                            {
                                SetNoramlState();
                                _VM.Result = "导入:文件不存在，请重新选择";
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions on the worker thread are logged, and the form gets the
                        // generic failure text.
                        LogManager.GetLogger(typeof(MemberImportView)).Error(ex.Message, ex);
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            SetNoramlState();
                            _VM.Result = "导入:数据中存在错误，导入失败，请采用预导入功能检查数据是否完全正确";
                        }));
                    }
                });

                td.Start();
                // The outer try only covers creating and starting the thread; exceptions inside
                // the thread are caught by the inner handler.
                return;
            }
            catch (Exception)
            {
                SetNoramlState();

                _VM.Result = "导入:数据中存在错误，导入失败，请采用预导入功能检查数据是否完全正确";
            }
        }

        /// <summary>
        /// 只读loading状态
        /// </summary>
        private void SetLoadingState()
        {
            // Shows the mask, dims the main area to 0.1 opacity and disables it; SetNoramlState
            // reverses all three. Both change controls, so the worker thread calls them through
            // the Dispatcher.
            this.mask.Visibility = Visibility.Visible;
            main.Opacity = 0.1d;
            main.IsEnabled = false;
        }

        /// <summary>
        /// 正常状态
        /// </summary>
        private void SetNoramlState()
        {
            mask.Visibility = Visibility.Collapsed;
            main.Opacity = 1d;
            main.IsEnabled = true;
        }


        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Closing here leaves resultMsg at its current value.
            this.Close();
        }
    }
}
