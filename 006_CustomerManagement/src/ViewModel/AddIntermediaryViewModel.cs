/*
 * Drives a form for adding or editing a TUMedi record. The edit constructor loads lookup lists
 * from the service connections, selects the entries that match the given record, and converts its
 * stored fields into editable form values. SetRoomPrice builds one price row per room type, taken
 * either from the record's saved rake-back rows or from defaults on the room type. Save first runs
 * CheckAllInput, then writes the form values back into _uMedi, gives a new record a serial number,
 * and sends the record and its price rows to UpdateorAddUMedi in one call. The selected rebate
 * mode sets _IsProportionVis and IsBackRatioEnable, and CheckAllInput reads both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.ViewModelBase;
using System.Text.RegularExpressions;
using Model;
using Common.Event;
using Model.RoomModels;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using CustomerManagement.Bussiness;

using MELREVIO.Server.Models.Hotel;


using MELREVIO.Client.Services;
namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// All form state is held in properties that raise change notifications. The form values are
    /// written back into _uMedi only when Save runs.
    /// </summary>
    public class AddIntermediaryViewModel : BaseViewModel
    {
        

        /// <summary>
        /// Edit mode: fills the form from an existing record. The steps below read _uMedi, so the
        /// record is stored before SetRoomPrice and the lookups run.
        /// </summary>
        public AddIntermediaryViewModel(TUMedi medi)
        {
            // -1 is the stored AttachAmount for the unlimited option. Save writes the same value
            // back.
            int tempis = -1;

            // When no system constant with code C_JGTX exists, SysJGTX keeps its field default.
            THSysConstant sysjgtx = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C_JGTX" }).FirstOrDefault();

            if (sysjgtx != null)
            {
                SysJGTX = sysjgtx.FirstValue;
            }
            
            this._uMedi = medi;

            AllStandardObc = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { IsDisable = 0 });

            // The record's standard is found by its code and then matched by Id inside
            // AllStandardObc, so the selection is an element of the bound list. If that standard
            // is disabled, it is not in AllStandardObc, _SelectStandard stays null, and
            // CheckAllInput reports it.
            ObservableCollection<THStandard> standarList = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = _uMedi.Standard });

            if (standarList.Count > 0)
            {
                //选中入住标准;
                _SelectStandard = AllStandardObc.FirstOrDefault(x => x.Id == standarList[0].Id);
            }


            // Maps the stored amount to form text. -1 becomes "无限制", 0 becomes "不允许挂账", and any
            // other value, such as 500, becomes "500". Save reverses this mapping.
            if (this._uMedi.AttachAmount == tempis)
            {
                this._AttachItem = "无限制";
            }
            else if (this._uMedi.AttachAmount == 0)
            {
                this._AttachItem = "不允许挂账";
            }
            else
            {
                this._AttachItem = this._uMedi.AttachAmount.ToString();
            }
            
            if (this._uMedi.ArchMode != null)
            {
                // Reading _RebateList first builds the list and defaults _RebateItem to "无". This
                // line then replaces that choice with the entry whose code equals ArchMode; for
                // example, ArchMode 2 selects "按间夜". The setter may zero _back_ratio, so the
                // ratios are assigned after it.
                this._RebateItem = this._RebateList.FirstOrDefault(r => r._RebateCode == Convert.ToString(this._uMedi.ArchMode));
                if (this._RebateItem._RebateCode.Equals("1") || this._RebateItem._RebateCode.Equals("2") || this._RebateItem._RebateCode.Equals("5") || this._RebateItem._RebateCode.Equals("6"))
                {
                    // Modes 1, 2, 5 and 6 store two values as "ratio|back_ratio". For example,
                    // "0.1|20" gives _ratio 0.1 and _back_ratio 20. Without a '|', First and Last
                    // both return the whole string, so both fields get the same value.
                    string[] arr = this._uMedi.Ratio.Split('|');
                    this._ratio = Convert.ToDecimal(arr.First());
                    this._back_ratio = Convert.ToDecimal(arr.Last());
                    
                }
                else
                {
                    // All other modes store only the rebate value, for example "50".
                    this._back_ratio = Convert.ToDecimal(this._uMedi.Ratio);
                }
            }
            // Exactly one of the two secrecy flags is set here. Save reads them back into Secrecy.
            if (this._uMedi.Secrecy == 1)
            {
                this._secrecy = true;
            }
            else
            {
                this._not_secrecy = true;
            }

            //选中服务员;
            ThUserObc = ServiceConnect.WareHouseConnect.SearchHUser(new THUser()
            {
                Salesman = 1, HotelCode = ((THUser)User.GetUser()).HotelCode, Forbidden = 0
            });

            // Only a record with an Id selects a salesman. FirstOrDefault gives null when the
            // stored UserId is not in the list, and Save then clears UserId. For a record without
            // an Id, ThUser keeps its initial empty THUser.
            if (this._uMedi.Id != null && ThUserObc.Count > 0)
            {
                ThUser = ThUserObc.FirstOrDefault(x => x.UserId == this._uMedi.UserId);
            }


            // Runs after _uMedi is set because each row depends on its MediCode.
            SetRoomPrice();
            //选中中介类别
            _MediTypeItem = _MediTypeList.FirstOrDefault(type => type.Code == this._uMedi.TypeCode);

        }

        /// <summary>
        /// Rebuilds MediRoomPriceModelList with one row per room type of ClassCode 1. A row takes
        /// the saved rake-back values for its room type when the record has a MediCode and a
        /// matching row exists. Otherwise it takes defaults from the room type and gets a null Id.
        /// </summary>
        private void SetRoomPrice()
        {
            TRRoomType[] roomTypeArr = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { ClassCode = 1 });

            // The saved rows are fetched once and matched to each room type by RoomTypeCode. If
            // several rows share a code, the first one is used.
            ObservableCollection<TUMedRakeBack> obc = ServiceConnect.UserConnect.SearchUMedRakeBack(
                new TUMedRakeBack {
                    MediCode = this._uMedi.MediCode
                });

            // Cleared first so that a repeated call replaces the rows instead of adding
            // duplicates.
            MediRoomPriceModelList.Clear();
            foreach (TRRoomType type in roomTypeArr)
            {
                RoomPriceModel model = new RoomPriceModel();
                model.RoomTypeCode = type.RoomTypeCode;
                model.RoomTypeName = type.RoomTypeTitle;

                TUMedRakeBack med = obc.FirstOrDefault(x => x.RoomTypeCode == type.RoomTypeCode);

                // Defaults: full price and top-up amount both equal MediationPrice, and start
                // price is half of it (200 gives 100). The unit-time price is HoursPrice, and the
                // advance fee comes from RoomPriceModel.GetAdvanceRoomFee.
                if (this._uMedi.MediCode == null || med == null)
                {
                    model.Code = this._uMedi.MediCode;
                    model.FullPrice = (decimal)type.MediationPrice;
                    model.StartPrice = Convert.ToDecimal(type.MediationPrice.Value * 0.5m);
                    model.AddUnitTimePrice = (decimal)type.HoursPrice;
                    model.AddTopMoney = (decimal)type.MediationPrice;
                    model.AdvanceRoomFee = RoomPriceModel.GetAdvanceRoomFee((decimal)type.MediationPrice);
                    model.Id = null;
                }
                else if (med != null)
                {
                    // Copies the saved row. Keeping its Id lets Save pass the row back with the
                    // same Id.
                    model.Code = med.MediCode;
                    model.FullPrice = (decimal)med.RoomPrice;
                    model.StartPrice = (decimal)med.StartPrice;
                    model.AddUnitTimePrice = (decimal)med.AddUnitTimePrice;
                    model.AddTopMoney = (decimal)med.AddTopMoney;
                    model.AdvanceRoomFee = (decimal)med.FirstDeposit;
                    model.Id = (long)med.Id;
                    model.HotelCode = med.HotelCode;
                    model.LastModTime = (DateTime)med.LastModTime;
                    model.Remark = med.Remark;
                }
                MediRoomPriceModelList.Add(model);
            }

        }
        

        /// <summary>
        /// 禁止删除
        /// </summary>
        public AddIntermediaryViewModel()
        {
            // Parameterless constructor. The _uMedi getter creates a blank record, and its
            // contract runs from today until twenty years later. MediCode is still null, so
            // SetRoomPrice fills every row with defaults.
            this._uMedi.ContractBegin = DateTime.Now.Date;
            this._uMedi.ContractEnd = DateTime.Now.Date.AddYears(20);
            
            SetRoomPrice();
        }

        /// <summary>
        /// 检测所有输入项的合法性
        /// </summary>
        public string CheckAllInput()
        {
            // Returns the message of the first rule that fails, or an empty string when all pass.
            // Rules are checked in order, so only one message is reported per call. Save treats
            // any non-blank result as a failure.
            if (string.IsNullOrWhiteSpace(_uMedi.MediName))
            {
                return ("名称不能为空");
            }
            else if (_MediTypeItem == null)
            {
                return "中介类别不能为空";
            }
            else if (string.IsNullOrWhiteSpace(this._uMedi.LinkMan))
            {
                return ("联系人不能为空");
            }
            else if (string.IsNullOrWhiteSpace(this._uMedi.Mobile))
            {
                return ("手机号不能为空");
            }
            else if (string.IsNullOrWhiteSpace(_AttachItem))
            {
                return ("挂账额度不能为空");
            }
            else if (_SelectStandard == null)
            {
                return "入住标准不能为空";
            }
            else if ((this._RebateItem._RebateTitle == "无" && this._back_ratio != 0) 
                || (this._RebateItem._RebateTitle != "无" && this._IsProportionVis && (this._ratio <= 0 || this._back_ratio <= 0))
                || (this._RebateItem._RebateTitle != "无" && !this._IsProportionVis && this._back_ratio <= 0))
            {
                // Rebate rules: with "无", the rebate value must be 0. With a two-value mode
                // (_IsProportionVis), both _ratio and _back_ratio must be above 0. With any other
                // mode, _back_ratio must be above 0. For example, "按房费" with _ratio 0 fails.
                return ("返佣设置不合法");
            }
            else if (!this._AttachItem.Equals("无限制")
                && !this._AttachItem.Equals("不允许挂账")
                && !new Regex(@"^[-+]?\d+(\.\d+)?$").IsMatch(this._AttachItem))
            {
                // Text other than the two fixed options must be a signed decimal number. "-12.5"
                // and "300" pass; "12." and "abc" fail.
                return ("挂账额度不能为字符,请输入数字");
            }
            return string.Empty;
        }

        /// <summary>
        /// 返回是否保存成功
        /// </summary>
        public bool Save()
        {
            int tempis = -1;
            //是否全部填成功
            string mes = this.CheckAllInput();
            // Returns before any field of _uMedi is changed, so a failed check leaves the record
            // as it was.
            if (!string.IsNullOrWhiteSpace(mes))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = mes });
                return false;
            }

            // _MediTypeItem cannot be null here, because CheckAllInput rejects null.
            _uMedi.TypeCode = _MediTypeItem.Code;

            if (this._AttachItem != null)
            {
                // Reverses the constructor mapping. "无限制" stores -1, "不允许挂账" stores 0, and text
                // such as "300" is converted to 300.
                if (this._AttachItem.Equals("无限制"))
                {
                    this._uMedi.AttachAmount = tempis;
                }
                else if (this._AttachItem.Equals("不允许挂账"))
                {
                    this._uMedi.AttachAmount = 0;
                }
                else
                {
                    this._uMedi.AttachAmount = Convert.ToDecimal(this._AttachItem);
                }
            }

            //入住标准
            _uMedi.StandardType = "1";
            // StandardType is always set to "1", and the chosen standard's code is stored.
            // CheckAllInput has already ensured that _SelectStandard is set.
            _uMedi.Standard = _SelectStandard.StandardCode;

            // Every save marks the record as enabled.
            _uMedi.IsDisable = 0;

            if (this.ThUser == null)
            {
                this._uMedi.UserId = null;
            }
            else
            {
                this._uMedi.UserId = this.ThUser.UserId;
            }
            
            if (this._RebateItem != null)
            {
                // ArchMode stores the rebate code as a number. Ratio is written in the format the
                // constructor reads: "ratio|back_ratio" for modes 1, 2, 5 and 6 (0.1 and 20 give
                // "0.1|20"), otherwise only the rebate value.
                this._uMedi.ArchMode = (short)Convert.ToInt32(this._RebateItem._RebateCode);
                if (this._RebateItem._RebateCode.Equals("1") || this._RebateItem._RebateCode.Equals("2") || this._RebateItem._RebateCode.Equals("5") || this._RebateItem._RebateCode.Equals("6"))
                {
                    this._uMedi.Ratio = this._ratio + "|" + this._back_ratio;
                }
                else
                {
                    this._uMedi.Ratio = Convert.ToString(this._back_ratio);
                }
            }

            
            //如果编号为null则是新增的中介，需要生成新编号
            if (string.IsNullOrWhiteSpace(this._uMedi.MediCode))
            {
                // Must run before the price rows are built below, because rows without a Code take
                // this MediCode.
                this._uMedi.MediCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.MEDI);
            }
            
            // If neither flag is set, Secrecy keeps its previous value. _secrecy is checked first,
            // so if both flags are true, Secrecy becomes 1.
            if (this._secrecy)
            {
                this._uMedi.Secrecy = 1;
            }
            else if (this._not_secrecy)
            {
                this._uMedi.Secrecy = 0;
            }

            // Creator and creation time are overwritten on every save, including edits of an
            // existing record.
            this._uMedi.Creater = Convert.ToString(((THUser)User.GetUser()).Id);
            this._uMedi.CreateTime = DateTime.Now;

            List<TUMedRakeBack> mediList = new List<TUMedRakeBack>();
            foreach (RoomPriceModel model in MediRoomPriceModelList)
            {
                if (model.Code == null)
                {
                    model.Code = this._uMedi.MediCode;
                }
                // Each row keeps its Id, which is null for rows built from room-type defaults.
                // HotelCode and LastModTime from the model are not copied.
                TUMedRakeBack temp = new TUMedRakeBack { Id = model.Id ,RoomPrice = model.FullPrice, StartPrice = model.StartPrice, AddUnitTimePrice = model.AddUnitTimePrice, AddTopMoney = model.AddTopMoney,FirstDeposit = model.AdvanceRoomFee, Remark = model.Remark,RoomTypeCode = model.RoomTypeCode,MediCode = model.Code };

                mediList.Add(temp);
            }

            // The record and its price rows are sent in one call. Any result other than
            // Constants.SUCCESS is shown to the user as the message, and Save returns false.
            string result = ServiceConnect.UserConnect.UpdateorAddUMedi(this._uMedi, mediList);

            if (!result.Equals(Constants.SUCCESS))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
                return false;
            }
            return true;
        }

        #region ObservableCollection<THUser> — (服务员列表)【与其关联的SelectedValue()为User类的Id】

        ObservableCollection<THUser> _thUserObc = new ObservableCollection<THUser>();

        /// <summary>
        /// Filled by the edit constructor with users of the current user's hotel that have Salesman
        /// 1 and Forbidden 0.
        /// </summary>
        public ObservableCollection<THUser> ThUserObc
        {
            get { return _thUserObc; }
            set
            {
                _thUserObc = value;
                RaisePropertyChanged("ThUserObc");
            }
        }

        #endregion
        #region THUser — (选中的服务员)【与其关联的SelectedValue()为User类的Id】

        /// <summary>
        /// Starts as an empty THUser rather than null, so for a record without an Id, Save copies
        /// this object's UserId.
        /// </summary>
        THUser _thUser = new THUser();

        public THUser ThUser
        {
            get { return _thUser; }
            set
            {
                _thUser = value;
                RaisePropertyChanged("ThUser");
            }
        }

        #endregion
        #region bool _IsExpanded — (是否展开基本信息的折叠项)
        /// <summary>
        /// 展开基本信息的折叠项
        /// 设置
        /// 获取
        /// </summary>
        bool expanded;

        /// <summary>
        /// Tracks whether the basic-information section is expanded. Nothing else in this class
        /// reads it.
        /// </summary>
        public bool _IsExpanded
        {
            get { return expanded; }
            set
            {
                this.expanded = value;
                this.RaisePropertyChanged("_IsExpanded");
            }
        }
        #endregion
        #region bool _secrecy — (是否保密)
        /// <summary>
        /// 是否保密
        /// 设置
        /// 获取
        /// </summary>
        bool secrecyField;

        /// <summary>
        /// _secrecy and _not_secrecy are separate flags, and neither setter clears the other.
        /// </summary>
        public bool _secrecy
        {
            get { return this.secrecyField; }
            set
            {
                this.secrecyField = value;

                this.RaisePropertyChanged("_secrecy");
            }
        }
        #endregion
        #region bool _not_secrecy — (是否保密)
        /// <summary>
        /// 非保密
        /// 设置
        /// 获取
        /// </summary>
        bool notsecrecyField;

        public bool _not_secrecy
        {
            get { return this.notsecrecyField; }
            set
            {
                this.notsecrecyField = value;

                this.RaisePropertyChanged("_not_secrecy");
            }
        }
        #endregion
        #region decimal _ratio — (比例)
        /// <summary>
        /// 获取/设置 比例
        /// </summary>
        decimal ratio;

        /// <summary>
        /// Used only for modes 1, 2, 5 and 6, where it is the first part of Ratio.
        /// </summary>
        public decimal _ratio
        {
            get { return this.ratio; }
            set
            {

                this.ratio = value;

                this.RaisePropertyChanged("_ratio");
            }
        }
        #endregion
        #region decimal _back_ratio — (返佣)
        /// <summary>
        /// 获取/设置 返佣值
        /// </summary>
        decimal backratio;

        /// <summary>
        /// The _RebateItem setter forces this to 0 when "无" is chosen.
        /// </summary>
        public decimal _back_ratio
        {
            get { return this.backratio; }
            set
            {

                this.backratio = value;

                this.RaisePropertyChanged("_back_ratio");
            }
        }

        private bool isBackRatioEnable = true;

        /// <summary>
        /// False only while the selected rebate is "无". The _RebateItem setter controls it.
        /// </summary>
        public bool IsBackRatioEnable
        {
            get { return isBackRatioEnable; }
            set { isBackRatioEnable = value; RaisePropertyChanged("IsBackRatioEnable"); }
        }
        #endregion
        #region bool _IsProportionVis — (比例是否可见)
        /// <summary>
        /// 获取/设置 比例是否可见
        /// </summary>
        bool isproportionvis;

        /// <summary>
        /// True for modes 1, 2, 5 and 6. CheckAllInput uses it to decide whether _ratio must also
        /// be positive.
        /// </summary>
        public bool _IsProportionVis
        {
            get { return this.isproportionvis; }
            set
            {
                this.isproportionvis = value;

                this.RaisePropertyChanged("_IsProportionVis");
            }
        }
        #endregion
        #region TUMedi _uMedi — (中介信息类)
        /// <summary>
        /// 获取/设置 中介信息类
        /// </summary>
        TUMedi umediFile;

        /// <summary>
        /// The getter creates an empty TUMedi on first read, so it never returns null. The
        /// parameterless constructor relies on this when it sets the contract dates.
        /// </summary>
        public TUMedi _uMedi
        {
            get
            {
                if (umediFile == null)
                {
                    umediFile = new TUMedi();
                }
                return umediFile;
            }
            set
            {
                umediFile = value;

                this.RaisePropertyChanged("_uMedi");
            }
        }
        #endregion
        #region ObservableCollection<TRRoomType> _rRoomTypeList — (房间类型集合)
        /// <summary>
        /// 获取/设置 房间类型集合
        /// </summary>
        ObservableCollection<TRRoomType> rroomtypelist;

        /// <summary>
        /// Loads room types with an empty filter on first read. SetRoomPrice, by contrast, takes
        /// only ClassCode 1.
        /// </summary>
        public ObservableCollection<TRRoomType> _rRoomTypeList
        {
            get
            {
                if (rroomtypelist == null)
                {
                    rroomtypelist = new ObservableCollection<TRRoomType>();

                    foreach (var obj in ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType()))
                    {
                        rroomtypelist.Add(obj);
                    }

                }
                return rroomtypelist;
            }
            set
            {
                rroomtypelist = value;

                this.RaisePropertyChanged("_rRoomTypeList");
            }
        }
        #endregion
        #region ObservableCollection<RoomPriceModel> MediRoomPriceModelList — (房价集合)
        /// <summary>
        /// 获取/设置 各房型的中介房价集合
        /// </summary>
        ObservableCollection<RoomPriceModel> _MediRoomPriceModelList = new ObservableCollection<RoomPriceModel>();

        public ObservableCollection<RoomPriceModel> MediRoomPriceModelList
        {
            get { return _MediRoomPriceModelList; }
            set
            {
                _MediRoomPriceModelList = value;
                RaisePropertyChanged("MediRoomPriceModelList");
            }
        }
        #endregion
        #region List<TUUnitMediType> _MediTypeList — (中介类型集合)
        List<TUUnitMediType> meditypelist;

        /// <summary>
        /// Loads types with Type "MEDI" on first read. If nothing is selected, it selects the first
        /// type, or a new empty TUUnitMediType when the list is empty. The edit constructor then
        /// replaces that selection with the type matching TypeCode, which may be null.
        /// </summary>
        public List<TUUnitMediType> _MediTypeList
        {
            get
            {
                if (meditypelist == null)
                {
                    meditypelist = ServiceConnect.UserConnect.SearchUUnitMediType(new TUUnitMediType { Type = "MEDI" });
                    if (_MediTypeItem == null)
                    {
                        _MediTypeItem = meditypelist.Count > 0 ? meditypelist.First() : new TUUnitMediType();
                    }
                }
                return meditypelist;
            }
            set
            {
                meditypelist = value;

                this.RaisePropertyChanged("_MediTypeList");
            }
        }

        #endregion
        #region TUUnitMediType _MediTypeItem — (选中的中介类型)
        TUUnitMediType meditypeitem;

        public TUUnitMediType _MediTypeItem
        {
            get
            {
                return meditypeitem;
            }
            set
            {
                meditypeitem = value;

                this.RaisePropertyChanged("_MediTypeItem");
            }
        }
        #endregion
        #region ObservableCollection<RebateModel> _RebateList — (返佣集合)
        ObservableCollection<RebateModel> rebatelist;

        /// <summary>
        /// Fixed list of seven rebate modes with codes "0" to "6". Building the list selects "无"
        /// through the _RebateItem setter if nothing is selected yet.
        /// </summary>
        public ObservableCollection<RebateModel> _RebateList
        {
            get
            {
                if (rebatelist == null)
                {
                    rebatelist = new ObservableCollection<RebateModel>();
                    rebatelist.Add(new RebateModel { _RebateCode = "0", _RebateTitle = "无" });
                    rebatelist.Add(new RebateModel { _RebateCode = "1", _RebateTitle = "按房费" });
                    rebatelist.Add(new RebateModel { _RebateCode = "2", _RebateTitle = "按间夜" });
                    rebatelist.Add(new RebateModel { _RebateCode = "3", _RebateTitle = "固定额" });
                    rebatelist.Add(new RebateModel { _RebateCode = "4", _RebateTitle = "协议方式" });
                    rebatelist.Add(new RebateModel { _RebateCode = "5", _RebateTitle = "按消费" });
                    rebatelist.Add(new RebateModel { _RebateCode = "6", _RebateTitle = "按挂帐额度" });

                    if (_RebateItem == null)
                    {
                        _RebateItem = rebatelist.First();
                    }

                }
                return rebatelist;
            }
            set
            {
                rebatelist = value;

                this.RaisePropertyChanged("_RebateList");
            }
        }
        #endregion
        #region RebateModel _RebateItem — (返佣选中的项信息类)
        RebateModel rebateitem;

        public RebateModel _RebateItem
        {
            get
            {
                return rebateitem;
            }
            set
            {

                // Selecting a mode updates dependent state. _IsProportionVis turns on for codes 1,
                // 2, 5 and 6, and "无" sets _back_ratio to 0 and disables its input. Setting null
                // leaves _IsProportionVis unchanged and re-enables the rebate input.
                rebateitem = value;

                this.RaisePropertyChanged("_RebateItem");

                if (rebateitem != null)
                {
                    if (rebateitem._RebateCode.Equals("1") || rebateitem._RebateCode.Equals("2") || rebateitem._RebateCode.Equals("5") || rebateitem._RebateCode.Equals("6"))
                    {
                        _IsProportionVis = true;
                    }
                    else
                    {
                        _IsProportionVis = false;
                    }
                }
                if (rebateitem != null && rebateitem._RebateTitle == "无")
                {
                    _back_ratio = 0;
                    IsBackRatioEnable = false;
                }
                else
                {
                    IsBackRatioEnable = true;
                }
            }
        }
        #endregion
        #region ObservableCollection<string> _AttachList — (挂账项集合)
        ObservableCollection<string> attachlist;
        /// <summary>
        /// Offers the two fixed options. _AttachItem may also hold typed text, which CheckAllInput
        /// accepts only if it is a number.
        /// </summary>
        public ObservableCollection<string> _AttachList
        {
            get
            {
                if (attachlist == null)
                {
                    attachlist = new ObservableCollection<string>();
                    attachlist.Add("不允许挂账");
                    attachlist.Add("无限制");
                }
                return attachlist;
            }
            set
            {
                attachlist = value;

                this.RaisePropertyChanged("_AttachList");
            }
        }
        #endregion
        #region string _AttachItem — (挂账选择项)
        string attachitem;
        /// <summary>
        /// 获取/设置 挂账选择项
        /// </summary>
        public string _AttachItem
        {
            get
            {
                return attachitem;
            }
            set
            {
                attachitem = value;

                this.RaisePropertyChanged("_AttachItem");
            }
        }
        #endregion

        /// <summary>
        /// 入住标准集合（未停用的入住标准）
        /// </summary>
        ObservableCollection<THStandard> allStandardObc = new ObservableCollection<THStandard>();
        /// <summary>
        /// The edit constructor fills this with standards whose IsDisable is 0.
        /// </summary>
        public ObservableCollection<THStandard> AllStandardObc
        {
            get { return allStandardObc; }
            set
            {
                allStandardObc = value;
                RaisePropertyChanged("AllStandardObc");
            }
        }

        /// <summary>
        /// 当前选中的入住标准
        /// </summary>
        THStandard selectstandard;
        /// <summary>
        /// A selection only matches when it is an element of AllStandardObc. Save stores its
        /// StandardCode.
        /// </summary>
        public THStandard _SelectStandard
        {
            get { return selectstandard; }
            set { selectstandard = value; RaisePropertyChanged("_SelectStandard"); }
        }


        /// <summary>
        /// Holds the FirstValue of system constant C_JGTX, read once in the edit constructor. The
        /// parameterless constructor leaves this default of "1".
        /// </summary>
        private string _SysJGTX = "1";

        public string SysJGTX
        {
            get { return _SysJGTX; }
            set { _SysJGTX = value; RaisePropertyChanged("SysJGTX"); }
        }
    }


}
