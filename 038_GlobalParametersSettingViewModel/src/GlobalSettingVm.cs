/*
 * Loads the hotel's system constants from the server and turns those that pass several visibility
 * rules into editor view models, chosen by ControlType. It tracks which constants the user edits
 * and saves them in one batch after validation. The constructor sets the panel visibility flags
 * and calls Refresh, which queries by the current tab (_par) and search text and passes the result
 * to ConvertTemplate to rebuild VmCollection. ConvertTemplate attaches sysConstant_PropertyChanged
 * to every row it shows, so edits land in _thSysConstants and can switch dependent rows. Update
 * validates that pending list, saves it through BatchUpdateHSysConstant and then calls Refresh.
 * ExcuteFifter changes tab and reloads, while the search command only re-filters rows already
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.Command;
using Common.ViewModelBase;
using Model;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;
using System.Windows;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Client.Services.ServiceConnect;
using Customization.FSDL.Imp;
using Common.Event;
using System.ComponentModel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 全局查询ViewModel
    /// </summary>
    public class GlobalSettingVm : BaseViewModel
    {
        private IUnityContainer _unity;
        /// <summary>
        /// Its CheckSettingConfig result decides both CsVis and whether Type "CS" rows are listed;
        /// ConvertTemplate calls it again for every row.
        /// </summary>
        private StorageTimeFuntion custom;
        private string _searchText;
        private RelayCommand _searchCommand;
        private RelayCommand _updateCommand;
        /// <summary>
        /// Set only in the constructor, when the "HomeOwner" customized config is on; while false,
        /// Type "YZ" rows are left out of VmCollection.
        /// </summary>
        private bool ShowYZPara;
        ObservableCollection<BaseViewModel> _vmCollection;
        /// <summary>
        /// Rows changed since the last successful save. sysConstant_PropertyChanged fills it and
        /// Update reads it; it is cleared only after BatchUpdateHSysConstant returns true.
        /// </summary>
        private List<THSysConstant> _thSysConstants=new List<THSysConstant>();
        /// <summary>
        /// Selected tab number, where 0 means all tabs; ExcuteFifter writes it, and Refresh and
        /// CalculateSelectRadio read it.
        /// </summary>
        private int _par;
        #region 第一个参数设置界面选择属性
        /// <summary>
        /// All radio flags start true, but the constructor's Refresh runs CalculateSelectRadio(0),
        /// which leaves only AllRadio set.
        /// </summary>
        private bool _allRadio = true;
        public ICommand FifterCommand { get; set; }
        private bool _frontRadio = true;
        private bool _finRadio = true;
        private bool _roomsRadio = true;
        private bool _otherRadio = true;
        private bool _WareHouseRadio = true;
        private bool _memberRadio = true;
        private bool _telRadio = true;
        private bool _StorageTimeRadio=true;
        private bool _IncomeRadio = true;
        private Visibility csvis;
        private Visibility opvis;
        #endregion
        /// <summary>
        /// 全部查询
        /// </summary>
        /// <param name="unity"></param>
        public GlobalSettingVm(IUnityContainer unity)
        {
            _unity = unity;
            DisPlayName = "全局参数设置";
            FifterCommand = new DelegateCommand<string>(ExcuteFifter);
            ThSysConstantsCollection = new ObservableCollection<THSysConstant>();
            custom = new StorageTimeFuntion();
            // ConvertTemplate applies the same check to hide Type "CS" rows, so the panel flag and
            // the rows follow one condition.
            if (custom.CheckSettingConfig())
            {
                CsVis = Visibility.Visible;                
            }
            else
            {
                CsVis = Visibility.Collapsed;
            }

            // The HomeOwner config is read once here for ShowYZPara and OpVis; ConvertTemplate
            // reads it again on each call for the C_TFDZXF row.
            if (ServiceConnect.HotelConnect.ChkCustomizedConfig("HomeOwner"))
            {
                ShowYZPara = true;
                OpVis = Visibility.Visible;
            }
            else
            {
                OpVis = Visibility.Collapsed;
            }
            // _par is still 0 here, so the first load asks for all tabs with IsLink = 0 and no
            // name.
            Refresh();
        }

        private void ExcuteFifter(string parameter)
        {
            // Changing tab drops the search text, so the reload below and ConvertTemplate apply no
            // name filter.
            SearchText = string.Empty;
            // If the parameter is not an integer, TryParse sets _par to 0 and nothing is reloaded,
            // but CalculateSelectRadio(0) still marks the All radio.
            if (Int32.TryParse(parameter,out _par))
            {
                // Tab 0 asks for all constants with IsLink = 0; a specific tab asks only by
                // ParentTab, without the IsLink condition that Refresh sends.
                if (_par==0)
                {
                    // The old collection is emptied before the property is pointed at the server's
                    // new one. The property raises no change notification; the view reaches the
                    // rows through VmCollection, which ConvertTemplate rebuilds.
                    ThSysConstantsCollection.Clear();
                    ObservableCollection<THSysConstant> constants =
                                        ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { IsLink = 0 });
                    ThSysConstantsCollection = constants;
                       ConvertTemplate(ThSysConstantsCollection);
                }
                else
                {
                    ThSysConstantsCollection.Clear();
                    ObservableCollection<THSysConstant> constants =
                                        ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
                                        {
                                            ParentTab = _par
                                        });
                    ThSysConstantsCollection = constants;
                     ConvertTemplate(ThSysConstantsCollection);
                }               
            }
            // Runs even when parsing failed, so the radio state always matches _par.
            CalculateSelectRadio(_par);
        }
        /// <summary>
        /// Raw rows of the last server query. Each load replaces it, and ConvertTemplate reads it,
        /// including for name filtering.
        /// </summary>
        public ObservableCollection<THSysConstant> ThSysConstantsCollection { get; set; }

        /// <summary>
        /// Resets the radios, reloads from the server with the current tab and search text, then
        /// rebuilds VmCollection. Update calls it after every save attempt that gets past
        /// validation.
        /// </summary>
        public void Refresh()
        {
            ThSysConstantsCollection.Clear();
            CalculateSelectRadio(_par);
            ObservableCollection<THSysConstant> constants = null;
            // Both branches send IsLink = 0 and SearchText as Name, and SearchText is null rather
            // than empty when no text is set. Example: _par = 2 with some text queries ParentTab 2
            // with that Name.
            if (_par!=0)
            {
                constants = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
                {
                    ParentTab = _par,
                    Name = SearchText,
                    IsLink=0
                });
            }
            else
            {
              constants = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
                {
                    Name = SearchText,
                    IsLink=0
                });
            }
            ThSysConstantsCollection = constants;
            ConvertTemplate(ThSysConstantsCollection);
        }
        /// <summary>
        /// 根据版本控制相应权限菜单
        /// </summary>
        private MaleControlByVesersiontype VersionInfo
        {
            get
            {
                // Computed on every read from the VersionType of the current user's first hotel.
                // ConvertTemplate reads it only for the P-ZDTMDY row, because the Code test comes
                // first in the && check.
                return StockUsers.VerifyByVersiontype((Common.User.GetUser() as THUser).HHotels[0].VersionType);
            }
        }

        /// <param name="thSysConstants"></param>
        public void ConvertTemplate(ObservableCollection<THSysConstant> thSysConstants)
        {
            // VmCollection is cleared and refilled rather than replaced, so views bound to it keep
            // the same instance. The rows come from ThSysConstantsCollection.
            VmCollection.Clear();
            List<THSysConstant> constants = new List<THSysConstant>();
            constants = ThSysConstantsCollection.ToList();
            // SearchText is trimmed and written back, which raises its change notification; text
            // that trims to empty reads back as null, so no filter applies. Otherwise matching is
            // a case-sensitive substring test on Name: for example, "押" keeps both "催押提醒" and
            // "催押金金额".
            if (!string.IsNullOrEmpty(SearchText))
            {
                SearchText=SearchText.Trim();
                if (!string.IsNullOrEmpty(SearchText))
                    constants = ThSysConstantsCollection.Where(x => x.Name.Contains(SearchText)).ToList();              
            }

            // Read once per rebuild and used below to hide the C_TFDZXF row when the HomeOwner
            // config is off.
            bool showHomeOwner = ServiceConnect.HotelConnect.ChkCustomizedConfig("HomeOwner");
            foreach (THSysConstant t in constants)
            {
                // Rows are skipped in this order: Type "YZ" without ShowYZPara, P-ZDTMDY without
                // the version flag, Type "CS" when the custom setting check fails, and C_TFDZXF
                // without HomeOwner.
                if (t.Type == "YZ" && !ShowYZPara)
                    continue;
                if (t.Code == "P-ZDTMDY" && !VersionInfo.ZwzqInterFace) //如果无“自动通名通”权限不显示该参数
                    continue;

                if (!custom.CheckSettingConfig())
                {
                    if (t.Type == "CS")
                    {
                        continue;
                    }
                }

                //业主参数
                if (showHomeOwner == false && t.Code == "C_TFDZXF")
                    continue;

                // Each row that reaches this point is stamped with the logged-in user's HotelCode
                // when it is not blank, so queued rows carry it into the batch save.
                if (!string.IsNullOrWhiteSpace((Common.User.GetUser() as THUser).HotelCode))
                {
                    t.HotelCode = (Common.User.GetUser() as THUser).HotelCode;
                }
                // Attaching the handler is what makes edits reach _thSysConstants; rows skipped
                // above get no handler, so their changes are never queued.
                t.PropertyChanged += new PropertyChangedEventHandler(sysConstant_PropertyChanged);
                // ControlType picks the editor: 1 combo box, 2 text box, 3 date/time, 4 color, 0
                // check box, and 5 to 10 the specialised editors below. Any other value gets no
                // editor, so the row is not shown.
                if (t.ControlType == "1")
                {
                    VmCollection.Add(new ComBoxVm(t));
                }
                else if (t.ControlType == "2")
                {
                    TextBoxVm vm = new TextBoxVm(t);
                    VmCollection.Add(vm);
                }
                else if (t.ControlType == "3")
                {
                    VmCollection.Add(new DateTimeVm(t));
                }
                else if (t.ControlType == "4")
                {
                    VmCollection.Add(new ColorVm(t));
                }
                else if (t.ControlType == "0")
                {
                    // M_HYJF is never given a check box, so it is not shown even though it passed
                    // the filters.
                    if (!t.Code.Equals("M_HYJF"))
                    {
                        VmCollection.Add(new CheckBoxVm(t));
                    }
                }
                else if (t.ControlType == "5")
                {
                    VmCollection.Add(new ShiftBusinessRptVM(t));
                }
                else if (t.ControlType == "6") //复选框+文本框
                {
                    VmCollection.Add(new CheckBoxAndTextBoxVm(t));
                }
                else if (t.ControlType == "7")
                {
                    VmCollection.Add(new ShiftModeVM(t));
                }
                else if (t.ControlType == "8")
                {
                    VmCollection.Add(new CostModeVm(t));
                }
                else if (t.ControlType == "9")
                {
                    VmCollection.Add(new CheckBoxAndTextBoxVm2(t));
                }
                else if (t.ControlType == "10")
                {
                    VmCollection.Add(new TimeModelVm(t));
                }
            }
        }

        void sysConstant_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            THSysConstant thSys = sender as THSysConstant;
            if (thSys == null)
            {
                return;
            }
            string propertyName = e.PropertyName;
            // Changes to FirstValue, SecondValue or CanMod queue the row for Update. When Contains
            // reports it as already queued, the first entry with the same Code is removed and the
            // sender appended, so the list holds the latest object for that code.
            if (propertyName == "FirstValue" || propertyName == "SecondValue" || propertyName == "CanMod")
            {

                if (!_thSysConstants.Contains(thSys))
                {
                    _thSysConstants.Add(thSys);
                }
                else
                {
                    _thSysConstants.Remove(_thSysConstants.Where(x => x.Code == thSys.Code).FirstOrDefault());
                    _thSysConstants.Add(thSys);
                }
            }
            #region 客用物质赠送 参数处理
            // Any property change on QT_KYZZ while its FirstValue is "1" queues a new C_ZKZZ row
            // with CanMod 1 and default time "01:00"; a value of "0" queues the same row with
            // CanMod 0. The row only goes to the save list, not into VmCollection.
            if (thSys.Code == "QT_KYZZ" && thSys.FirstValue == "1")
            {
                THSysConstant t = new THSysConstant();
                t.HotelCode = thSys.HotelCode;
                t.Code = "C_ZKZZ";
                t.Name = "房间跨夜自动转住人脏时间设置";
                t.Type = "QTCZ";
                t.FirstValue = "01:00";
                t.Remark = "如：设定时间为00时20分，则凌晨00时20分自动将所有在住房间的房态置为住人脏";
                t.CanMod = 1;
                t.ParentTab = 1;
                t.Sort = 1;
                t.ControlType = "3";
                if (!_thSysConstants.Contains(t))
                {
                    _thSysConstants.Add(t);
                }
            }
            if (thSys.Code == "QT_KYZZ" && thSys.FirstValue == "0")
            {
                THSysConstant t = new THSysConstant();
                t.HotelCode = thSys.HotelCode;
                t.Code = "C_ZKZZ";
                t.Name = "房间跨夜自动转住人脏时间设置";
                t.Type = "QTCZ";
                t.FirstValue = "01:00";
                t.Remark = "如：设定时间为00时20分，则凌晨00时20分自动将所有在住房间的房态置为住人脏";
                t.CanMod = 0;
                t.ParentTab = 1;
                t.Sort = 1;
                t.ControlType = "3";
                if (!_thSysConstants.Contains(t))
                {
                    _thSysConstants.Add(t);
                }
            }
            #endregion
            #region 暂停服务 订房/退房
           
            // Turning FW-ZX on makes FW-CF and FW-TX editable. Turning it off locks both, sets
            // their FirstValue to "0" and unchecks them. A row that is not in VmCollection,
            // because it was filtered out or belongs to another tab, is left alone.
            if (thSys.Code == "FW-ZX")
            {
                try
                {
                    bool isZx = thSys.FirstValue == "1";
                    CheckBoxVm cb = VmCollection.OfType<CheckBoxVm>().FirstOrDefault(x => x.ThSysConstant.Code == "FW-CF");
                    if (cb != null)
                    {
                        cb.ThSysConstant.CanMod = isZx ? 1 : 0;
                        if (!isZx)
                        {
                            cb.ThSysConstant.FirstValue = "0";
                            if (cb.IsCheck!=0)
                            {
                                cb.IsCheck = 0;
                            }
                        }
                    }
                    CheckBoxVm tx = VmCollection.OfType<CheckBoxVm>().FirstOrDefault(x => x.ThSysConstant.Code == "FW-TX");
                    if (tx != null)
                    {
                        tx.ThSysConstant.CanMod = isZx ? 1 : 0;
                        if (!isZx)
                        {
                            tx.ThSysConstant.FirstValue = "0";
                            if (tx.IsCheck != 0)
                            {
                                tx.IsCheck = 0;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error is rethrown as a plain Exception whose message prefixes the
                    // original one.
                    throw new Exception("处理房务中心子业务出错：" + ex.Message);
                }
            }
            #endregion

        }

        public ICommand SearchCommand
        {
            get
            {
                // Created on first read; CanSave always returns true, so the command is always
                // enabled.
                if (_searchCommand == null)
                {
                    _searchCommand = new RelayCommand(param =>
                    {
                        Search();
                    }, param => this.CanSave);
                }
                return _searchCommand;
            }
        }
        /// <summary>
        /// Search
        /// </summary>
        private void Search()
        {
            // Only re-filters the rows already loaded; no server query is made.
            FifterByName(SearchText);
        }
        public ICommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new RelayCommand(param =>
                        {
                            // Validation and saving both happen inside Update.
                            Update();
                        }, param => this.CanSave);
                }
                return _updateCommand;
            }
        }
        /// <summary>
        /// 更新全局参数
        /// </summary>
        private void Update()
        {
            // A snapshot array of the pending list holding the same objects, so values normalised
            // below through it are what BatchUpdateHSysConstant sends.
            THSysConstant[] constants = new THSysConstant[_thSysConstants.Count];
            _thSysConstants.CopyTo(constants);
            // These queries are deferred and run only at their Count() checks below. The four
            // named rows must parse as Int32 (see Isnumber), 宾客须知 may hold at most 1024
            // characters, P-ZCJ switched on needs a SecondValue, and every Type "YZ" row must
            // parse as decimal.
            var constantsSelect = _thSysConstants.Where(p => (p.Name.Equals("催押金金额") && (!Isnumber(p.FirstValue))));
            var constantsSelect1 = _thSysConstants.Where(p => (p.Name.Equals("催押提醒") && (!Isnumber(p.FirstValue))));
            var constantsSelect2 = _thSysConstants.Where(p => (p.Name.Equals("客房预订取消时间")) && (!Isnumber(p.FirstValue)));
            var constantsSelect3 = _thSysConstants.Where(p => (p.Name.Equals("钟点房自动提醒时间") && !Isnumber(p.FirstValue)));
            var constantsSelect4 = _thSysConstants.Where(p => (p.Name.Equals("宾客须知")) && p.FirstValue.Length > 1024);
            var constants1 = _thSysConstants.Where(p => (p.Code == "P-ZCJ" && p.FirstValue=="1") && string.IsNullOrEmpty(p.SecondValue));
            var constantsSelect5 = _thSysConstants.Where(p => p.Type.Equals("YZ") && (!IsDecimal(p.FirstValue)));
            // When non-blank, P-BFR is checked later with CkServerPath on its trimmed value.
            THSysConstant resCodeToRoomZeroCost5 = constants.Where(x => x.Code == "P-BFR").FirstOrDefault();
            #region 特殊情况判断
            // Checks run one at a time, and the first failure shows its message and returns.
            // _thSysConstants stays unchanged, so the user can correct the value and save again.
            var constantsSelect15 = _thSysConstants.Where(p => p.Code=="HY_DCZFXE");
            if (constantsSelect15.Count()>0)
            {
                bool flag = false;
                string ss = constantsSelect15.First().FirstValue;
                decimal s;
                s = 0;
                // HY_DCZFXE must be a decimal equal to -1 or above 0: "-1" and "5.5" pass, while
                // "0", "-2" and "abc" fail.
                if (decimal.TryParse(ss, out s))
                {
                    if (s == -1 || s>0)
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = constantsSelect15.FirstOrDefault().Name+"只能输入大于0的数字！" });
                    return;
                }
            }
            if (constants1.Count() > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "开启此功能必须填写说明" });
                return;
            }
            if (constantsSelect4.Count() > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "宾客须知最多能输入1024个字符" });
                return;
            }
            if (constantsSelect2.Count() > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "客房预订取消时间需为数字" });
                return;
            }
            if (constantsSelect3.Count() > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "钟点房自动提醒时间需为数字" });
                return;
            }
            if (constantsSelect1.Count() > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "催押提醒需为数字" });
                return;
            }
            if (constantsSelect.Count() > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "催押金金额需为数字" });
                return;
            }
            if (constantsSelect5.Count() > 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message= constantsSelect5.FirstOrDefault().Name + "需为数值" });
                return;
            }
            if (resCodeToRoomZeroCost5 != null && !string.IsNullOrWhiteSpace(resCodeToRoomZeroCost5.FirstValue))
            {
                if (!ServiceConnect.HotelConnect.CkServerPath(resCodeToRoomZeroCost5.FirstValue.Trim()))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = resCodeToRoomZeroCost5.Name + "不可用" });
                    return;
                }
            }
            // C_ZCQJG is checked on SecondValue, not FirstValue. A decimal that is not an Int32 is
            // rewritten to at most two decimals: "12.50" becomes "12.5" and "3.456" becomes
            // "3.46", while an integer such as "15" is kept as typed.
            THSysConstant tHSysConstant6=constants.FirstOrDefault(x => x.Code == "C_ZCQJG");
            if (tHSysConstant6!=null)
            {
                if (!IsDecimal(tHSysConstant6.SecondValue))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "早餐券价格需为数字"});
                    return;
                }
                if (!Isnumber(tHSysConstant6.SecondValue))
                {
                    tHSysConstant6.SecondValue = Convert.ToDecimal(tHSysConstant6.SecondValue).ToString("0.##");
                }
            }
            #endregion
            // CW-ZDJYS gets the same rule on FirstValue: "2.0" fails Isnumber and becomes "2".
            THSysConstant tHSysConstant7 = constants.FirstOrDefault(x => x.Code == "CW-ZDJYS");
            if (tHSysConstant7 != null)
            {
                string tempValue = tHSysConstant7.FirstValue;
                if (!IsDecimal(tempValue))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "钟点房间夜数需为数字" });
                    return;
                }
                if (!Isnumber(tempValue))
                {
                    tHSysConstant7.FirstValue = Convert.ToDecimal(tempValue).ToString("0.##");
                }
            }
            // CW-QTF, CW-TSF and CW-MFF are reformatted with "0.##" even when they are already
            // integers; for example, "007" becomes "7".
            THSysConstant superficie = constants.FirstOrDefault(p => p.Code.Equals("CW-QTF"));
            if (superficie != null)
            {
                if (!IsDecimal(superficie.FirstValue))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = superficie.Name + "需为数字" });
                    return;
                }
                superficie.FirstValue = Convert.ToDecimal(superficie.FirstValue).ToString("0.##");
            }
            THSysConstant catering = constants.FirstOrDefault(p => p.Code.Equals("CW-TSF"));
            if (catering != null)
            {
                if (!IsDecimal(catering.FirstValue))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = catering.Name + "需为数字" });
                    return;
                }
                catering.FirstValue = Convert.ToDecimal(catering.FirstValue).ToString("0.##");
            }
            THSysConstant mixed = constants.FirstOrDefault(p => p.Code.Equals("CW-MFF"));
            if (mixed != null)
            {
                if (!IsDecimal(mixed.FirstValue))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = mixed.Name + "需为数字" });
                    return;
                }
                mixed.FirstValue = Convert.ToDecimal(mixed.FirstValue).ToString("0.##");
            }
            // On success the pending list is cleared; on failure it is kept and no message is
            // shown. Either way Refresh reloads fresh objects from the server, replacing what the
            // editors showed.
            if (ServiceConnect.HotelConnect.BatchUpdateHSysConstant(constants))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存成功" });
                _thSysConstants.Clear();
            }
            Refresh();
        }

        /// <summary>
        /// True when Convert.ToInt32 accepts the text under the current culture. An empty string or
        /// "1.5" fails, and "3000000000" fails through overflow. Null passes, because
        /// Convert.ToInt32 returns 0 for a null string.
        /// </summary>
        private bool Isnumber(string text) 
        {
            try
            {
                Convert.ToInt32(text);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// The same test with Convert.ToDecimal: "1.5" passes, "" and "abc" fail, and null passes
        /// as 0.
        /// </summary>
        private bool IsDecimal(string text)
        {
            try
            {
                Convert.ToDecimal(text);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Reads back null for both null and the empty string, so Refresh passes it straight to the
        /// query and ConvertTemplate's IsNullOrEmpty checks treat both alike.
        /// </summary>
        public String SearchText
        {
            get
            {
                return string.IsNullOrEmpty(_searchText) ? null : _searchText;
            }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        /// <summary>
        /// FifterByName
        /// </summary>
        /// <param name="name"></param>
        public void FifterByName(string name)
        {
            // ConvertTemplate filters by SearchText; Search passes SearchText as name, so the two
            // agree on that path.
            ConvertTemplate(ThSysConstantsCollection);
        }
        /// <summary>
        /// Clears all ten flags, then sets the one for selectPar; for example, 3 sets RoomsRadio. A
        /// value outside 0 to 9 leaves every flag false. Each setter raises its change
        /// notification, so bound radio buttons follow.
        /// </summary>
        private void CalculateSelectRadio(int selectPar)
        {
            AllRadio = false;
            FrontRadio = false;
            FinRadio = false;
            RoomsRadio = false;
            OtherRadio = false;
            MemberRadio = false;
            WareHouseRadio = false;
            TelRadio = false;
            StorageTimeRadio = false;
            IncomeRadio = false;

            switch (selectPar)
            {
                case 0:
                    AllRadio = true;
                    break;
                case 1:
                    FrontRadio = true;
                    break;
                case 2:
                    FinRadio = true;
                    break;
                case 3:
                    RoomsRadio = true;
                    break;
                case 4:
                    OtherRadio = true;
                    break;
                case 5:
                    MemberRadio = true;
                    break;
                case 6:
                    WareHouseRadio = true;
                    break;
                case 7:
                    TelRadio = true;
                    break;
                case 8:
                    StorageTimeRadio = true;
                    break;
                case 9:
                    IncomeRadio = true;
                    break;
            }
        }
        public bool AllRadio
        {
            get
            {
                return _allRadio;
            }
            set
            {
                _allRadio = value;
                this.RaisePropertyChanged("AllRadio");
            }
        }
        public bool FrontRadio
        {
            get { return _frontRadio; }
            set
            {
                _frontRadio = value;
                this.RaisePropertyChanged("FrontRadio");
            }
        }
        public bool FinRadio
        {
            get { return _finRadio; }
            set
            {
                _finRadio = value;
                this.RaisePropertyChanged("FinRadio");
            }
        }
        public bool RoomsRadio
        {
            get { return _roomsRadio; }
            set
            {
                _roomsRadio = value;
                this.RaisePropertyChanged("RoomsRadio");
            }
        }
        public bool OtherRadio
        {
            get { return _otherRadio; }
            set
            {
                _otherRadio = value;
                this.RaisePropertyChanged("OtherRadio");
            }
        }
        public bool WareHouseRadio
        {
            get { return _WareHouseRadio; }
            set
            {
                _WareHouseRadio = value;
                this.RaisePropertyChanged("WareHouseRadio");
            }
        }
        public bool MemberRadio
        {
            get { return _memberRadio; }
            set
            {
                _memberRadio = value;
                this.RaisePropertyChanged("MemberRadio");
            }
        }
        public bool TelRadio
        {
            get { return _telRadio; }
            set
            {
                _telRadio = value;
                this.RaisePropertyChanged("TelRadio");
            }
        }
        public bool StorageTimeRadio
        {
            get { return _StorageTimeRadio; }
            set
            {
                _StorageTimeRadio = value;
                this.RaisePropertyChanged("StorageTimeRadio");
            }
        }
        public bool IncomeRadio
        {
            get { return _IncomeRadio; }
            set
            {
                _IncomeRadio = value;
                this.RaisePropertyChanged("IncomeRadio");
            }
        }

        /// <summary>
        /// Constant true; both commands use it as their can-execute test.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return true;
            }
        }
        #region 全局属性VM集合
        public ObservableCollection<BaseViewModel> VmCollection
        {
            get
            {
                // Created on first read, so ConvertTemplate can clear it before anything was
                // assigned. The setter raises a change notification when the whole collection is
                // replaced.
                return _vmCollection ?? (_vmCollection = new ObservableCollection<BaseViewModel>());
            }
            set
            {
                _vmCollection = value;
                RaisePropertyChanged("VmCollection");
            }
        }

        #region 控制自定义参数面板是否显示
        /// <summary>
        /// Visible when the custom setting check passed in the constructor; it is not re-evaluated
        /// later.
        /// </summary>
        public System.Windows.Visibility CsVis
        {
            get
            {
                return csvis;
            }
            set
            {
                csvis = value;
                RaisePropertyChanged("CsVis");
            }
        }

        /// <summary>
        /// Visible when the HomeOwner config was on at construction, the same condition that sets
        /// ShowYZPara.
        /// </summary>
        public System.Windows.Visibility OpVis
        {
            get
            {
                return opvis;
            }
            set
            {
                opvis = value;
                RaisePropertyChanged("OpVis");
            }
        }
        #endregion
        #endregion
    }
}
