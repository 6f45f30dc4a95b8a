/*
 * Lets a user pick an Excel sheet of walk-in guests, check it, and turn its rows into MemberModel
 * records for the current hotel. SelectFileFunc sets FilePath. PreImportFunc and ImportFunc both
 * read that file into a DataTable and pass it to Verify, which checks the column headings and each
 * row's mobile number, then returns either the whole member list or the collected row errors.
 * PreImportFunc only reports the outcome. ImportFunc runs on a background task, stores the list in
 * MemberRelateList, sets IsImported and sends a message to the view when every row passes.
 * Messages and the busy mask reach the view through Result and the MaskVisibility, MainOpacity and
 * IsMainEnabled properties, each of which raises PropertyChanged.
 */
using ALMERO.Common.Config;
using ALMERO.Common.Utils;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class ImportGuestViewVM : BaseViewModel
    {
        /// <summary>
        /// Command backing fields stay null until their property is first read; the same instance
        /// is then reused.
        /// </summary>
        private RelayCommand _cancelCommand;

        private RelayCommand _downloadTemplateCommand;

        private RelayCommand _importCommand;

        private RelayCommand _selectFileCommand;

        private RelayCommand _preImportCommand;

        private string _filePath;

        /// <summary>
        /// Starts as an empty string rather than null, so the bound result text has a value before
        /// any check runs.
        /// </summary>
        private string _result = string.Empty;

        private string _txtResult;

        private Visibility _maskVisibility;

        /// <summary>
        /// Backs MainOpacity: 1 in the normal state and 0.1 while an import runs.
        /// </summary>
        private double _opacity;

        private bool _isMainEnabled;

        /// <summary>
        /// Holds the verified members after a successful import. It stays null until then, and the
        /// property getter replaces null with an empty list.
        /// </summary>
        private List<MemberModel> _MemberRelateList;

        /// <summary>
        /// True only after a successful import; choosing a new file resets it to false.
        /// </summary>
        private bool _isImported;

        public ImportGuestViewVM()
        {
            // Needed because field defaults would leave the mask shown (Visibility.Visible is the
            // enum's zero value), opacity at 0 and the main area disabled.
            SetNoramlState();
        }

        /// <summary>
        /// Undoes SetLoadingState. The import continuation and CancelFunc call it to hide the mask
        /// and re-enable input.
        /// </summary>
        private void SetNoramlState()
        {
            MaskVisibility = Visibility.Collapsed;
            MainOpacity = 1;
            IsMainEnabled = true;
        }

        /// <summary>
        /// Shows the mask, dims the main area and disables it while ImportFunc's task runs.
        /// </summary>
        private void SetLoadingState()
        {
            MaskVisibility = Visibility.Visible;
            MainOpacity = 0.1;
            IsMainEnabled = false;
        }

        /// <summary>
        /// 取消
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(delegate
                {
                    CancelFunc();
                }));
            }
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        public RelayCommand DownloadTemplateCommand
        {
            get
            {
                return _downloadTemplateCommand ??
                    (_downloadTemplateCommand = new RelayCommand(delegate { DownloadTemplateFunc(); }));
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        public RelayCommand ImportCommand
        {
            get
            {
                return _importCommand ??
                    (_importCommand = new RelayCommand(delegate { ImportFunc(); }));
            }
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        public RelayCommand SelectFileCommand
        {
            get
            {
                return _selectFileCommand ?? (_selectFileCommand = new RelayCommand(
                    delegate { SelectFileFunc(); }));
            }
        }

        /// <summary>
        /// 预导入
        /// </summary>
        public RelayCommand PreImportCommand
        {
            get
            {
                return _preImportCommand ??
                       (_preImportCommand = new RelayCommand(delegate { PreImportFunc(); }));
            }
        }

        /// <summary>
        /// Sends this view model to every Messenger recipient registered for ImportGuestViewVM. It
        /// then queues the normal-state reset on the UI thread with BeginInvoke, so the reset runs
        /// after the send returns.
        /// </summary>
        public void CancelFunc()
        {
            Messenger.Default.Send(this);
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                SetNoramlState();
            }));
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        public void DownloadTemplateFunc()
        {
            // The template is looked up under the process's current working directory, not the
            // executable's folder, so finding it depends on where the program was started.
            var path = Directory.GetCurrentDirectory() + @"\File\散客数据导入模板.xls";
            if (!File.Exists(path))
            {
                Result = "散客数据导入模板不存在或已被删除";
                return;
            }

            // WebClient is given a local path, so DownloadFile copies the template to the chosen
            // location. Result is set only when the template is missing; success is shown as a
            // notification instead.
            using (WebClient webClient = new WebClient())
            {
                var sfd = new SaveFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx",
                    FileName = "散客数据导入模板"
                };
                // ShowDialog returns false or null when the dialog is cancelled; only true copies
                // the file.
                if (sfd.ShowDialog() == true)
                {
                    var savePath = sfd.FileName;
                    webClient.DownloadFile(path, savePath);
                    NotificationShow.ShowSuccessBox("成功");
                }
            }
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        public void SelectFileFunc()
        {
            var fileDialog = new OpenFileDialog
            {
                //显示桌面上的文件夹
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                //刷新当前目录，关闭文件对话框再次打开文件对话框后，显示的是文件对话框关闭时看到的目录
                RestoreDirectory = true,
                //文件选择类型
                Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx",
                //默认文件类型索引
                FilterIndex = 1
            };

            // Clears the previous message and the imported flag, so the view no longer shows the
            // earlier file's outcome.
            if (fileDialog.ShowDialog() == true)
            {
                FilePath = fileDialog.FileName;
                Result = string.Empty;
                IsImported = false;
            }
        }

        /// <summary>
        /// 预导入
        /// </summary>
        public void PreImportFunc()
        {
            // Runs on the calling thread and reads and checks the file the same way ImportFunc
            // does. It keeps only Verify's message and discards the member list, so nothing is
            // stored.
            try
            {
                if (!File.Exists(FilePath))
                {
                    Result = "预导入：文件不存在，请重新选择。";
                    return;
                }

                // A locked file is reported in a warning box, not through Result, so the previous
                // Result text stays.
                if (PropertiesUtil.IsFileInUse(FilePath))
                {
                    NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                    return;
                }
                string vresult;
                IEnumerable<MemberModel> outputList;

                DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);

                Verify(dt, out vresult, out outputList);
                Result = "预导入：" + vresult;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        private void ImportFunc()
        {
            try
            {
                // The work runs as a long-running task and returns a status string.
                // MarketingConstants.SUCCESS means every row passed; anything else is shown as the
                // failure text.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Every return below, including the early ones, still reaches the
                        // continuation, which restores the normal state.
                        SetLoadingState();
                        string vresult;
                        IEnumerable<MemberModel> outputList;

                        if (!File.Exists(FilePath))
                        {
                            return "文件不存在，请重新选择。\n";
                        }
                        if (PropertiesUtil.IsFileInUse(FilePath))
                        {
                            NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                            // The warning box explains the failure; only the constant text reaches
                            // Result.
                            return MarketingConstants.Failure;
                        }

                        DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
                        // Verify's message is replaced by MarketingConstants.SUCCESS only when all
                        // rows pass. Otherwise the row errors are returned unchanged.
                        if (Verify(dt, out vresult, out outputList))
                        {
                            MemberRelateList = outputList.ToList();
                            vresult = MarketingConstants.SUCCESS;
                        }
                        return vresult;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from reading or verifying become the returned message, so
                        // they reach Result through the continuation rather than the outer catch.
                        return ex.Message;
                    }
                }, TaskCreationOptions.LongRunning).ContinueWith(tk =>
                {
                    //结束加载状态
                    SetNoramlState();
                    // The task body catches its own exceptions, so reading tk.Result gives the
                    // status string rather than throwing.
                    string result = tk.Result;
                    // Invoke runs the notification, the property updates and the close message on
                    // the UI thread. Success is detected by Contains on the returned text.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (result.Contains(MarketingConstants.SUCCESS))
                        {
                            NotificationShow.ShowSuccessBox(string.Format("导入：{0}", result));
                            // Clearing FilePath makes a repeated import fail the File.Exists check
                            // until a new file is chosen.
                            FilePath = null;
                            IsImported = true;
                            CloseWindowFunc();
                        }
                        else
                        {
                            Result = string.Format("导入：{0}", result);
                        }
                    }));
                });
            }
            catch (Exception)
            {
                //结束加载状态
                SetNoramlState();
                // Only exceptions raised while starting the task or attaching the continuation
                // land here. Failures inside the task arrive as its returned message.
                Result = "导入：数据中存在错误，导入失败，请采用预导入功能检查数据是否完全正确。";

            }
        }

        /// <summary>
        /// Builds members only if every row passes, so one bad row rejects the whole file and
        /// outputList is null. On success, result holds only the all-passed message. For example,
        /// with rows 2 and 5 bad, result is those two row messages joined, each starting on a new
        /// line.
        /// </summary>
        private bool Verify(DataTable dt, out string result, out IEnumerable<MemberModel> outputList)
        {
            List<MemberModel> memberList = new List<MemberModel>();
            // An empty sheet fails before the headings are checked.
            if (dt.Rows.Count <= 0)
            {
                result = "没有散客信息数据，请检查Excel文件";
                outputList = null;
                return false;
            }
            //验证列是否符合
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Each column must match cols at the same position, so extra columns or a
                // different order fail. A sheet with only the 姓名 column passes here and is later
                // reported through CheckIsNotNull's missing-column message.
                if (i >= cols.Length || cols[i].ToString() != dt.Columns[i].ColumnName)
                {
                    result = "请确认导入文件是否正确，正确列标题：姓名、手机号";
                    outputList = null;
                    return false;
                }
            }
            // Maps each mobile number to the sheet row where it first appeared, for use in the
            // duplicate message.
            Dictionary<string, int> dirTelReplay = new Dictionary<string, int>();
            StringBuilder strErrorText = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var row = dt.Rows[i];

                // Sheet row numbers are the index plus 2 because row 1 holds the headings, so
                // index 0 is reported as row 2. The leading newline puts each row's errors on its
                // own line.
                string rowError = string.Format("\n第{0}行：", i + 2);
                StringBuilder sbTempError = new StringBuilder(rowError);
                string tel;
                // A missing column (null) adds the column message as an error; an empty cell
                // (false) adds no error, so a row with a blank mobile number still passes
                // and is saved with a null Tel.
                if (CheckIsNotNull(row, "手机号", out tel) == true)
                {
                    //验证是否有效
                    if (CheckStringLength(tel, 11))
                    {
                        //验证是否是无效号码
                        if (!IsNumVerify(tel))
                        {
                            // Format is checked separately from length. A number containing
                            // letters gets this message, while a 10-digit number such as
                            // 1380013800 passes both checks.
                            sbTempError.Append("无效的手机号码；");
                        }
                        //验证手机号码是否重复
                        if (dirTelReplay.ContainsKey(tel))
                        {
                            // The first occurrence is recorded whenever its length passes, valid
                            // digits or not, so a repeat is flagged even if the earlier row failed
                            // for another reason.
                            sbTempError.Append(string.Format("手机号重复，重复号：{0}，所在行{1}；", tel, dirTelReplay[tel]));
                        }
                        else
                        {
                            // Stored as the sheet row number; for example, data index 3 stores 5.
                            dirTelReplay[tel] = i + 2;
                        }
                    }
                    else
                    {
                        // Length is counted in bytes by CheckStringLength: a 12-digit number gives
                        // 12 bytes and lands here. Numbers that fail this check are never entered
                        // for the duplicate check.
                        sbTempError.Append("手机号码长度超过11位；");
                    }
                }
                else if (tel != null)
                {
                    // Here tel holds CheckIsNotNull's missing-column message, not a number.
                    sbTempError.Append(tel);
                }
                //当等于初始字符串时表示这一行没有错误
                if (sbTempError.ToString() == rowError)
                {
                    //保存本行信息
                    MemberModel member = new MemberModel();
                    // The name is not validated; a DBNull cell becomes an empty string through
                    // ToString.
                    member.Name = row["姓名"].ToString();
                    member.Tel = tel;
                    member.Type = 0;
                    // HotelCode is read from the current stock user for each valid row.
                    member.HotelCode = StockUsers.GetStockUser().HotelCode;
                    memberList.Add(member);
                }
                else
                {
                    strErrorText.Append(sbTempError);
                }
            }
            // Nothing was appended for any row, so every row passed.
            if (strErrorText.ToString() == string.Empty)
            {
                strErrorText.Append("全部验证成功。");
                result = strErrorText.ToString();
                outputList = memberList;
                return true;
            }
            else
            {
                result = strErrorText.ToString();
                outputList = null;
                return false;
            }
        }

        /// <summary>
        /// 验证字符串的字节长度是否不超过指定长度
        /// </summary>
        /// <param name="str">文件中获取出来的String</param>
        /// <param name="length">允许的最大字节长度</param>
        /// <returns></returns>
        private static bool CheckStringLength(string str, int length)
        {
            // Counts bytes under Encoding.Default rather than characters. A character outside
            // single-byte range can count as more than one toward the limit, while ASCII digits
            // count one each.
            byte[] bytes = Encoding.Default.GetBytes(str);
            return bytes.Length <= length;
        }

        /// <summary>
        /// 检测这一行的Column是否存在且为DBNull
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns>列存在且不为DBNull返回true；列存在但为DBNull返回false；不存在该列返回null，value为错误信息</returns>
        private static bool? CheckIsNotNull(DataRow row, string colName, out string value)
        {
            // A missing column is reported by returning null with the message in value, so callers
            // must check the return before treating value as cell data.
            if (row.Table.Columns.Contains(colName))
            {
                var obj = row[colName];
                if (Convert.IsDBNull(obj))
                {
                    value = null;
                    return false;
                }
                else
                {
                    // Non-null cells are converted to text and trimmed, so spaces around a number
                    // don't count toward its length.
                    value = obj.ToString().Trim();
                    return true;
                }
            }
            else
            {
                value = string.Format("不包含{0}列；", colName);
                return null;
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CloseWindowFunc()
        {
            // Unlike CancelFunc's broadcast, this targeted send reaches only ImportGuestView
            // recipients registered for this message type.
            Messenger.Default.Send<ImportGuestViewVM, ImportGuestView>(this);
        }

        /// <summary>
        /// 资料文件路径
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            // Each property setter raises PropertyChanged on every assignment, even when the value
            // is unchanged.
            set
            {
                _filePath = value;
                RaisePropertyChanged("FilePath");
            }
        }

        public Visibility MaskVisibility
        {
            get { return _maskVisibility; }
            set
            {
                _maskVisibility = value;
                RaisePropertyChanged("MaskVisibility");
            }
        }

        public double MainOpacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                RaisePropertyChanged("MainOpacity");
            }
        }

        public bool IsMainEnabled
        {
            get { return _isMainEnabled; }
            set
            {
                _isMainEnabled = value;
                RaisePropertyChanged("IsMainEnabled");
            }
        }

        /// <summary>
        /// 列标题
        /// </summary>
        private static string[] cols = new string[] { "姓名", "手机号" };

        /// <summary>
        /// 验证是否是数字
        /// </summary>
        /// <param name="strNum"></param>
        /// <returns></returns>
        public static bool IsNumVerify(string strNum)
        {
            //客户的手机号可能是非法的手机号码，如：1100000123等，因此只验证是否全为数字
            string regex = @"^([0-9]\d*|0)$";
            // Matches one or more digits and nothing else, so an empty string fails.
            return Regex.IsMatch(strNum, regex);
        }

        public List<MemberModel> MemberRelateList
        {
            get
            {
                // The first read creates an empty list without raising PropertyChanged.
                return _MemberRelateList ?? (_MemberRelateList = new List<MemberModel>());
            }
            set
            {
                _MemberRelateList = value;
                RaisePropertyChanged("MemberRelateList");
            }
        }

        /// <summary>
        /// 导入/预导入结果
        /// </summary>
        public string Result
        {
            get { return _result; }
            set
            {
                _result = value;
                RaisePropertyChanged("Result");
            }
        }

        /// <summary>
        /// 导入成功
        /// </summary>
        public bool IsImported
        {
            get { return _isImported; }
            set
            {
                _isImported = value;
                RaisePropertyChanged("IsImported");
            }
        }
    }
}
