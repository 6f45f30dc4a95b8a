/*
 * Imports dining tables and table areas from an Excel sheet for the selected site of the current
 * user's hotel. The user picks a file, then either pre-imports, which only reads and validates it,
 * or imports, which validates and then saves new areas one at a time followed by all tables in one
 * batch call. Both paths read the workbook into a DataTable on a long-running task and share
 * Verify. Verify checks column titles, row values, repeats inside the file and clashes with
 * existing tables, and builds the models to save. Results go to txtResult, and the mask, opacity
 * and enabled properties switch the view between the loading and normal states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELREVIO.Shared.BaseModel;
using GalaSoft.MvvmLight.Messaging;
using System.IO;
using ALMERO.SvcModel.Dining;
using ALMERO.Common.Utils;
using ALMERO.Services.ServiceConnect;
using ALMERO.Common;
using System.Windows;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Data;
using MELREVIO.Controls.NotificationShowMessage;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using ALMERO.SvcModel.User;

namespace ALMERO.SysConfig.ViewModel
{
    public class ImportTableViewVM : BaseViewModel
    {
        private string _filePath;
        /// <summary>
        /// 选择文件路径
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                RaisePropertyChanged("FilePath");
            }
        }
        /// <summary>
        /// Status text shown to the user. The setter posts both the assignment and the change
        /// notification to the UI dispatcher, so the worker task can set it. The field changes only
        /// when the dispatcher runs that action, so a read right after a set can still return the
        /// old text.
        /// </summary>
        private string _txtResult;
        public string txtResult
        {
            get { return _txtResult; }
            set
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _txtResult = value;
                    RaisePropertyChanged("txtResult");
                }), null);

            }
        }

        /// <summary>
        /// 遮罩层状态
        /// </summary>
        private Visibility _maskVisibility;
        public Visibility MaskVisibility
        {
            get { return _maskVisibility; }
            set
            {
                _maskVisibility = value;
                RaisePropertyChanged("MaskVisibility");
            }
        }

        /// <summary>
        /// 主内容区域透明度
        /// </summary>
        private double _opacity;
        public double MainOpacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                RaisePropertyChanged("MainOpacity");
            }
        }

        /// <summary>
        /// 主内容区域状态
        /// </summary>
        private bool _isMainEnabled;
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
        /// Loads the business sites attached to the current user for business type 1 and preselects
        /// the one whose site code matches the user's current site. If none matches, the selection
        /// stays null and the SelectBusinessSiteInfo getter substitutes an empty object, so later
        /// site filters read that object's SiteCode. The view then starts in the normal, unmasked
        /// state.
        /// </summary>
        public ImportTableViewVM()
        {
            try
            {
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness() { BusinessCode = User.GetUser().UserId, BusinessType = (short)1, HotelCode = User.GetUser().HotelCode });

                if (BusinessSiteInfoList.Any())
                {
                    SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault();
                }
                txtResult = "";
                SetNoramlState();
            }
            catch (Exception)
            {
                throw;
            }


        }

        #region 取消

        /// <summary>
        /// Each command is created on first read and cached in its field, so bindings always get
        /// the same instance.
        /// </summary>
        private RelayCommand _cancelCommand;

        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(o =>
                {
                    CancelFunc();
                }));
            }
        }
        #endregion

        #region 模板下载

        private RelayCommand _downloadTemplateCommand;

        public RelayCommand DownloadTemplateCommand
        {
            get
            {
                return _downloadTemplateCommand ?? (_downloadTemplateCommand = new RelayCommand(o =>
                {
                    DownloadTemplateFunc();
                }));
            }
        }
        #endregion

        #region 导入

        private RelayCommand _importCommand;

        public RelayCommand ImportCommand
        {
            get
            {
                return _importCommand ?? (_importCommand = new RelayCommand(o =>
                {
                    ImportFunc();
                }));
            }
        }
        #endregion

        #region 选择文件命令
        private RelayCommand _selectFileCommand;

        public RelayCommand SelectFileCommand
        {
            get
            {
                return _selectFileCommand ?? (_selectFileCommand = new RelayCommand(o =>
                {
                    SelectFileFunc();
                }));
            }
        }
        #endregion

        /// <summary>
        /// Runs validation only; nothing is saved.
        /// </summary>
        private RelayCommand _preImportCommand;
        public RelayCommand PreImportCommand
        {
            get
            {
                return _preImportCommand ?? (_preImportCommand = new RelayCommand(o =>
                {
                    PreImportFunc();
                }));
            }
        }

        #region 取消

        /// <summary>
        /// Broadcasts this view model through the default messenger to any receiver registered for
        /// it, then posts the return to the normal state to the dispatcher. ImportFunc also calls
        /// this after a successful import.
        /// </summary>
        public void CancelFunc()
        {
            Messenger.Default.Send(this);
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                SetNoramlState();
            }), null);
        }
        #endregion

        #region 模板下载

        /// <summary>
        /// Copies the template from the File folder under the current working directory to a
        /// location the user picks. A missing template only sets the status text, and cancelling
        /// the dialog does nothing.
        /// </summary>
        public void DownloadTemplateFunc()
        {
            string path = Directory.GetCurrentDirectory() + @"\File\桌台数据导入模板.xls";
            if (!File.Exists(path))
            {
                txtResult = "桌台数据导入模板不存在或已被删除";
                return;
            }
            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                var saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    RestoreDirectory = true,
                    Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx",
                    FileName = "桌台数据导入模板"
                };
                bool? dialog = saveFileDialog.ShowDialog();
                if (dialog == true)
                {
                    string fs = saveFileDialog.FileName;
                    // WebClient.DownloadFile accepts a local path as a file address, so this
                    // copies the template to the chosen name.
                    wc.DownloadFile(path, fs);
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("成功");
                    Messenger.Default.Send("SetActivate");
                }
            }
        }
        #endregion

        #region 选择文件

        /// <summary>
        /// Only a confirmed dialog replaces FilePath; cancelling keeps the previous selection.
        /// </summary>
        public void SelectFileFunc()
        {
            var opd = new OpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                RestoreDirectory = true,
                Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx",
                FilterIndex = 1
            };
            bool? result = opd.ShowDialog();
            if (result == true)
            {
                FilePath = opd.FileName;
            }
        }
        #endregion

        #region 预导入
        /// <summary>
        /// Validates the selected file without saving and without switching to the loading state.
        /// Because the method is async void, callers cannot await it, so every failure must be
        /// caught here and turned into status text. That includes failures thrown inside the task.
        /// </summary>
        public async void PreImportFunc()
        {
            try
            {
                if (FilePath == null)
                {
                    txtResult = "请选桌台数据导入文件";
                    return;
                }
                // Reading the workbook and validating it, which also queries the service, run on a
                // long-running task so the UI thread stays free. Exceptions thrown inside the task
                // surface at the await.
                string back = await Task.Factory.StartNew(() =>
                {
                    string result;
                    List<TableModel> output;
                    List<TableAreaModel> tableAreaModels;
                    DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
                    if (Verify(dt, out result, out output, out tableAreaModels))
                    {
                        return "成功";
                    }
                    return result;
                }, TaskCreationOptions.LongRunning);
                // The text returned by the task must equal Constants.SUCCESS for a success
                // message. Any other text is shown as the error list.
                if (back == Constants.SUCCESS)
                {
                    txtResult = "预导入成功";
                }
                else
                {
                    txtResult = "预导入失败，失败信息：\n" + back;
                }
            }
            catch (Exception ex)
            {
                // A locked file is recognised only by its message text, so both the Chinese and
                // English wording are matched. Any other exception is shown as the result.
                if (ex.Message.Contains("另一进程使用") || ex.Message.Contains("being used by another process"))
                {
                    NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                    txtResult = "预导入失败，失败信息：文件正在使用，请关闭后再操作";
                    SetNoramlState();
                    Messenger.Default.Send("SetActivate");
                }
                else
                {
                    txtResult = "预导入失败，失败信息：\n" + ex.Message;
                }
            }
        }
        #endregion

        #region 导入
        /// <summary>
        /// Validates the file and then saves it. Areas are saved before tables because new tables
        /// carry the codes of areas created from the same file.
        /// </summary>
        public async void ImportFunc()
        {
            try
            {
                if (FilePath == null)
                {
                    txtResult = "请选桌台数据导入文件";
                    return;
                }
                // The mask is posted to the dispatcher rather than set directly, so it appears
                // once the UI thread processes it.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SetLoadingState();
                }), null);
                string back = await Task.Factory.StartNew(() =>
                {
                    string result;
                    List<TableModel> output;
                    List<TableAreaModel> tableAreaModels;
                    DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
                    if (Verify(dt, out result, out output, out tableAreaModels))
                    {
                        string addResult = "";
                        // Areas are added one by one, and the loop stops at the first reply
                        // containing 已存在; that reply becomes the result. Other replies are not
                        // inspected, so the table batch is sent whenever no reply contains that
                        // text. With no new areas, addResult stays empty and the batch is sent.
                        foreach (var item in tableAreaModels)
                        {
                            addResult = ServiceConnect.SysConnect.AddTableArea(item);
                            if (addResult.Contains("已存在"))
                            {
                                break;
                            }
                        }
                        if (addResult.Contains("已存在"))
                        {
                            result = addResult;
                            return result;
                        }
                        // The batch call's reply is returned unchanged and compared with
                        // Constants.SUCCESS below.
                        return ServiceConnect.SysConnect.AddBatchTable(output.ToList());
                    }
                    return result;
                }, TaskCreationOptions.LongRunning);
                // On success, CancelFunc runs before the normal state is posted again below.
                if (back == Constants.SUCCESS)
                {
                    txtResult = "导入成功";
                    NotificationShow.ShowSuccessBox("导入成功");
                    CancelFunc();
                }
                else
                {
                    txtResult = "导入失败，失败信息：\n" + back;
                }
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SetNoramlState();
                }), null);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("另一进程使用") || ex.Message.Contains("being used by another process"))
                {
                    NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                    txtResult = "预导入失败，失败信息：文件正在使用，请关闭后再操作";
                    SetNoramlState();
                    Messenger.Default.Send("SetActivate");
                }
                else
                {
                    // Unlike PreImportFunc, this general failure branch also clears the loading
                    // mask.
                    txtResult = "导入失败，失败信息：\n" + ex.Message;
                    SetNoramlState();
                }
            }
        }
        #endregion

        /// <summary>
        /// Required column titles in the exact order they must appear in the sheet; Verify compares
        /// them by position, not just by presence.
        /// </summary>
        private static string[] cols = new[] { "桌台名称", "桌台编号", "区域", "座位数" };
        #region 验证

        /// <summary>
        /// Sites the user may import into, filled once in the constructor. The getter never returns
        /// null.
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        /// <summary>
        /// Site used by every query and new model in Verify. The getter substitutes an empty object
        /// when nothing is selected, so those reads never hit null.
        /// </summary>
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// 验证
        /// 
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="result"></param>
        /// <param name="output"></param>
        /// <param name="tableAreaList"></param>
        /// <returns></returns>
        private bool Verify(DataTable dt, out string result, out List<TableModel> output, out List<TableAreaModel> tableAreaList)
        {
            // Checks the sheet and builds the tables and new areas to save. Rows are checked in
            // order, and the first malformed field, or a name or number repeated within the file,
            // stops the scan. A clash with an existing name or number is only recorded, and the
            // scan goes on. Returns true only when no message was recorded. Output is filled only
            // in that case, while tableAreaList keeps any areas built before a failure.
            output = new List<TableModel>();
            tableAreaList = new List<TableAreaModel>();
            // An empty sheet fails at once with its own message.
            if (dt.Rows.Count <= 0)
            {
                result = "没有桌台数据，请检查Excel文件";
                return false;
            }

            List<TableModel> tempList = new List<TableModel>();
            Dictionary<string, int> tableNameDic = new Dictionary<string, int>();
            Dictionary<string, int> tableNumDic = new Dictionary<string, int>();
            StringBuilder builder = new StringBuilder();

            // Both lists are fetched once per call, so every row is checked against a snapshot
            // taken at the start.
            List<TableAreaModel> currentTableArea = GetExistTableAear();
            List<TableModel> existTableInfo = GetExistTableInfo();

            // Only the sheet's own columns are walked. An extra or misnamed column fails here. A
            // sheet with fewer columns passes this check, then fails on the first row, because
            // CheckIsNotNull returns null for the missing column.
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                if (j >= cols.Length || cols[j] != dt.Columns[j].ColumnName)
                {
                    result = "请确认导入文件是否正确，正确列标题：桌台名称、桌台编号、区域、座位数";
                    return false;
                }
            }

            // Reported row numbers are i + 2, so the first data row (i = 0) is row 2, with the
            // title row counted as row 1.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var current = dt.Rows[i];
                //桌台名称
                string tableName;
                // A name must be present and at most 10 bytes in Encoding.Default. A clash with an
                // existing table is matched within the selected site only.
                if (CheckIsNotNull(current, "桌台名称", out tableName) == true && CheckStringLength(tableName, 10))
                {
                    if (existTableInfo.Count > 0 && existTableInfo.Where(x => x.TableName == tableName && x.SiteCode == SelectBusinessSiteInfo.SiteCode).ToList().Count > 0)
                    {
                        builder.Append(tableName + " 桌台名称已存在；");
                    }
                    // tableNameDic maps each name to the row where it first appeared. For example,
                    // a name seen at row 3 and again at row 7 reports row 3, and the scan stops.
                    if (tableNameDic.ContainsKey(tableName))
                    {
                        builder.Append(string.Format("桌台名称重复，重复名称：{0}，所在行{1}；", tableName, tableNameDic[tableName]));
                        break;
                    }
                    tableNameDic.Add(tableName, i + 2);
                }
                else
                {
                    builder.Append(string.Format("第{0}行桌台名称有误", i + 2));
                    break;
                }
                //桌台编号
                string tableNum;
                // A number must be present, digits only and at most 4 bytes, so 0012 passes while
                // 12345 or A12 fails. Existing numbers are matched across the whole hotel,
                // regardless of site.
                if (CheckIsNotNull(current, "桌台编号", out tableNum) == true && CheckStringLength(tableNum, 4) && CheckIsNumber(tableNum))
                {
                    if (existTableInfo.Count() > 0 && existTableInfo.Where(x => x.TableNumber == tableNum).ToList().Count > 0)
                    {
                        builder.Append(tableNum + "桌台编号已存在；");
                    }
                    if (tableNumDic.ContainsKey(tableNum))
                    {
                        builder.Append(string.Format("桌台编号重复，重复编号：{0}，所在行{1}；", tableNum, tableNumDic[tableNum]));
                        break;
                    }
                    tableNumDic.Add(tableNum, i + 2);

                }
                else
                {
                    builder.Append(string.Format("第{0}行桌台编号有误", i + 2));
                    break;
                }
                //区域
                string tableAreaCode = "";
                string area;
                // An existing area with this name supplies the code. SingleOrDefault throws if the
                // service returns two areas with the same name, and that exception reaches the
                // caller.
                if (CheckIsNotNull(current, "区域", out area) == true)
                {
                    if (currentTableArea.Count > 0)
                    {
                        var list = currentTableArea.Where(x => x.AreaName == area).ToList();
                        if (list.Count > 0)
                        {
                            tableAreaCode = list.SingleOrDefault().AreaCode;
                        }
                    }
                }
                else
                {
                    builder.Append(string.Format("第{0}行区域不能为空", i + 2));
                    break;
                }

                //座位数
                string peopleNum;
                int peopleCount;
                // The regex rejects signs and spaces. int.TryParse rejects empty text and values
                // beyond the int range, such as 99999999999.
                if (CheckIsNotNull(current, "座位数", out peopleNum) != true || CheckIsNumber(peopleNum) == false || !int.TryParse(peopleNum, out peopleCount))
                {

                    builder.Append(string.Format("第{0}行座位数有误", i + 2));
                    break;
                }
                // An area first met earlier in this file reuses the code created for it, so rows
                // that share a new area name produce only one area.
                if (tableAreaList.Any(x => x.AreaName == area))
                {
                    tableAreaCode = tableAreaList.Where(x => x.AreaName == area).FirstOrDefault().AreaCode;
                }
                // When neither an existing area nor one built earlier matches, a new area is built
                // with a fresh DQY serial code from the service. This also happens during
                // pre-import, so validation alone requests codes.
                if (string.IsNullOrWhiteSpace(tableAreaCode))
                {
                    ObservableCollection<SurchargeModel> SurchargeModelSource = ServiceConnect.SysConnect.SearchSurchargeForList(new SurchargeModel() { IsDelete = 0, IsOpen = 1, SiteCode = SelectBusinessSiteInfo.SiteCode });
                    string chargeCode = null;
                    if (SurchargeModelSource.Any())
                    {
                        var x = SurchargeModelSource.FirstOrDefault();
                        chargeCode = x.SurchargeCode;
                    }
                    TableAreaModel tableAreaModel = new TableAreaModel();
                    tableAreaModel.AreaName = area;
                    tableAreaModel.AreaCode = ServiceConnect.SysConnect.GetSerialCode("DQY");
                    tableAreaCode = tableAreaModel.AreaCode;
                    tableAreaModel.SerialNo = 1;
                    tableAreaModel.SiteCode = SelectBusinessSiteInfo.SiteCode;
                    tableAreaModel.HotelCode = User.GetUser().HotelCode;
                    tableAreaModel.Creater = User.GetUser().UserId;
                    tableAreaList.Add(tableAreaModel);
                }
                // Each row becomes a model tagged with the current user, hotel and selected site.
                // It reaches output only if the whole sheet passes.
                TableModel model = new TableModel();
                model.TableName = tableName;
                model.TableNumber = tableNum;
                model.TableAreaCode = tableAreaCode;
                // Parsing relies on the int.TryParse check above having accepted the text.
                model.PeopleNum = int.Parse(peopleNum);
                model.Creater = User.GetUser().UserId;
                model.SiteCode = SelectBusinessSiteInfo.SiteCode;
                model.HotelCode = User.GetUser().HotelCode;
                tempList.Add(model);

            }
            // An empty builder means no message at all, including the existing-name and
            // existing-number notes.
            if (string.IsNullOrEmpty(builder.ToString()))
            {
                result = "全部验证成功";
                output = tempList;
                return true;

            }
            else
            {
                result = builder.ToString();
                return false;
            }
        }

        /// <summary>
        /// 查询现有桌台区域
        /// </summary>
        /// <returns></returns>
        private List<TableAreaModel> GetExistTableAear()
        {
            // Areas not marked deleted for the user's hotel and the selected site, used to look up
            // area codes by name.
            return ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel() { IsDelete = 0, HotelCode = User.GetUser().HotelCode, SiteCode = SelectBusinessSiteInfo.SiteCode }).ToList();
        }

        /// <summary>
        /// 查询现有桌台
        /// </summary>
        /// <returns></returns>
        private List<TableModel> GetExistTableInfo()
        {
            // Tables not marked deleted across the whole hotel. No site filter is applied here, so
            // only the name check adds a site condition.
            return ServiceConnect.SysConnect.SearchTableForList(new TableModel() { IsDelete = 0, HotelCode = User.GetUser().HotelCode }).ToList();
        }
        #region 检查桌台区域

        /// <summary>
        /// 检查桌台区域
        /// </summary>
        /// <param name="currentTableArea"></param>
        /// <param name="str"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        private static bool CheckTableArea(IEnumerable<TableAreaModel> currentTableArea, string str, out string code)
        {
            // SingleOrDefault returns null when nothing matches and throws when two areas share
            // the name. A match yields its code and true; otherwise code is null and the result is
            // false.
            var result = currentTableArea.SingleOrDefault(x => x.AreaName == str);
            if (result != null)
            {
                code = result.AreaCode;
                return true;
            }
            code = null;
            return false;
        }
        #endregion

        #region 检查长度

        /// <summary>
        /// 检查长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private static bool CheckStringLength(string str, int length)
        {
            // Counts encoded bytes, not characters. Where Encoding.Default uses two bytes per
            // Chinese character, the 10-byte name limit allows five such characters.
            return Encoding.Default.GetBytes(str).Length <= length;
        }
        #endregion

        #region 检查bool

        /// <summary>
        /// 检查bool
        /// </summary>
        /// <param name="boolean"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool CheckIsBoolean(string boolean, out int value)
        {
            // Maps 是 to 1 and 否 to 0; any other text returns false with value 0. The comparison is
            // exact, so surrounding spaces fail.
            if (boolean == "是" || boolean == "否")
            {
                value = boolean == "是" ? 1 : 0;
                return true;
            }
            value = 0;
            return false;
        }
        #endregion

        #region 验证数字

        /// <summary>
        /// 验证数字
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private static bool CheckIsNumber(string number)
        {
            // Matches ASCII digits only, and the * also accepts an empty string. For the seat
            // count, the later int.TryParse rejects empty text.
            string pattern = @"^[0-9]*$";
            return Regex.IsMatch(number, pattern);
        }
        #endregion

        #region 检查不为空

        /// <summary>
        /// 检查不为空
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool? CheckIsNotNull(DataRow row, string colName, out string value)
        {
            // There are three results: null when the column is missing, with value holding a
            // message; false for a DBNull cell; and true with the trimmed text. Callers test ==
            // true, so a missing column is treated like a bad value. A cell holding an empty or
            // blank string returns true with empty text.
            if (row.Table.Columns.Contains(colName))
            {
                var result = row[colName];
                if (Convert.IsDBNull(result))
                {
                    value = null;
                    return false;
                }
                else
                {
                    value = result.ToString().Trim();
                    return true;
                }
            }
            value = string.Format("不包含{0}列;", colName);
            return null;
        }
        #endregion
        #endregion
        #region 设置正常状态
        //设置正常状态
        void SetNoramlState()
        {
            // Hides the mask and re-enables the main area at full opacity, the reverse of
            // SetLoadingState.
            MaskVisibility = Visibility.Collapsed;
            MainOpacity = 1;
            IsMainEnabled = true;
        }
        #endregion

        #region 设置加载状态
        //设置加载状态
        void SetLoadingState()
        {
            // Shows the mask and dims and disables the main area while an import runs.
            MaskVisibility = Visibility.Visible;
            MainOpacity = 0.1;
            IsMainEnabled = false;
        }
        #endregion
    }

}
