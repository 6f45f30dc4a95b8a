/*
 * Imports dishes from an Excel workbook into the business site selected in BusinessSiteInfoList.
 * The user picks a file, can run a pre-import that only validates and reports, and then imports.
 * Both paths read the sheet into a DataTable and pass it to Verify, which checks the header
 * columns and validates each row against stored dishes and dish types and against earlier rows,
 * building dish and new dish-type models on the way. Import adds the new types before the dish
 * batch so the dishes can point at their type codes, and on a success reply closes the window
 * through the messenger. The mask, opacity and enabled properties block the form while an import
 * runs.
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
using ALMERO.Common;
using ALMERO.Common.Config;
using ALMERO.Common.Utils;
using ALMERO.Services;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ChildWindow;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using log4net;
using Microsoft.Win32;

namespace ALMERO.SysConfig.ViewModel
{
    public class ImportDishesViewModel : BaseViewModel
    {
        private string _filePath;
        private bool _isImported;
        private string _result = string.Empty;
        private Visibility _maskVisibility = Visibility.Collapsed;
        private double _opacity = 1;
        private bool _isMainEnabled = true;
        private RelayCommand _cancelCommand;
        private RelayCommand _downloadTemplateCommand;
        private RelayCommand _importCommand;
        private RelayCommand _selectFileCommand;
        private RelayCommand _preImportCommand;
        /// <summary>
        /// Sites the current user may import into; the selected entry supplies the SiteCode used
        /// for name and type matching and stamped on every created dish and type.
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        private YUSubjectionBusiness _selectBusinessSiteInfo;

        public ImportDishesViewModel()
        {
            try
            {
                SetNoramlState();
                // Loads the user's business entries of type 1 for the user's hotel, then
                // preselects the one whose SiteCode equals the current site.
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)1,
                    HotelCode = User.GetUser().HotelCode
                });
                if (BusinessSiteInfoList.Any())
                {
                    // If no entry matches, FirstOrDefault stores null and the
                    // SelectBusinessSiteInfo getter then substitutes a fresh empty instance, so
                    // later SiteCode reads do not hit a null object.
                    SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode)
                        .FirstOrDefault();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Function

        /// <summary>
        /// Header names that must all appear in the sheet. Extra columns are allowed, and the
        /// optional ones read later (order type, minimum consumption, member points, barcode,
        /// feature tag) are not required here.
        /// </summary>
        private static readonly string[] CurrentColumns =
        {
            "菜品编码", "菜品名称", "菜品分类", "菜品单位", "价格", "排序序号", "会员价", "成本价", "上架", "允许打折", "允许赠送", "临时菜",
            "称重菜"
        };

        /// <summary>
        /// Returns true only when every row passes. In that case output holds one DishModel per row
        /// and outDishType holds the dish types to create. Otherwise both are null and result lists
        /// one message block per failing row.
        /// </summary>
        private bool Verify(DataTable dt, out string result, out IEnumerable<DishModel> output, out IEnumerable<DishTypeModel> outDishType)
        {
            //验证Excel
            if (!CheckExcelColumns(dt.Columns))
            {
                result = "Excel模板不正确。";
                output = null;
                outDishType = null;
                return false;
            }

            // An empty sheet is rejected only after the header check, so a wrong template is
            // reported first.
            if (dt.Rows.Count <= 0)
            {
                result = "没有菜品数据，请检查Excel文件。";
                output = null;
                outDishType = null;
                return false;
            }

            List<DishModel> insertList = new List<DishModel>();
            List<DishTypeModel> insertListDishType = new List<DishTypeModel>();
            // codeCheck and nameCheck map each value to the Excel row that first used it, so a
            // later duplicate can name that earlier row.
            Dictionary<string, int> codeCheck = new Dictionary<string, int>();
            Dictionary<string, int> nameCheck = new Dictionary<string, int>();
            StringBuilder sb = new StringBuilder();
            // Both lists are fetched once per call and filtered only by hotel and IsDelete = 0, so
            // they cover every site of the hotel.
            var currentDishTypes = GetExistDishTypes();
            var dishes = GetExistDish();
            // Running offset added to the highest existing TypeNumber, so each new type created in
            // this file gets the next free number.
            int addDishTypeIndex = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                //验证数据
                string beginStr = $"\n第{i + 2}行：";
                // The row prefix uses index plus two, so the first DataTable row reads as row 2,
                // the line under the header. A row counts as valid only if nothing was appended
                // after this prefix.
                StringBuilder tempSb = new StringBuilder(beginStr);
                #region 数据验证
                string dishNumberStr;
                // The dish number must be present, at most 5 bytes and a positive integer. The
                // trimmed string, not the parsed int, is stored and compared, so "00012" passes
                // the check yet differs from "12".
                if (CheckIsNotNull(row, "菜品编码", out dishNumberStr) == true && CheckStringLength(dishNumberStr, 5) && CheckIsPositive(dishNumberStr, out int dishNumberInt))
                {
                    // The clash with stored dishes is checked across the whole hotel, while the
                    // name check below is limited to the selected site.
                    if (dishes.Count() > 0 && dishes.Where(x => x.DishNumber == dishNumberStr).ToList().Count > 0)
                    {
                        tempSb.Append("菜品编码已存在；");
                    }
                    if (codeCheck.ContainsKey(dishNumberStr))
                    {
                        tempSb.Append($"菜品编码重复，重复编号：{dishNumberStr}，所在行{codeCheck[dishNumberStr]}；");
                    }
                    else
                    {
                        codeCheck[dishNumberStr] = i + 2;
                    }
                }
                else
                {
                    tempSb.Append("无效的菜品编码；");
                }

                string dishName;
                if (CheckIsNotNull(row, "菜品名称", out dishName) == true && CheckStringLength(dishName, 20))
                {
                    // The name may be at most 20 bytes, and it may only clash with stored dishes
                    // of the selected site.
                    if (dishes.Count() > 0 && dishes.Where(x => x.DishName == dishName && x.SiteCode == SelectBusinessSiteInfo.SiteCode).ToList().Count > 0)
                    {
                        tempSb.Append("菜品名称已存在；");
                    }
                    if (nameCheck.ContainsKey(dishName))
                    {
                        tempSb.Append($"菜品名称重复，重复名称：{dishName}，所在行{nameCheck[dishName]}；");
                    }
                    else
                    {
                        nameCheck[dishName] = i + 2;
                    }
                }
                else
                {
                    tempSb.Append("无效的菜品名称；");
                }

                string unitTitle;
                // A missing column gives null and a DBNull cell gives false; both are treated as
                // invalid here.
                if (CheckIsNotNull(row, "菜品单位", out unitTitle) != true || !CheckStringLength(unitTitle, 4))
                {
                    tempSb.Append("无效的菜品单位；");
                }

                string dishTypeCode = string.Empty;
                string str;
                // A missing column gives null, not true, so it also lands in the invalid-category
                // branch.
                if (CheckIsNotNull(row, "菜品分类", out str) == true)
                {
                    if (currentDishTypes.Count > 0)
                    {
                        // A name that matches a stored type of this site reuses its code.
                        // SingleOrDefault throws if the site holds two types with the same name.
                        var dishTypelist = currentDishTypes.Where(x => x.TypeName == str && x.SiteCode == SelectBusinessSiteInfo.SiteCode).ToList();
                        if (dishTypelist.Count > 0)
                        {
                            dishTypeCode = dishTypelist.SingleOrDefault().TypeCode;
                        }
                    }
                }
                else
                {
                    tempSb.Append("无效的菜品分类；");
                }

                string gw;
                // Only a DBNull cell is rejected. If the column is absent, gw holds the "column
                // missing" text, which later falls through to order type 1.
                if (CheckIsNotNull(row, "点餐类型", out gw) == false)
                {
                    tempSb.Append("无效的点餐类型；");
                }

                int price = 0;
                string pricestr;
                if (CheckIsNotNull(row, "价格", out pricestr) == true)
                {
                    if (CheckIsPositiveOrZero(pricestr, out decimal p))
                    {
                        // Price is stored in hundredths and truncated: "12.345" gives 1234.5,
                        // which is cast to 1234.
                        price = (int)(100m * p);
                    }
                    else
                    {
                        tempSb.Append("无效的价格；");
                    }
                }
                else
                {
                    tempSb.Append("无效的价格；");
                }

                int? dishsequence = 0;
                string dsequence;
                // For the optional fields, HasValue is true for both a present cell and a DBNull
                // one. A DBNull cell leaves the value null, which fails to parse, so the field
                // keeps its default (0 here, null below) and no error is reported.
                if (CheckIsNotNull(row, "排序序号", out dsequence).HasValue && CheckIsPositiveOrZero(dsequence, out int ds))
                {
                    dishsequence = ds;
                }

                int? memberprice = null;
                string memberstr;
                if (CheckIsNotNull(row, "会员价", out memberstr).HasValue && CheckIsPositiveOrZero(memberstr, out decimal mb))
                {
                    memberprice = (int)(100m * mb);
                }

                int? costprice = null;
                string costStr;
                if (CheckIsNotNull(row, "成本价", out costStr).HasValue && CheckIsPositiveOrZero(costStr, out decimal cp))
                {
                    costprice = (int)(100m * cp);
                }

                int? shelf = null;
                string shelfstr;
                // Yes/no flags accept only the exact cell text 是 or 否, stored as 1 or 0. Any other
                // text silently leaves the flag null.
                if (CheckIsNotNull(row, "上架", out shelfstr).HasValue && CheckIsBoolean(shelfstr, out int sf))
                {
                    shelf = sf;
                }

                int? discount = null;
                string discountstr;
                if (CheckIsNotNull(row, "允许打折", out discountstr).HasValue && CheckIsBoolean(discountstr, out int ds0))
                {
                    discount = ds0;
                }

                int? isgive = null;
                string givestr;
                if (CheckIsNotNull(row, "允许赠送", out givestr).HasValue && CheckIsBoolean(givestr, out int gv))
                {
                    isgive = gv;
                }

                int? istemporary = null;
                string tep;
                if (CheckIsNotNull(row, "临时菜", out tep).HasValue && CheckIsBoolean(tep, out int tx))
                {
                    istemporary = tx;
                }

                int? isweigh = null;
                string weighstr;
                if (CheckIsNotNull(row, "称重菜", out weighstr).HasValue && CheckIsBoolean(weighstr, out int wh))
                {
                    isweigh = wh;
                }

                // These two flag columns are not in the required header list, so a sheet without
                // them still validates.
                int? consume = null;
                string cm;
                if (CheckIsNotNull(row, "参与最低消费", out cm).HasValue && CheckIsBoolean(cm, out int cx))
                {
                    consume = cx;
                }

                int? ispoint = null;
                string pointstr;
                if (CheckIsNotNull(row, "参与会员积分", out pointstr).HasValue && CheckIsBoolean(pointstr, out int pont))
                {
                    ispoint = pont;
                }

                #endregion

                // The models are built only for clean rows. Types created for earlier rows are
                // still collected even if a later row fails, but a failing file returns none of
                // them.
                if (tempSb.ToString() == beginStr)
                {
                    // A category already created for an earlier row of this file is reused, so
                    // each new category name produces at most one DishTypeModel.
                    if (insertListDishType.Where(x => x.TypeName == str).Any())
                    {
                        dishTypeCode = insertListDishType.Where(x => x.TypeName == str).FirstOrDefault().TypeCode;
                    }
                    if (string.IsNullOrWhiteSpace(dishTypeCode))
                    {
                        DishTypeModel dishTypeModel = new DishTypeModel();
                        dishTypeModel.TypeName = str;
                        // A serial code is requested from the service for each new category, even
                        // during a pre-import where nothing is saved.
                        dishTypeModel.TypeCode = ServiceConnect.SysConnect.GetSerialCode("DCPFL");
                        dishTypeCode = dishTypeModel.TypeCode;
                        if (currentDishTypes.Count > 0)
                        {
                            // TypeNumber is parsed as an integer, so a stored non-numeric value
                            // throws. For example, with stored numbers "3" and "7", the first new
                            // type gets 8 and the second gets 9; with no stored types they get 1,
                            // 2 and so on.
                            var maxNum = currentDishTypes.OrderByDescending(x => Convert.ToInt32(x.TypeNumber)).FirstOrDefault().TypeNumber;
                            dishTypeModel.TypeNumber = (Convert.ToInt32(maxNum) + addDishTypeIndex).ToString();
                            addDishTypeIndex++;
                        }
                        else
                        {
                            dishTypeModel.TypeNumber = addDishTypeIndex.ToString();
                            addDishTypeIndex++;
                        }
                        dishTypeModel.SerialNo = 1;
                        dishTypeModel.SiteCode = SelectBusinessSiteInfo.SiteCode;
                        dishTypeModel.HotelCode = User.GetUser().HotelCode;
                        dishTypeModel.Creater = User.GetUser().UserId;
                        dishTypeModel.IsDelete = 0;
                        insertListDishType.Add(dishTypeModel);
                    }


                    //堂食点餐
                    short? wxorder = 1;//(1:堂食2:外卖3:堂食+外卖)
                    // Maps the order-type text to 2 or 3. Any other value, including an empty one,
                    // becomes 1.
                    if (gw == "外卖")
                    {
                        wxorder = 2;

                    }
                    else if (gw == "堂食+外卖")
                    {
                        wxorder = 3;
                    }
                    else
                    {
                        wxorder = 1;
                    }
                    // The barcode and feature-tag columns are optional and become empty strings
                    // when absent. Id stays null so the service assigns one.
                    insertList.Add(new DishModel()
                    {
                        Id = null,
                        DishNumber = dishNumberStr,
                        DishName = dishName,
                        DishTypeCode = dishTypeCode,
                        ShortName = GetAbbr(dishName),
                        Price = price,
                        UnitTitle = unitTitle,
                        SerialNo = dishsequence,
                        MemberPrice = memberprice,
                        Costprice = costprice,
                        IsHitShelve = shelf,
                        IsDiscount = discount,
                        IsGiving = isgive,
                        IsTemporary = istemporary,
                        IsWeighDish = isweigh,
                        SiteCode = SelectBusinessSiteInfo.SiteCode,
                        HotelCode = User.GetSiteCode().HotelCode,
                        Creater = User.GetUser().UserId,
                        MemberPoint = ispoint,
                        MinConsume = consume,
                        IsPackage = 0,
                        WxOrderType = wxorder,
                        BarCode = dt.Columns.Contains("菜品条码") ? row["菜品条码"].ToString() : string.Empty,
                        DishCharacter = dt.Columns.Contains("特色标签") ? row["特色标签"].ToString() : string.Empty
                    });
                }
                else
                {
                    // Failed rows are appended in sheet order, each starting on a new line with
                    // its row number.
                    sb.Append(tempSb);
                }
            }

                // An empty builder means no row failed, because each failed row adds at least its
                // prefix.
                if (sb.ToString() == string.Empty)
                {
                    sb.Append("全部验证成功。");
                    result = sb.ToString();
                    output = insertList;
                    outDishType = insertListDishType;
                    return true;
                }

                result = sb.ToString();
                output = null;
                outDishType = null;
                return false;
        }

        /// <summary>
        /// All undeleted dish types of the user's hotel, used both for name lookup and for the
        /// highest TypeNumber.
        /// </summary>
        private IReadOnlyList<DishTypeModel> GetExistDishTypes()
        {
            var m = new DishTypeModel()
            {
                IsDelete = 0,
            };
            m.HotelCode = User.GetUser().HotelCode;
            return ServiceConnect.SysConnect.SearchDishType(m);
        }

        /// <summary>
        /// All undeleted dishes of the user's hotel, taken from the List of the search result.
        /// </summary>
        private IReadOnlyList<DishModel> GetExistDish()
        {
            var m = new DishModel()
            {
                IsDelete = 0,
            };
            m.HotelCode = User.GetUser().HotelCode;
            return ServiceConnect.SysConnect.SearchDish(m, null).List;
        }

        /// <summary>
        /// Shows the mask, dims the main content and disables it while an import runs.
        /// SetNoramlState reverses each of these three settings.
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

        #endregion

        #region Param

        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
                RaisePropertyChanged("FilePath");
            }
        }

        /// <summary>
        /// Set to true after a successful import and reset to false when a new file is picked.
        /// </summary>
        public bool IsImported
        {
            get
            {
                return _isImported;
            }
            set
            {
                _isImported = value;
                RaisePropertyChanged("IsImported");
            }
        }

        /// <summary>
        /// The text shown to the user for the last pre-import or import, prefixed with which of the
        /// two produced it.
        /// </summary>
        public string Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
                RaisePropertyChanged("Result");
            }
        }

        public Visibility MaskVisibility
        {
            get
            {
                return _maskVisibility;
            }
            set
            {
                _maskVisibility = value;
                RaisePropertyChanged("MaskVisibility");
            }
        }

        public double MainOpacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                _opacity = value;
                RaisePropertyChanged("MainOpacity");
            }
        }

        public bool IsMainEnabled
        {
            get
            {
                return _isMainEnabled;
            }
            set
            {
                _isMainEnabled = value;
                RaisePropertyChanged("IsMainEnabled");
            }
        }

        #endregion

        #region Command

        public RelayCommand CancelCommand
        {
            get
            {
                // Each command is created on first access and cached, so bindings always see the
                // same instance.
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(CloseWindowFunc));
            }
        }

        public RelayCommand DownloadTemplateCommand
        {
            get
            {
                return _downloadTemplateCommand ?? (_downloadTemplateCommand = new RelayCommand(DownloadTemplateFunc));
            }
        }

        public RelayCommand PreImportCommand
        {
            get
            {
                return _preImportCommand ?? (_preImportCommand = new RelayCommand(PreImportFunc));
            }
        }

        public RelayCommand ImportCommand
        {
            get
            {
                // Import is enabled only once a file has been picked. A successful import clears
                // FilePath again.
                return _importCommand ?? (_importCommand = new RelayCommand(ImportFunc, () => FilePath != null));
            }
        }

        public RelayCommand SelectFileCommand
        {
            get
            {
                return _selectFileCommand ?? (_selectFileCommand = new RelayCommand(SelectFileFunc));
            }
        }

        #endregion

        #region CommandFunc

        private void CloseWindowFunc()
        {
            // Sends this view model to recipients of type ImportDishesView, which is how the
            // window is asked to close.
            Messenger.Default.Send<ImportDishesViewModel, ImportDishesView>(this);
        }

        private void DownloadTemplateFunc()
        {
            // The template is looked up relative to the process's current directory, not the
            // executable's folder.
            string tempPath = Directory.GetCurrentDirectory() + @"\File\菜品导入模板.xls";
            if (!File.Exists(tempPath))
            {
                NotificationShow.ShowErrorBox("菜品导入模板不存在");
                return;
            }

            using (var webClient = new WebClient())
            {
                var dialog = new SaveFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    RestoreDirectory = true,
                    Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx",
                    FileName = "菜品导入模板"
                };
                if (dialog.ShowDialog() == true)
                {
                    string fileName = dialog.FileName;
                    // WebClient is given a local path, so the template file is copied to the
                    // location chosen in the dialog.
                    webClient.DownloadFile(tempPath, fileName);
                    NotificationShow.ShowSuccessBox("成功");
                }
            }
        }

        private void SelectFileFunc()
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                RestoreDirectory = true,
                Filter = "Microsoft Excel 文档|*.xls;*.xlsx",
                FilterIndex = 1
            };
            if (dialog.ShowDialog() == true)
            {
                // Picking a new file clears the previous report and the imported flag, so stale
                // results do not stay on screen.
                FilePath = dialog.FileName;
                Result = string.Empty;
                IsImported = false;
            }
        }

        private async void ImportFunc()
        {
            try
            {
                // The reading, validation and service calls run on a long-running task. Each
                // failure path returns a message string instead of throwing, so the code after the
                // await decides the outcome only from that text.
                string result = await Task.Factory.StartNew(new Func<string>(() =>
                {
                    try
                    {
                        SetLoadingState();
                        if (!File.Exists(FilePath))
                        {
                            return "文件不存在，请重新选择。\n";
                        }
                        // Returns Constants.Failure, which does not contain Constants.SUCCESS, so
                        // the result is shown as a failed import.
                        if (PropertiesUtil.IsFileInUse(FilePath))
                        {
                            NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                            return Constants.Failure;
                        }
                        string r;
                        IEnumerable<DishModel> dishes;
                        IEnumerable<DishTypeModel> dishTypes;
                        var data = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
                        if (Verify(data, out r, out dishes, out dishTypes))
                        {
                            string codeAdd = "";
                            // Types are added one at a time before the dishes. The loop stops at
                            // the first reply containing 已存在, and that reply becomes the result
                            // without adding any dishes.
                            foreach (DishTypeModel t in dishTypes)
                            {
                                codeAdd = ServiceConnect.SysConnect.AddDishType(t);
                                if (codeAdd.Contains("已存在"))
                                {
                                    break;
                                }
                            }
                            if (codeAdd.Contains("已存在"))
                            {
                                r = codeAdd;
                                return r;
                            }
                            //新增菜品
                            return ServiceConnect.SysConnect.BatchAddDish(dishes.ToList());
                        }
                        return r;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and its message becomes the result, so it
                        // appears in Result rather than reaching the outer catch.
                        LogManager.GetLogger(typeof(ImportDishesViewModel)).Error(ex.Message, ex);
                        return ex.Message;
                    }
                }), TaskCreationOptions.LongRunning);
                SetNoramlState();
                // Success is judged by the reply containing Constants.SUCCESS. It then shows a
                // notice, clears the file and closes the window; any other reply stays in Result
                // for the user.
                if (result.Contains(Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox($"导入：{result}");
                    IsImported = true;
                    FilePath = null;
                    CloseWindowFunc();
                }
                else
                {
                    Result = $"导入：{result}";
                }
            }
            catch (Exception)
            {
                // Reached only by exceptions outside the task's own catch, so the form must be
                // re-enabled here as well.
                SetNoramlState();
                Result = "导入：数据中存在错误，导入失败，请采用预导入功能检查数据是否完全正确。";
            }
        }

        private void PreImportFunc()
        {
            // Runs synchronously on the caller's thread and saves nothing. It only shows Verify's
            // report.
            if (!File.Exists(FilePath))
            {
                Result = "预导入：文件不存在，请重新选择。";
                return;
            }
            //判断文件是否已打开
            if (PropertiesUtil.IsFileInUse(FilePath))
            {
                NotificationShow.ShowWarningBox("文件正在使用，请关闭后再操作");
                return;
            }

            string res;
            IEnumerable<DishModel> dishes;
            IEnumerable<DishTypeModel> dishTypes;
            var data = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(FilePath);
            // The boolean is ignored because the report text already says whether all rows passed.
            Verify(data, out res, out dishes, out dishTypes);
            Result = "预导入：" + res;
        }

        #endregion

        #region Check

        private static bool CheckExcelColumns(DataColumnCollection cols)
        {
            List<string> excelcols = new List<string>();
            for (int i = 0; i < cols.Count; i++)
            {
                excelcols.Add(cols[i].ColumnName);
            }
            // True when every required header name appears at least once among the sheet's column
            // names.
            return CurrentColumns.All(x => excelcols.Contains(x));
        }

        private static bool CheckDishType(IEnumerable<DishTypeModel> currentDishTypes, string str, out string code)
        {
            // Matches on name alone across all given types. SingleOrDefault throws if two types
            // share the name.
            DishTypeModel type = currentDishTypes.SingleOrDefault(x => x.TypeName == str);
            if (type != null)
            {
                code = type.TypeCode;
                return true;
            }
            code = null;
            return false;
        }

        private static bool CheckStringLength(string str, int length)
        {
            // Counts bytes in the system default encoding, not characters. A character that
            // encodes to two bytes uses two units of the limit.
            return Encoding.Default.GetBytes(str).Length <= length;
        }

        private static bool CheckIsBoolean(string boolean, out int value)
        {
            if (boolean == "是" || boolean == "否")
            {
                value = boolean == "是" ? 1 : 0;
                return true;
            }
            else
            {
                value = 0;
                return false;
            }
        }
        private static bool CheckIsPositive(string number, out int value)
        {
            // Rejects zero, negatives and any text int.TryParse cannot read, such as "1.5".
            return int.TryParse(number, out value) && value > 0;
        }

        private static bool CheckIsPositiveOrZero(string number, out decimal value)
        {
            // Used for money, so a decimal like "0.5" passes. The int overload below is used for
            // the sort order.
            return decimal.TryParse(number, out value) && value >= 0;
        }

        private static bool CheckIsPositiveOrZero(string number, out int value)
        {
            return int.TryParse(number, out value) && value >= 0;
        }

        /// <summary>
        /// Three results: true with trimmed text for a present cell, false with null for DBNull,
        /// and null with a "column missing" text in value when the column is absent. Callers that
        /// only test HasValue treat the first two alike.
        /// </summary>
        private static bool? CheckIsNotNull(DataRow row, string colName, out string value)
        {
            if (row.Table.Columns.Contains(colName))
            {
                object str = row[colName];
                if (Convert.IsDBNull(str))
                {
                    value = null;
                    return false;
                }
                value = str.ToString().Trim();
                return true;
            }
            else
            {
                value = $"不包含{colName}列；";
                return null;
            }
        }

        private static string GetAbbr(string str)
        {
            // The dish's ShortName is produced from its name by GetPingyin and upper-cased.
            return new GetPingyin().Convert(str, false).ToUpper();
        }

        #endregion

        #region 泛型属性

        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            // The getter never returns null. It creates an empty collection or site entry when the
            // field is unset, which is also what happens after a null assignment.
            get => _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>());
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get => _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness());
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        #endregion
    }
}
