/*
 * Backs a coupon import window: the user saves a copy of the Excel template, picks a filled-in
 * file, can pre-check it, then imports it. Pre-import and import both read the sheet into a
 * DataTable and apply the same Verify rules. Pre-import only reports the messages. Import, when
 * every row passes, fills CouponList with new coupons and sends a message that closes the window.
 * Import runs on a background task behind a mask until its continuation restores the normal state.
 * Choosing a new file clears IsImported.
 */
using ALMERO.Common.Config;
using ALMERO.Common.Utils;
using ALMERO.SvcModel.Marketing;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class ImportCouponViewVM : BaseViewModel
    {
        private RelayCommand _cancelCommand;
        private RelayCommand _downloadTemplateCommand;
        private RelayCommand _importCommand;
        private RelayCommand _selectFileCommand;
        private RelayCommand _preImportCommand;

        private string _filePath;
        private string _txtResult;
        private Visibility _maskVisibility;
        private double _opacity;
        private bool _isMainEnabled;
        private List<YMCoupon> _CouponList;
        private bool _isImported;
        private string _result = string.Empty;

        public ImportCouponViewVM()
        {
            // Starts with the mask hidden and the main area enabled.
            SetNoramlState();
        }

        #region Properties

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(o => CancelFunc())); }
        }

        public RelayCommand DownloadTemplateCommand
        {
            get
            {
                return _downloadTemplateCommand ?? (_downloadTemplateCommand = new RelayCommand(o => DownloadTemplateFunc()));
            }
        }

        public RelayCommand ImportCommand
        {
            get { return _importCommand ?? (_importCommand = new RelayCommand(o => ImportFunc())); }
        }

        public RelayCommand SelectFileCommand
        {
            get { return _selectFileCommand ?? (_selectFileCommand = new RelayCommand(o => SelectFileFunc())); }
        }

        public RelayCommand PreImportCommand
        {
            get { return _preImportCommand ?? (_preImportCommand = new RelayCommand(o => PreImportFunc())); }
        }

        public string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                RaisePropertyChanged("FilePath");
            }
        }

        //遮罩层的显示隐藏
        public Visibility MaskVisibility
        {
            get { return _maskVisibility; }
            set
            {
                _maskVisibility = value;
                RaisePropertyChanged("MaskVisibility");
            }
        }

        //主界面透明度
        public double MainOpacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                RaisePropertyChanged("MainOpacity");
            }
        }

        //主界面是否可用
        public bool IsMainEnabled
        {
            get { return _isMainEnabled; }
            set
            {
                _isMainEnabled = value;
                RaisePropertyChanged("IsMainEnabled");
            }
        }


        public List<YMCoupon> CouponList
        {
            // Creates an empty list on first read, so readers never get null, even before an
            // import.
            get { return (_CouponList = _CouponList ?? new List<YMCoupon>()); }
            set
            {
                _CouponList = value;
                RaisePropertyChanged("CouponList");
            }
        }

        public string Result
        {
            get { return _result; }
            set
            {
                _result = value;
                RaisePropertyChanged("Result");
            }
        }

        public bool IsImported
        {
            get { return _isImported; }
            set
            {
                _isImported = value;
                RaisePropertyChanged("IsImported");
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// importview窗口关闭
        /// </summary>
        public void CancelFunc()
        {
            // Sends this view model as a message to recipients registered for ImportCouponViewVM.
            // The mask state is then reset later on the UI dispatcher.
            Messenger.Default.Send(this);
            Application.Current.Dispatcher.BeginInvoke(new Action(() => { 
                SetNoramlState(); 
            }));
        }

        /// <summary>
        /// 下载importview窗口导入模板
        /// </summary>
        public void DownloadTemplateFunc()
        {
            // The template is looked up in a File folder under the process's current directory, so
            // finding it depends on the working directory the app runs in.
            string filename = Directory.GetCurrentDirectory() + "\\File\\优惠券数据导入模板.xls";

            if (!File.Exists(filename))
            {
                Result = "优惠券数据导入模板不存在或已被删除";
                return;
            }

            // WebClient reads the local template path and writes it to the file chosen in the
            // dialog. Cancelling the dialog writes nothing.
            using (WebClient client = new WebClient())
            {
                SaveFileDialog sfd = new SaveFileDialog()
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx",
                    FileName = "优惠券数据导入模板"
                };

                if (sfd.ShowDialog() == true)
                {
                    string saveFileName = sfd.FileName;
                    client.DownloadFile(filename, saveFileName);
                    NotificationShow.ShowSuccessBox("成功");
                }
            }
        }

        public void SelectFileFunc()
        {
            OpenFileDialog fileDlg = new OpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                RestoreDirectory = true,
                Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx",
                FilterIndex = 1
            };
            if (fileDlg.ShowDialog() == true)
            {
                // A newly chosen file clears the previous message and the imported flag.
                // Cancelling the dialog keeps both.
                FilePath = fileDlg.FileName;
                Result = string.Empty;
                IsImported = false;
            }
        }

        public void PreImportFunc()
        {
            try
            {
                // A missing file, or one locked by another process, stops before reading, as it
                // also does in ImportFunc.
                if (!File.Exists(FilePath))
                {
                    Result = "预导入：文件不存在，请重新选择。";
                    return;
                }

                if (PropertiesUtil.IsFileInUse(FilePath))
                {
                    NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                    return;
                }

                var dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
                string msg;
                IEnumerable<YMCoupon> data;
                // Only the message is used here and CouponList is not touched, so a pre-check
                // never imports anything.
                Verify(dt,out msg,out data);
                Result = "预导入：" + msg;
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
                // The work returns a message string instead of throwing. File problems, Verify
                // messages and exception texts all come back as the task result for the
                // continuation.
                Task.Factory.StartNew<string>(() =>
                {
                    try
                    {
                        // The loading state is set from the background task; the continuation
                        // below restores the normal state.
                        SetLoadingState();
                        if (!File.Exists(FilePath))
                        {
                            return "文件不存在，请重新选择。\n";
                        }

                        if (PropertiesUtil.IsFileInUse(FilePath))
                        {
                            NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                            return MarketingConstants.Failure;
                        }

                        var dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
                        string result;
                        IEnumerable<YMCoupon> data;
                        // CouponList is replaced only when every row passes. On failure, result
                        // holds Verify's per-row messages.
                        if (Verify(dt,out result,out data))
                        {
                            //数据集合
                            CouponList = data.ToList();
                            result = MarketingConstants.SUCCESS;
                        }
                        return result;
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }, TaskCreationOptions.LongRunning).ContinueWith(tk =>
                {
                    // Runs on the continuation's thread, before the dispatcher call that reads the
                    // result.
                    SetNoramlState();
                    string result = tk.Result;

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Success is detected by the result string containing SUCCESS. Then the
                        // file path is cleared, IsImported is set and the window is asked to
                        // close; any other text is shown in Result.
                        if (result.Contains(MarketingConstants.SUCCESS))
                        {
                            NotificationShow.ShowSuccessBox(string.Format("导入：{0}", result));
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
                // Reached only if starting the task or attaching the continuation throws. Errors
                // inside the task come back as its result instead.
                SetNoramlState();
                Result = "导入：数据中存在错误，导入失败，请采用预导入功能检查数据是否完全正确。";
            }
        }

        /// <summary>
        /// Expected column headers, in order. Verify requires the sheet's columns to match this
        /// exactly, so a valid sheet has exactly one column with this name.
        /// </summary>
        private static string[] cols = new string[] 
            {
                "优惠券号"
            };
        /// <summary>
        /// 导入文件验证
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool Verify(System.Data.DataTable dt,out string result,out IEnumerable<YMCoupon> outputList)
        {
            // Returns true and the coupon list only when every row passes. Otherwise outputList is
            // null and result gathers one message per failing row.
            var list = new List<YMCoupon>();
            if (dt.Rows.Count <= 0)
            {
                result = "没有优惠券数据，请检查Excel文件";
                outputList = null;
                return false;
            }
            // Fetches existing coupons with an empty filter once per check, then compares each
            // row's number against them in memory.
            var coupons = MarketingConnect.SearchCouponForList(new YMCoupon());

            // An extra column fails at index 1, and a differently named first column fails at
            // index 0.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (i >= cols.Length || cols[i].ToString() != dt.Columns[i].ColumnName)
                {
                    result = "请确认导入文件是否正确，正确列标题：优惠券号";
                    outputList = null;
                    return false;
                }
            }

            // Maps each coupon number already seen to the sheet row where it first appeared.
            var tempDic = new Dictionary<string, int>();

            var msgSb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var olnRow = dt.Rows[i];

                // Row 1 of the sheet is the header, so DataTable row 0 is reported as row 2.
                string rowLocation = string.Format("\n第{0}行：", i + 2);

                //保存当前行的错误排查信息
                var currentMsg = new StringBuilder(rowLocation);

                string couponNo;
                // CheckIsNotNull returns null for a missing column and false for an empty cell,
                // and the comparison with true treats both as invalid. Numbers longer than 10
                // bytes are also invalid.
                if (CheckIsNotNull(olnRow, "优惠券号", out couponNo) == true
                    && CheckStringLength(couponNo, 10))
                {
                    // A row can collect both the already-exists and the duplicate message. For
                    // example, the same number in rows 2 and 5 records row 2 first, then reports
                    // row 5 as a duplicate of row 2.
                    if (coupons.Count > 0 && coupons.Where(x => x.CouponNo == couponNo).ToList().Count > 0)
                    {
                        currentMsg.Append(couponNo + "优惠券号已存在；");
                    }

                    if (tempDic.ContainsKey(couponNo))
                    {
                        currentMsg.Append(string.Format("优惠券号重复，重复号：{0}，所在行{1}；", couponNo, tempDic[couponNo]));
                    }
                    else
                    {
                        tempDic[couponNo] = i + 2;
                    }
                }
                else
                {
                    currentMsg.Append("无效的优惠券号；");
                }

                // If nothing was appended after the row prefix, the row passed and becomes a
                // coupon with Amount 1 and State 0.
                if ((currentMsg.ToString()) == rowLocation)
                {
                    var temp = new YMCoupon();
                    temp.CouponNo = couponNo;
                    temp.Amount = 1;
                    temp.State = 0;
                    list.Add(temp);
                }
                else
                {
                    msgSb.Append(currentMsg);
                }
            }

            // An empty message buffer means all rows passed. Any failing row makes the whole file
            // fail, even though the valid rows were collected.
            if (msgSb.ToString() == string.Empty)
            {
                msgSb.Append("全部验证成功。");
                result = msgSb.ToString();
                outputList = list;
                return true;
            }
            result = msgSb.ToString();
            outputList = null;
            return false;
        }

        private static bool CheckStringLength(string str,int length)
        {
            // Counts bytes in the system default encoding, not characters. Ten ASCII digits make
            // exactly 10 bytes and pass, while under a multi-byte code page fewer than 10
            // non-ASCII characters can exceed the limit.
            return Encoding.Default.GetBytes(str).Length <= length;
        }
        /// <summary>
        /// 判断单元格是否为空
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool? CheckIsNotNull(System.Data.DataRow row, string colName, out string value)
        {
            // Returns true with the trimmed text, false for a DBNull cell, or null when the column
            // is absent. In the null case, value holds a message instead of cell data.
            if (row.Table.Columns.Contains(colName))
            {
                var obj = row[colName];
                if (Convert.IsDBNull(obj))
                {
                    value = null;
                    return false;
                }
                value = obj.ToString().Trim();
                return true;
            }
            value = string.Format("不包含{0}列；", colName);
            return null;
        }

        private void CloseWindowFunc()
        {
            // Unlike CancelFunc, this targets only recipients of type ImportCouponView.
            Messenger.Default.Send<ImportCouponViewVM, ImportCouponView>(this);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Used at construction, on cancel and after each import attempt finishes.
        /// </summary>
        private void SetNoramlState()
        {
            MaskVisibility = Visibility.Collapsed;
            MainOpacity = 1;
            IsMainEnabled = true;
        }

        private void SetLoadingState()
        {
            // Shows the mask over a nearly transparent, disabled main area while the import runs.
            MaskVisibility = Visibility.Visible;
            MainOpacity = 0.1;
            IsMainEnabled = false;
        }
        #endregion
    }
}
