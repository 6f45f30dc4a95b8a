/*
 * Imports goods from an Excel sheet. SelectFileFunc picks the file, PreImportFunc only validates
 * it and shows the outcome, and ImportFunc validates it on a background task and saves it through
 * StockConnect.SaveImportGoods, closing the window on success. Verify checks the sheet row by row,
 * turning each accepted row into an ImportGoodsModel and collecting category names the hotel does
 * not yet have; it stops at the first bad row. SetLoadingState and SetNoramlState switch the mask,
 * opacity and enabled properties together to cover the window while an import runs. CancelCommand
 * closes the window by messenger, and DownloadTemplateCommand lets the user save a template file
 * shipped with the app.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Config;
using ALMERO.Common.Utils;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using Microsoft.Win32;
using StockModels.ModelSet;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;

namespace ALMERO.StockManage.ViewModel
{
    public class ImportGoodsVM : BaseViewModel
    {
        /// <summary>
        /// These are the header names the sheet must contain. CheckExcelColumns requires all of
        /// them but ignores their order and any extra columns, and Verify reads cells by these
        /// names.
        /// </summary>
        private static readonly string[] CurrentColumns = { "货品名称", "货品类别", "主单位", "副单位(1)", "换算比例(1)", "副单位(2)", "换算比例(2)", "副单位(3)", "换算比例(3)", "货品条码", "货品规格", "售卖周期", "采购最高限价", "成本卡标准价" };

        public ImportGoodsVM()
        {
            // Starts unmasked and enabled. Without this call the backing fields would hold
            // Visibility.Visible (the enum default), opacity 0 and disabled.
            SetNoramlState();
        }

        /// <summary>
        /// Shows the mask, dims the form to 0.1 opacity and disables it. SetNoramlState must follow
        /// on every exit path, which ImportFunc does both after the task and in its catch.
        /// </summary>
        private void SetLoadingState()
        {
            MaskVisibility = Visibility.Visible;
            MainOpacity = 0.1;
            IsMainEnabled = false;
        }

        private void SetNoramlState()
        {
            MaskVisibility = Visibility.Collapsed;
            MainOpacity = 1;
            IsMainEnabled = true;
        }

        #region 校验

        /// <summary>
        /// Returns false with a message in result, or true with "成功". Both out lists are created
        /// first, so callers always get non-null lists. On failure the import list holds only the
        /// rows accepted before the stop.
        /// </summary>
        private bool Verify(DataTable dt, out string result, out List<ImportGoodsModel> outImportGoodsList, out List<GoodsCategoryModel> outGoodsCaterryList)
        {
            outImportGoodsList = new List<ImportGoodsModel>();
            outGoodsCaterryList = new List<GoodsCategoryModel>();

            // The column check comes before the row count, so a wrong template reports the
            // template message even when the sheet is empty.
            if (!CheckExcelColumns(dt.Columns))
            {
                result = "Excel模板不正确。";
                return false;
            }
            if (dt.Rows.Count <= 0)
            {
                result = "没有菜品数据，请检查Excel文件。";
                return false;
            }

            // Maps each goods name seen in this file to its sheet row, so a duplicate can report
            // where the name first appeared.
            Dictionary<string, int> goodsNameDic = new Dictionary<string, int>();
            var sbError = new StringBuilder();
            // Existing categories and goods for the current user's hotel are fetched once per call
            // and matched by name below.
            ObservableCollection<GoodsCategoryModel> currentGoodsTypeList = StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel()
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode
                });
            ObservableCollection<GoodsModel> goodsList = StockConnect.SearchGoodsForList(new GoodsModel { HotelCode = StockUsers.GetStockUser().HotelCode }, null).List;
            string goodsName = "";
            // Every error appends one message and then breaks, so sbError holds at most one
            // message and later rows go unchecked.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var info = new ImportGoodsModel();
                DataRow drInfo = dt.Rows[i];
                // Only a result of true from CheckIsNotNull counts: a missing column (null) and a
                // DBNull cell (false) both fail. Names are limited to 32 bytes.
                if (CheckIsNotNull(drInfo, "货品名称", out goodsName) == true && CheckStringLength(goodsName, 32))
                {
                    if (goodsNameDic.ContainsKey(goodsName))
                    {
                        // For example, if "Rice" appears on rows 3 and 7, the message names row 3,
                        // the row recorded first.
                        sbError.Append(string.Format("货品名称重复，重复名称：{0}，所在行{1}；", goodsName, goodsNameDic[goodsName]));
                        break;
                    }
                    // i is zero-based and sheet row 1 is the header, so data index 0 is sheet row
                    // 2.
                    goodsNameDic.Add(goodsName, i + 2);//excel读取数据是从2开始的
                    // Goods the hotel already has are left out of the import. Their name stays in
                    // goodsNameDic, so a second occurrence in the file is still reported as a
                    // duplicate.
                    if (goodsList.Where(x => x.GoodsName == (goodsName)).Count() > 0)
                    {
                        continue;//已存在的货品跳过该货品
                    }
                }
                else
                {
                    sbError.Append(string.Format("第{0}行货品名称有误", i + 2));
                    break;
                }
                info.GoodsName = goodsName;
                info.GoodsSpell = GetAbbr(goodsName);
                string strType = "";
                if (CheckIsNotNull(drInfo, "货品类别", out strType) == true && CheckStringLength(strType, 32))
                {
                    // A category the hotel does not have is queued once for creation; the second
                    // check keeps repeats within the file from being queued twice. Rows refer to
                    // their category by name only.
                    if (currentGoodsTypeList.Where(x => x.CategoryName == strType).Count() <= 0 && outGoodsCaterryList.Where(x => x.CategoryName == strType).Count() <= 0)
                    {
                        outGoodsCaterryList.Add(new GoodsCategoryModel() { CategoryName = strType });//将不存在的类别加入列表中
                    }
                }
                else
                {
                    sbError.Append(string.Format("第{0}行货品类别有误", i + 2));
                    break;
                }
                info.CategoryName = strType;
                string strMainUnit = "";
                // The main unit is required and limited to 4 bytes.
                if (CheckIsNotNull(drInfo, "主单位", out strMainUnit) != true || !CheckStringLength(strMainUnit, 4))
                {
                    sbError.Append(string.Format("第{0}行主单位有误", i + 2));
                    break;
                }
                info.MainUnitName = strMainUnit;
                string strOldUnit1 = "";
                // Each secondary unit is optional. Once its cell has a value, the matching ratio
                // column must parse as an integer above zero. The ratio cell is read without the
                // null check, so a DBNull cell gives empty text and fails the parse.
                if (CheckIsNotNull(drInfo, "副单位(1)", out strOldUnit1) == true)
                {
                    if (!CheckStringLength(strOldUnit1, 4))
                    {
                        sbError.Append(string.Format("第{0}行副单位(1)有误", i + 2));
                        break;
                    }
                    int outOldUnitRatio1 = 0;
                    if (!CheckIsPositive(drInfo["换算比例(1)"].ToString(), out outOldUnitRatio1))
                    {
                        sbError.Append(string.Format("第{0}行换算比例(1)有误", i + 2));
                        break;
                    }
                    info.RelateUnitFirst = strOldUnit1;
                    info.RatioFirst = outOldUnitRatio1;
                }
                string strOldUnit2 = "";
                if (CheckIsNotNull(drInfo, "副单位(2)", out strOldUnit2) == true)
                {
                    if (!CheckStringLength(strOldUnit2, 4))
                    {
                        sbError.Append(string.Format("第{0}行副单位(2)有误", i + 2));
                        break;
                    }
                    int outOldUnitRatio2 = 0;
                    if (!CheckIsPositive(drInfo["换算比例(2)"].ToString(), out outOldUnitRatio2))
                    {
                        sbError.Append(string.Format("第{0}行换算比例(2)有误", i + 2));
                        break;
                    }
                    info.RelateUnitSecond = strOldUnit2;
                    info.RatioSecond = outOldUnitRatio2;
                }
                string strOldUnit3 = "";
                if (CheckIsNotNull(drInfo, "副单位(3)", out strOldUnit3) == true)
                {
                    if (!CheckStringLength(strOldUnit3, 4))
                    {
                        sbError.Append(string.Format("第{0}行副单位(3)有误", i + 2));
                        break;
                    }
                    int outOldUnitRatio3 = 0;
                    if (!CheckIsPositive(drInfo["换算比例(3)"].ToString(), out outOldUnitRatio3))
                    {
                        sbError.Append(string.Format("第{0}行换算比例(3)有误", i + 2));
                        break;
                    }
                    info.RelateUnitThird = strOldUnit3;
                    info.RatioThird = outOldUnitRatio3;
                }
                // Optional fields: a barcode, when present, is limited to 32 bytes.
                string strBarcode = "";
                if (CheckIsNotNull(drInfo, "货品条码", out strBarcode) == true)
                {
                    if (!CheckStringLength(strBarcode, 32))
                    {
                        sbError.Append(string.Format("第{0}行货品条码有误", i + 2));
                        break;
                    }
                    info.BarCode = strBarcode;
                }
                string strNorms = "";
                // The spec text, when present, is limited to 512 bytes and is stored in Remark.
                if (CheckIsNotNull(drInfo, "货品规格", out strNorms) == true)
                {
                    if (!CheckStringLength(strNorms, 512))
                    {
                        sbError.Append(string.Format("第{0}行货品规格有误", i + 2));
                        break;
                    }
                    info.Remark = strNorms;
                }
                string strSales = "";
                // The sale period must be a positive whole number and is stored as its text in
                // ExpirationDate, so 30 becomes "30".
                if (CheckIsNotNull(drInfo, "售卖周期", out strSales) == true)
                {
                    int expirationDate = 0;
                    if (!CheckIsPositive(strSales, out expirationDate))
                    {
                        sbError.Append(string.Format("第{0}行售卖周期有误", i + 2));
                        break;
                    }
                    info.ExpirationDate = expirationDate.ToString();
                }
                string strMaxInPrice = "";
                if (CheckIsNotNull(drInfo, "采购最高限价", out strMaxInPrice) == true)
                {
                    decimal inPrice = 0;
                    if (!CheckIsPositiveOrZero(strMaxInPrice, out inPrice))
                    {
                        sbError.Append(string.Format("第{0}行采购最高限价有误", i + 2));
                        break;
                    }
                    // The price is stored in hundredths, truncated toward zero: 12.345 becomes
                    // 1234.5 and then 1234.
                    info.MaxInPrice = (int)(inPrice * 100);
                }
                string strStandardPrice = "";
                if (CheckIsNotNull(drInfo, "成本卡标准价", out strStandardPrice) == true)
                {
                    decimal standardPrice = 0;
                    if (!CheckIsPositiveOrZero(strStandardPrice, out standardPrice))
                    {
                        sbError.Append(string.Format("第{0}行成本卡标准价有误", i + 2));
                        break;
                    }
                    info.CostCardStandardPrice = (int)(standardPrice * 100);
                }
                // Only rows that pass every check and are not existing goods reach the list.
                outImportGoodsList.Add(info);
            }
            if (sbError.Length > 0)
            {
                result = sbError.ToString();
                return false;
            }
            // After a successful check, ImportFunc replaces this text with the result of the save
            // call.
            result = "成功";
            return true;
        }

        /// <summary>
        /// 检查模板是否正确。
        /// </summary>
        private static bool CheckExcelColumns(DataColumnCollection cols)
        {
            // Collects the column names so List.Contains can be used. The match is exact and
            // case-sensitive.
            var excelcols = new List<string>();
            for (int j = 0; j < cols.Count; j++)
            {
                excelcols.Add(cols[j].ColumnName);
            }
            return CurrentColumns.All(x => excelcols.Contains(x));
        }

        /// <summary>
        /// 判断物品类别是否正确，正确则返回该类型的id
        /// </summary>
        private static bool CheckgoodsType(IEnumerable<GoodsCategoryModel> currentGoodsTypes, string str, out string code)
        {
            // SingleOrDefault throws if two categories share the name, and returns null when none
            // matches.
            GoodsCategoryModel matchModel = currentGoodsTypes.SingleOrDefault(x => x.CategoryName == str);
            if (matchModel != null)
            {
                code = matchModel.CategoryCode;
                return true;
            }
            code = null;
            return false;
        }

        /// <summary>
        /// 检查长度
        /// </summary>
        private static bool CheckStringLength(string str, int length)
        {
            // The limit is measured in bytes under Encoding.Default, not in characters, so one
            // character can use several bytes of the limit. GetBytes throws on null, but every
            // caller passes a value that CheckIsNotNull has already returned as true.
            return Encoding.Default.GetBytes(str).Length <= length;
        }

        /// <summary>
        /// 判断字符串是否是大于0的数字
        /// </summary>
        private static bool CheckIsPositive(string number, out int value)
        {
            // Parsing follows the current culture's integer rules. "0", negative numbers and
            // non-integers such as "1.5" all fail.
            return int.TryParse(number, out value) && value > 0;
        }

        private static bool CheckIsPositiveOrZero(string number, out decimal value)
        {
            // Zero is accepted, and the decimal separator follows the current culture.
            return decimal.TryParse(number, out value) && value >= 0;
        }

        private static bool CheckIsPositiveOrZero(string number, out int value)
        {
            return int.TryParse(number, out value) && value >= 0;
        }

        /// <summary>
        /// 判断列是否有值
        /// </summary>
        private static bool? CheckIsNotNull(DataRow row, string colName, out string value)
        {
            // There are three results: true with the trimmed cell text, false with null for a
            // DBNull cell, and null when the column is absent, with value then holding a "column
            // missing" message rather than cell data. Only DBNull counts as empty, so a cell whose
            // text trims to "" still returns true.
            if (row.Table.Columns.Contains(colName))
            {
                var v = (row[colName]);
                if (Convert.IsDBNull(v))
                {
                    value = null;
                    return false;
                }
                else
                {
                    value = v.ToString().Trim();
                    return true;
                }
            }
            value = string.Format("不包含{0}列；", colName);
            return null;
        }

        /// <summary>
        /// 获取首字母
        /// </summary>
        private static string GetAbbr(string str)
        {
            // The GetPingyin conversion is upper-cased and stored as GoodsSpell.
            return new GetPingyin().Convert(str, false).ToUpper();
        }

        #endregion


        #region Loading

        private Visibility _maskVisibility;
        public Visibility MaskVisibility
        {
            get { return _maskVisibility; }
            set { _maskVisibility = value; RaisePropertyChanged("MaskVisibility"); }
        }

        private double _opacity;
        public double MainOpacity
        {
            get { return _opacity; }
            set { _opacity = value; RaisePropertyChanged("MainOpacity"); }
        }

        private bool _isMainEnabled;
        public bool IsMainEnabled
        {
            get { return _isMainEnabled; }
            set { _isMainEnabled = value; RaisePropertyChanged("IsMainEnabled"); }
        }

        #endregion

        #region Property

        private RelayCommand _cancelCommand;

        private RelayCommand _downloadTemplateCommand;

        private RelayCommand _importCommand;

        private RelayCommand _preImportCommand;

        private RelayCommand _selectFileCommand;

        private bool _isImported;

        private string _filePath;

        private string _result;

        #endregion

        #region ICommand

        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(CloseWindowFunc));
            }
        }

        private void CloseWindowFunc()
        {
            // Sends this view model to recipients registered with ImportGoods as the target type.
            // Closing the window depends on that registration.
            Messenger.Default.Send<ImportGoodsVM, ImportGoods>(this);
        }

        public RelayCommand DownloadTemplateCommand
        {
            get
            {
                return _downloadTemplateCommand ?? (_downloadTemplateCommand = new RelayCommand(DownloadTemplateFunc));
            }
        }

        private void DownloadTemplateFunc()
        {
            // The template is expected in a File folder under the process's current working
            // directory.
            var filePath = Directory.GetCurrentDirectory() + "\\File\\货品导入模板.xls";
            if (!File.Exists(filePath))
            {
                NotificationShow.ShowErrorBox("货品导入模板不存在");
                return;
            }
            using (WebClient client = new WebClient())
            {
                SaveFileDialog saveDlg = new SaveFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),

                    RestoreDirectory = true,
                    Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx",
                    FileName = "货品导入模板"
                };
                var result = saveDlg.ShowDialog();
                if (result == true)
                {
                    string savePath = saveDlg.FileName;
                    // DownloadFile is given a local path here, so it copies the template to the
                    // location the user chose.
                    client.DownloadFile(filePath, savePath);
                    NotificationShow.ShowSuccessBox("成功");
                }
            }
        }

        public RelayCommand ImportCommand
        {
            get
            {
                // ImportCommand can execute only while FilePath is set, and ImportFunc clears
                // FilePath after a successful import.
                return _importCommand ?? (_importCommand = new RelayCommand(ImportFunc, () => FilePath != null));
            }
        }

        private void ImportFunc()
        {
            try
            {
                string resultStr = "";
                // The work runs on a long-running task, but Wait blocks the calling thread until
                // it finishes. resultStr is captured by the lambda and read after Wait returns.
                // Exceptions thrown in the body are caught and become resultStr.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        SetLoadingState();
                        if (!File.Exists(FilePath))
                        {
                            resultStr = "文件不存在，请重新选择。\n";
                            return;
                        }
                        // A file that is open elsewhere sets the Failure constant, so a failure
                        // result is shown in addition to the warning box.
                        if (PropertiesUtil.IsFileInUse(FilePath))
                        {
                            NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                            resultStr = StockConstants.Failure;
                            return;
                        }
                        List<ImportGoodsModel> importGoodsList;
                        List<GoodsCategoryModel> currentGoodsCateryList;
                        DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
                        // Only a sheet that passes Verify is saved; otherwise resultStr keeps
                        // Verify's error text.
                        if (Verify(dt, out resultStr, out importGoodsList, out currentGoodsCateryList))//校验
                        {
                            resultStr = StockConnect.SaveImportGoods(importGoodsList, currentGoodsCateryList, StockUsers.GetStockUser().UserId, StockUsers.GetStockUser().HotelCode);//导入
                        }
                    }
                    catch (Exception ex)
                    {
                        resultStr = ex.Message;
                    }
                }, TaskCreationOptions.LongRunning).Wait();
                SetNoramlState();
                // Success is detected by substring, so any returned text containing
                // StockConstants.SUCCESS counts as success.
                if (resultStr.Contains(StockConstants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(string.Format("导入：{0}", resultStr));
                    IsImported = true;
                    // Clearing the path disables ImportCommand, so the same file cannot be
                    // imported again from this window without choosing it anew.
                    FilePath = null;//重置
                    CloseWindowFunc();
                }
                else
                {
                    Result = string.Format("导入：{0}", resultStr);
                }
            }
            catch (Exception)//导入发生异常
            {
                SetNoramlState();
                Result = "导入：数据中存在错误，导入失败，请采用预导入功能检查数据是否完全正确。";
                throw;
            }

        }

        public RelayCommand PreImportCommand
        {
            get
            {
                return _preImportCommand ?? (_preImportCommand = new RelayCommand(PreImportFunc));
            }
        }

        /// <summary>
        /// Runs the same file checks and validation as ImportFunc, but synchronously, without the
        /// mask and without saving. A null FilePath fails File.Exists and shows the missing-file
        /// message. A file in use shows only the warning and leaves Result unchanged.
        /// </summary>
        private void PreImportFunc()
        {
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
            List<ImportGoodsModel> importGoodsList;
            List<GoodsCategoryModel> currentGoodsCateryList;
            DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
            string str;
            // Verify's return value is ignored, and its message, whether success or error, is
            // shown as is.
            Verify(dt, out str, out importGoodsList, out currentGoodsCateryList);
            Result = "预导入：" + str;
        }

        public RelayCommand SelectFileCommand
        {
            get
            {
                return _selectFileCommand ?? (_selectFileCommand = new RelayCommand(SelectFileFunc));
            }
        }

        private void SelectFileFunc()
        {
            OpenFileDialog dlg = new OpenFileDialog
                                {
                                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                                    RestoreDirectory = true,
                                    Filter = "Microsoft Excel 文档|*.xls;*.xlsx",
                                    FilterIndex = 1
                                };
            var result = dlg.ShowDialog();
            if (result == true)
            {
                // Choosing a file clears the previous outcome and the imported flag, so they no
                // longer describe the old file.
                FilePath = dlg.FileName;
                Result = string.Empty;
                IsImported = false;//修改文件后将导入状态重置
            }
        }

        #endregion

        #region Get/Set

        public bool IsImported
        {
            get { return _isImported; }
            set { _isImported = value; RaisePropertyChanged("IsImported"); }
        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; RaisePropertyChanged("FilePath"); }
        }

        public string Result
        {
            get { return _result; }
            set { _result = value; RaisePropertyChanged("Result"); }
        }

        #endregion
    }
}
