/*
 * Loads the system parameters for the current site and hotel, builds one editor control for each
 * parameter, and saves only the parameters the user has changed. FifterCom queries the service and
 * appends the business-time (T_HTIME) rows. It then filters the list by window type and
 * SettingType and passes the result to ConvertTemplate, which applies the search text and picks a
 * control for each ControlType. ConvertTemplate subscribes to each shown model's PropertyChanged,
 * so edits to FirstValue, SecondValue or ThirdValue are collected in updateSysConstants. UpdateCom
 * checks those pending edits, swaps the WeChat table number for its table code, sends the batch,
 * and clears the pending list when the save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.Common;
using ALMERO.Services;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.Models.Hotel;
using System.Windows.Input;
using MELREVIO.Shared.Utils;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ParameterView;
using System.Windows;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 全局参数vm
    /// </summary>
    public class GlobalSettingVM : BaseViewModel
    {
        /// <summary>
        /// Window mode set once in the constructor: 0 shows every tab except ParentTab 5, and 1
        /// shows only ParentTab 5 (the WeChat parameters). Any other value leaves SysParaCollection
        /// empty after a query.
        /// </summary>
        private readonly int GlobalType;//窗体类型
        private RelayCommand _fifterCommand;
        private RelayCommand _updateCommand;
        private RelayCommand _searchCommand;
        private int _SettingType;
        private ObservableCollection<UserControl> _sysCollection;
        private Visibility _sysVisibility;
        private string _searchText;
        /// <summary>
        /// Parameters edited since the last load or successful save. Each model is held at most
        /// once, and the list is cleared by FifterCom and by a successful UpdateCom.
        /// </summary>
        private List<SysParaModel> updateSysConstants = new List<SvcModel.Dining.SysParaModel>();
        private Visibility _wxVisibility = Visibility.Collapsed;
        public GlobalSettingVM(int type)
        {
            // The collection must exist before Refresh runs, because FifterCom begins by clearing
            // it.
            SysParaCollection = new ObservableCollection<SvcModel.Dining.SysParaModel>();
            this.GlobalType = type;
            Refresh();
        }
        /// <summary>
        /// 页面重置
        /// </summary>
        public void Refresh()
        {
            // Resets the tab filter to "all" before querying. In WeChat mode FifterCom then
            // overrides it to 5.
            SettingType = 0;
            FifterCom();
        }
        /// <summary>
        /// 根据参数分类生成相应的参数对话框
        /// </summary>
        /// <param name="SysConstants"></param>
        public void ConvertTemplate(ObservableCollection<SysParaModel> SysConstants)
        {
            // Controls are rebuilt from scratch each time, so the view never mixes results from an
            // earlier search.
            SysCollection.Clear();
            List<SysParaModel> selectList = new List<SysParaModel>();
            if (!string.IsNullOrEmpty(SearchText))
            {
                // The trimmed text is written back, so the search box also shows it trimmed. The
                // match is a case-sensitive substring test on Name, so "价格" matches "配送价格" but not
                // "配送价".
                SearchText = SearchText.Trim();
                selectList = SysConstants.Where(x => x.Name.Contains(SearchText)).ToList();
            }
            else
            {
                // SearchText returns null for an empty string, so a cleared search box lands here
                // and shows every parameter.
                selectList = SysConstants.ToList();
            }

            foreach (var item in selectList)
            {
                // The handler is attached every time an item is shown, so a later search attaches
                // it again. Duplicate entries in updateSysConstants are still prevented by the
                // Contains checks in the handler.
                item.PropertyChanged += new PropertyChangedEventHandler(sysConstant_PropertyChanged);
                // ControlType is compared as a string. A value outside "0" to "8" gets no control
                // and is not shown, although its edits can still be tracked.
                if (item.ControlType == "0") //ControlType 0,checkBox  1,下拉框 2,文本框 3,时间选择框 4,颜色选择框 5,营业月份
                {
                    SysCollection.Add(new ParameterView.CheckBox(item));
                }
                else if (item.ControlType == "1")
                {
                    SysCollection.Add(new ParameterView.Combox(item));
                }
                else if (item.ControlType == "2")
                {
                    ParameterView.TextBox textBox = new ParameterView.TextBox(item);
                    SysCollection.Add(textBox);
                }
                else if (item.ControlType == "3")
                {
                    SysCollection.Add(new ParameterView.DateTime(item));
                }
                else if (item.ControlType == "4")
                {
                    SysCollection.Add(new ParameterView.Color(item));
                }
                else if (item.ControlType == "5")
                {
                    SysCollection.Add(new ParameterView.ShiftBusinessRpt(item));
                }
                else if (item.ControlType == "6")
                {
                    SysCollection.Add(new ParameterView.CheckBoxAndTextBox(item));
                }
                else if (item.ControlType == "7")
                {
                    SysCollection.Add(new ParameterView.ComboBoxAndTextBox(item));
                }
                else if (item.ControlType == "8")
                {
                    SysCollection.Add(new ParameterView.ComboxByCode(item));
                }
            }
        }

        void sysConstant_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SysParaModel senders are tracked; any other sender is ignored.
            SysParaModel sysPara = sender as SysParaModel;
            if (sysPara == null)
            {
                return;
            }
            // Changes to the three value fields mark the model for saving, and changes to any
            // other property are ignored.
            switch (e.PropertyName)
            {
                case "FirstValue":
                    if (!updateSysConstants.Contains(sysPara))
                    {
                        updateSysConstants.Add(sysPara);
                    }
                    break;
                case "SecondValue":
                    if (!updateSysConstants.Contains(sysPara))
                    {
                        updateSysConstants.Add(sysPara);
                    }
                    break;
                case "ThirdValue":
                    if (!updateSysConstants.Contains(sysPara))
                    {
                        updateSysConstants.Add(sysPara);
                    }
                    break;
                default:
                    break;
            }
        }


        #region 查询参数

        /// <summary>
        /// 查询参数命令
        /// </summary>
        public ICommand FifterCommand
        {
            // The command is created on first access and reused afterwards. Running it reloads
            // from the service, which discards unsaved edits and clears the search text.
            get { return _fifterCommand ?? (_fifterCommand = new RelayCommand(param => FifterCom())); }
        }

        /// <summary>
        /// 参数集合
        /// </summary>
        public ObservableCollection<SysParaModel> SysParaCollection { get; set; }

        /// <summary>
        /// 查询参数
        /// </summary>
        public void FifterCom()
        {
            // Both collections are emptied and the search text is cleared first, so the reload
            // starts from a clean state.
            SysParaCollection.Clear();
            updateSysConstants.Clear();
            SearchText = string.Empty;
            // Parameters are requested for the site code and hotel code of the current user's
            // site.
            ObservableCollection<SysParaModel> list = ServiceConnect.SysConnect.SearchSysParameter(new SvcModel.Dining.SysParaModel { SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetSiteCode().HotelCode });
            list = GetPmsParams(list);

            // In global mode the WeChat tab (ParentTab 5) is always excluded. SettingType 0 keeps
            // every remaining tab; for example, SettingType 2 keeps only rows with ParentTab 2.
            if (GlobalType == 0) ////全局参数
            {
                SysVisibility = Visibility.Visible;
                WxVisibility = Visibility.Collapsed;
                var sysParas = list.Where(x => x.ParentTab != 5).ToObservableCollection();
                if (SettingType == 0)
                {
                    SysParaCollection = sysParas;
                }
                else
                {
                    SysParaCollection = sysParas.Where(x => x.ParentTab == SettingType).ToObservableCollection();
                }
            }
            else if (GlobalType == 1) //微信参数
            {
                // WeChat mode forces SettingType to 5, so the tab selector stays consistent with
                // the rows shown.
                SettingType = 5;
                WxVisibility = Visibility.Visible;
                SysVisibility = Visibility.Collapsed;
                SysParaCollection = list.Where(x => x.ParentTab == 5).ToObservableCollection();
            }
            // SearchText was cleared above, so this shows every row of the filtered collection.
            ConvertTemplate(SysParaCollection);
        }

        /// <summary>
        /// 获取系统参数表里PMS的参数
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private ObservableCollection<SysParaModel> GetPmsParams(ObservableCollection<SysParaModel> list)
        {
            try
            {
                // The service rows are copied into a list so that the T_HTIME rows can be appended
                // without changing the list passed in.
                List<SysParaModel> getList = list.ToList();
                //加载营业时间表（T_HTIME）参数
                getList.AddRange(GetPmsParamByCode("T_HTIME", 1));//1表示配置参数
                return getList.ToObservableCollection();
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Converts the hotel-level constants whose Code equals strCode into SysParaModel rows and
        /// stamps each one with ParentTab pTab2cy. If no constant matches, an empty collection is
        /// returned.
        /// </summary>
        private ObservableCollection<SysParaModel> GetPmsParamByCode(string strCode, int pTab2cy)
        {
            ObservableCollection<SysParaModel> childConstant = new ObservableCollection<SysParaModel>();
            //获取营业时间
            THSysConstant model = new THSysConstant();
            // The hotel code is taken from the user here, while SearchSysParameter takes it from
            // the site code.
            model.HotelCode = User.GetUser().HotelCode;
            var parameters = ServiceConnect.SysConnect.LS_SearchHSysConstant(model);
            // All hotel constants are fetched, and the filter by code is applied on the client.
            var lstParameters = parameters.Where(x => x.Code == strCode).ToList();
            foreach (var item in lstParameters)
            {
                SysParaModel sysPara = new SysParaModel();
                sysPara.Id = item.Id;
                sysPara.Code = item.Code;
                sysPara.Name = item.Name;
                sysPara.Type = item.Type;
                sysPara.FirstValue = item.FirstValue;
                sysPara.SecondValue = item.SecondValue;
                sysPara.ParentCode = item.ParentCode;
                sysPara.Remark = item.Remark;
                sysPara.ParentTab = pTab2cy;
                sysPara.Sort = item.Sort;
                sysPara.ControlType = item.ControlType;
                // CanMod is fixed at 0 for these rows. ThirdValue is not copied and keeps its
                // default.
                sysPara.CanMod = 0;
                sysPara.IsLink = item.IsLink;
                childConstant.Add(sysPara);
            }
            return childConstant;
        }
        #endregion

        #region 更新参数

        /// <summary>
        /// 更新命令
        /// </summary>
        public ICommand UpdateCommand
        {
            // The command is created once and reused; it saves pending edits without reloading.
            get { return _updateCommand ?? (_updateCommand = new RelayCommand(param => UpdateCom())); }
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        public void UpdateCom()
        {
            // T_HTIME rows are always left out of the batch, so edits to the business-time rows
            // are tracked but never sent by this save.
            var needUpSysPara = updateSysConstants.Where(x => x.Code != "T_HTIME").ToList();
            if (needUpSysPara == null || needUpSysPara.Count == 0)
            {
                NotificationShow.ShowInformationBox("未更新任何数据！");
                return;
            }

            // Fee and timing parameters for WeChat must be numeric before anything is saved.
            var wxSysConstant = needUpSysPara.Where(x => x.Code == "WX-ShippingRates" || x.Code == "WX-BalingCharge" || x.Code == "WX-UpSendRates" || x.Code == "WX-RejectOrderTime").ToList();
            if (wxSysConstant.Any())
            {
                //检查配置参数的数据格式
                foreach (var item in wxSysConstant)
                {
                    string checkVal = "";
                    // These two codes hold their number in FirstValue; the shipping and packing
                    // charges hold it in ThirdValue.
                    if (item.Code == "WX-UpSendRates" || item.Code == "WX-RejectOrderTime") //上送频率,等待接单时长 
                    {
                        checkVal = item.FirstValue;
                    }
                    else
                    {
                        checkVal = item.ThirdValue;
                    }


                    // The value must be digits, optionally followed by one dot and more digits.
                    // "12" and "12.5" pass, while "12.", ".5" and "-1" fail. The first failure
                    // stops the whole save.
                    if (!Regex.IsMatch(checkVal, @"^[0-9]+([.]{1}[0-9]+){0,1}$"))
                    {
                        NotificationShow.ShowWarningBox(string.Format("{0}应为数字！", item.Name));
                        return;
                    }
                }
            }

            // Only the first WX-TableNo row is used.
            var conTableNos = needUpSysPara.Where(x => x.Code == "WX-TableNo").ToList(); //取微信默认桌台号
            string showTableNo = "";
            string tableCode = "";
            if (conTableNos.Any())
            {
                showTableNo = conTableNos.First().FirstValue;
                if (string.IsNullOrWhiteSpace(showTableNo))
                {
                    NotificationShow.ShowWarningBox("桌台号不允许为空！");
                    return;
                }
                // The typed number is looked up among the tables of the current site and hotel; an
                // empty result blocks the save.
                List<SvcModel.Dining.TableModel> tempTable = ServiceConnect.SysConnect.SelectBaseTableInfo(new SvcModel.Dining.TableModel { TableNumber = conTableNos.First().FirstValue, SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetUser().HotelCode }).ToList();
                if (!tempTable.Any())
                {
                    NotificationShow.ShowWarningBox("桌台号不存在！");
                    return;
                }
                // The table number the user typed is swapped for the matching TableCode just before
                // saving, because the stored value is the code. showTableNo keeps the typed number
                // so it can be put back after the save.
                tableCode = tempTable.First().TableCode;
            }


            // Every text-box parameter (ControlType "2") must be non-empty, and the warning names
            // the first empty one.
            var requiredSysPara = needUpSysPara.Where(x => x.ControlType == "2" && string.IsNullOrEmpty(x.FirstValue)).ToList();
            if (requiredSysPara.Any())
            {
                NotificationShow.ShowWarningBox(requiredSysPara.FirstOrDefault().Name + "不允许为空！");
                return;
            }

            // This value must parse as a decimal and be either exactly -1 or greater than 0. For
            // example, "-1" and "2.5" pass, while "0", "-2" and "abc" are rejected.
            var sysDCZFXE = needUpSysPara.Where(x => x.Code == "HY_DCZFXE").ToList();
            if (sysDCZFXE.Any())
            {
                bool dczfResult = false;
                string dczfVal = sysDCZFXE.First().FirstValue;
                decimal dczfNum = 0;
                if (decimal.TryParse(dczfVal, out dczfNum))
                {
                    if (dczfNum == -1 || dczfNum > 0)
                    {
                        dczfResult = true;
                    }
                }

                if (!dczfResult)
                {
                    NotificationShow.ShowWarningBox(sysDCZFXE.FirstOrDefault().Name + "只能输入大于0的数字！");
                    return;
                }
            }

            // The swap happens only after all checks have passed, so a rejected save never leaves
            // the table code in the field.
            if (conTableNos.Any())
            {
                conTableNos.First().FirstValue = tableCode;
            }
            string flag;
            try
            {
                // The whole filtered list is sent in one call, and the service's reply string
                // decides the outcome.
                flag = ServiceConnect.SysConnect.BatchUpdateParameter(needUpSysPara);
            }
            finally
            {
                // Because this runs in finally, the typed number is put back even when the service
                // call throws.
                if (conTableNos.Any())
                {
                    // After the save the field shows the typed table number again instead
                    // of the internal TableCode.
                    conTableNos.First().FirstValue = showTableNo;
                }
            }
            // Pending edits are cleared only on success, so after a failure the same edits are
            // sent again on the next save. A reply that matches neither constant shows no message.
            if (flag.Equals(Constants.SUCCESS))
            {
                updateSysConstants.Clear();
                NotificationShow.ShowSuccessBox(flag);
            }
            else if (flag.Equals(Constants.Failure))
            {
                NotificationShow.ShowErrorBox(flag);
            }
        }

        #endregion

        #region 搜索参数

        /// <summary>
        /// 搜索命令
        /// </summary>
        public ICommand SearchCommand
        {
            // The command is created once and reused. Searching rebuilds the controls only and
            // does not touch pending edits.
            get { return _searchCommand ?? (_searchCommand = new RelayCommand(param => SearchCom())); }
        }

        /// <summary>
        /// 搜索参数
        /// </summary>
        public void SearchCom()
        {
            // Filters the rows already loaded without querying the service again, so unsaved
            // values stay in the models.
            ConvertTemplate(SysParaCollection);
        }
        #endregion

        #region 属性

        /// <summary>
        /// 设置类型 0 全部，1 会员功能，2 前台点菜，3 餐厅管理，4 营业点，5 微信
        /// </summary>
        public int SettingType
        {
            get { return _SettingType; }
            set
            {
                // Setting this only raises the notification. The shown rows change only when
                // FifterCom runs again.
                _SettingType = value;
                RaisePropertyChanged("SettingType");
            }
        }

        /// <summary>
        /// 参数集合
        /// </summary>
        public ObservableCollection<UserControl> SysCollection
        {
            // The collection is created on first read, so ConvertTemplate can clear it before any
            // value has been set.
            get { return _sysCollection ?? (_sysCollection = new ObservableCollection<UserControl>()); }
            set
            {
                _sysCollection = value;
                RaisePropertyChanged("SysCollection");
            }
        }

        /// <summary>
        /// 控件是否可见
        /// </summary>
        public Visibility SysVisibility
        {
            get { return _sysVisibility; }
            set
            {
                _sysVisibility = value;
                RaisePropertyChanged("SysVisibility");
            }
        }


        /// <summary>
        /// 查询条件
        /// </summary>
        public string SearchText
        {
            get
            {
                // Empty is reported as null, so callers only need one string.IsNullOrEmpty check.
                if (string.IsNullOrEmpty(_searchText))
                {
                    return null;
                }

                return _searchText;
            }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }


        /// <summary>
        /// 微信控件是否可见
        /// </summary>
        public Visibility WxVisibility
        {
            get { return _wxVisibility; }
            set
            {
                // In global mode this is hidden and SysVisibility is shown; WeChat mode reverses
                // the two.
                _wxVisibility = value;
                RaisePropertyChanged("WxVisibility");
            }
        }
        #endregion
    }
}
