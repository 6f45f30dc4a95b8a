/*
 * Backs the form that adds or edits a ProtocolUnitModel. The constructor loads lookup lists from
 * ServiceConnect and turns the passed model into form selections. _SaveCom validates the form,
 * copies the selections back into that model and sends it to the server. Platform, taken from the
 * current user's BusinessSource, splits the work. When it is 1, the constructor also loads price
 * standards and per-room-type prices, and saving goes through UpdateorAddUProtocolUnit after a
 * duplicate-name check. Other values save through EditProUnit or AddProUnit. A successful save
 * sends "Close" through the MVVM Light messenger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.Converters;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.UnitManagement.Model;
using MELREVIO.UnitManagement.ServerConnect;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;

namespace MELREVIO.UnitManagement.ViewModel
{
    /// <summary>
    /// 添加挂账单位的表单验证
    /// </summary>
    public class AddGuaUnitManageVM : BaseViewModel, IValidationExceptionHandler
    {
        #region 定义
        /// <summary>
        /// 是否编辑
        /// </summary>
        private bool _isEdit;
        /// <summary>
        /// Used only in _SaveCom, where its Convert result for the unit name is stored as Spell
        /// before the record is sent.
        /// </summary>
        private readonly GetPingyin _getPingyin = new GetPingyin();
        /// <summary>
        /// BusinessSource of the current user, or 1 when that is null. It picks the permission code
        /// checked for CurrentUserAuditing, whether secrecy, standards and room prices load, and
        /// which of the three save paths _SaveCom takes.
        /// </summary>
        public short Platform=StockUsers.GetStockUser().BusinessSource??1;//系统来源
        #endregion

        #region 命令
        /// <summary>
        /// 保存
        /// </summary>
        private RelayCommand _SaveCommand;
        #endregion

        /// <summary>
        /// Runs every server lookup up front, so the selections that _SaveCom reads (SelectedUser,
        /// SelectCustomerLevel, SelectAuditingState, SelectClassify, _SelectStandard, AttachItem)
        /// are set before the command can fire. isEdit is kept in _isEdit and later decides the
        /// edit or create branch.
        /// </summary>
        public AddGuaUnitManageVM(ProtocolUnitModel proUintModel, bool isEdit)
        {
            #region 参数
            //JGTX结果通知系统参数
            var SysJGTX = ServiceConnect.SearchHSysConstants(new THSysConstant
            {
                Code = "C_JGTX",
                HotelCode =StockUsers.GetStockUser().HotelCode
            }).FirstOrDefault();
            // When the constant is not found, SysJGTX keeps its field default of "1".
            if (SysJGTX != null)
            {
                this.SysJGTX = SysJGTX.FirstValue;
            }
            #endregion
            // The permission code checked depends on Platform: 1 uses one fixed code, and any
            // other value uses Constants.CYTSQX0053.
            CurrentUserAuditing = Platform == 1
                ?StockUsers.VerifyRolePerm("TSQX0084")
                :StockUsers.VerifyRolePerm(Constants.CYTSQX0053);
            _isEdit = isEdit;
            ProtocolUnitModelSelect = proUintModel;
            // A new unit always starts with IsEnabled true; an edited one keeps the value it came
            // with.
            ProtocolUnitModelSelect.IsEnabled = isEdit ? proUintModel.IsEnabled : true;
            // AttachAmount is shown as text that _SaveCom parses back. -1 maps to the unlimited
            // entry of AttachList and 0 to the not-allowed entry. Any other value is shown as its
            // decimal string, so 5000 appears as a typed amount.
            if (ProtocolUnitModelSelect.AttachAmount == -1)
            {
                AttachItem = "无限制";
            }
            else if (ProtocolUnitModelSelect.AttachAmount == 0)
            {
                AttachItem = "不允许挂账";
            }
            else
            {
                AttachItem = ProtocolUnitModelSelect.AttachAmount.ToString();
            }
            #region 客户信息


            // Only users flagged Salesman=1 for the current hotel are offered. The placeholder
            // with a null UserId is then put first, so a unit without a manager selects it.
            UserList = ServiceConnect.SearchUserForList(new UsersModel { HotelCode =StockUsers.GetStockUser().HotelCode,Salesman=1});
            UserList.Insert(0, new UsersModel { Name = "请选择",UserId = null});
            if (UserList.Any())
            {
                // When editing, a manager who is no longer in the salesman list is matched by
                // name. If no match is found, that manager is inserted right after the
                // placeholder, so the lookup below can still select them.
                if (isEdit && ProtocolUnitModelSelect.UserId != null && ProtocolUnitModelSelect.UserId != "" &&
                    UserList.Where(x => x.Name == ProtocolUnitModelSelect.UserName).ToList().Count == 0)
                {
                    UserList.Insert(1, new UsersModel { Name = ProtocolUnitModelSelect.UserName, UserId = ProtocolUnitModelSelect.UserId });
                }
                // Matching is by UserId. A new unit with a null UserId selects the placeholder. If
                // nothing matches, the getter hands back an empty UsersModel, so the save writes a
                // null UserId.
                SelectedUser = UserList.FirstOrDefault(x => x.UserId == ProtocolUnitModelSelect.UserId);
            }
            // A missing level defaults to the second list entry (Value 1). A stored value outside
            // 0 to 2 leaves the selection null.
            if (!proUintModel.CustomerLevel.HasValue)
            {
                SelectCustomerLevel = CustomerLevelList.ElementAtOrDefault(1);
            }
            else
            {
                SelectCustomerLevel =
                    CustomerLevelList.Where(p => p.Value == proUintModel.CustomerLevel).FirstOrDefault();
            }
            // A missing auditing state defaults to the first entry (Value 0). Otherwise it is
            // matched by Value, and an unknown value leaves it null.
            if (!proUintModel.IsAuditing.HasValue)
            {
                SelectAuditingState = AuditingStateList.ElementAtOrDefault(0);
            }
            else
            {
                SelectAuditingState=AuditingStateList.Where(p => p.Value== proUintModel.IsAuditing).FirstOrDefault();
            }
            #endregion
            #region 客户单位类型分类
            // The classify list comes from the server filtered by Constants.DWLX. A unit without a
            // ClassifyCode preselects the entry whose TypeCode equals Constants.DwlxDefault.
            ClassifyList=
                ServiceConnect.SearchYUSubjectionClassify(
                    new YUSubjectionClassify
                    {
                        SubjectType = Constants.DWLX
                    },false);
            if (proUintModel.ClassifyCode == null)
            {
                SelectClassify = ClassifyList.Where(p=>p.TypeCode== Constants.DwlxDefault).FirstOrDefault();
            }
            else
            {
                SelectClassify = ClassifyList.Where(p => p.TypeCode == proUintModel.ClassifyCode).FirstOrDefault();
            }
            #endregion
            #region 客户性质
            // Only Platform 1 initialises the secrecy pair. Secrecy 1 sets _secrecy, and any other
            // value, null included, sets _not_secrecy. On other platforms both stay false.
            if (Platform==1)
            {
                if (proUintModel.Secrecy == 1)
                {
                    _secrecy = true;
                }
                else
                {
                    _not_secrecy = true;
                }
            }
            #endregion
            #region 标准代码改成下拉--重写
            // Standard and room price data load only for Platform 1 with a non-blank hotel code.
            // If that code is blank, _SelectStandard stays null and the Platform 1 branch of
            // _SaveCom asks for a standard before saving.
            if (Platform==1 && !string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode))
            {
                // Only standards with IsDisable 0 are listed. The unit's stored standard is looked
                // up by hotel code and the unit's ArchivesNo.
                AllStandardObc = ServiceConnect.SearchHStandard(new THStandard { IsDisable = 0 });
                var standard = ServiceConnect.SearchTMRelationMemberStandard(new TMRelationMemberStandard
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    CustomerCode = proUintModel.ArchivesNo
                }).FirstOrDefault();
                if (standard != null)
                {
                    // The stored relation must match a listed standard on both HotelCode and
                    // StandardCode. If none matches, the selection is null and _SaveCom refuses to
                    // save until one is picked.
                    _SelectStandard = AllStandardObc.FirstOrDefault(x => x.HotelCode == standard.HotelCode && x.StandardCode == standard.StandardCode);
                }
                else
                {
                    // A unit with no stored standard preselects the first listed standard, which
                    // is null when the list is empty.
                    _SelectStandard = AllStandardObc.FirstOrDefault();
                }
                // One RoomPriceModel row is built for each room type with ClassCode 1. Stored
                // protocol prices are joined to these rows by RoomTypeCode.
                var roomTypes = ServiceConnect.SearchRRoomType(new TRRoomType {ClassCode = 1});
                var priceRates = ServiceConnect.SearchUProtocolPrice(new TUProtocolPrice { ArchivesNo = proUintModel.ArchivesNo });
                // Clearing first keeps the rows to exactly one per room type returned by the
                // search.
                UnitRoomPriceModelList.Clear();
                foreach (TRRoomType trRoomType in roomTypes)
                {
                    RoomPriceModel roomPrice = new RoomPriceModel();
                    roomPrice.RoomTypeCode = trRoomType.RoomTypeCode;
                    roomPrice.RoomTypeName = trRoomType.RoomTypeTitle;
                    var price = priceRates.FirstOrDefault(x => x.RoomTypeCode == trRoomType.RoomTypeCode);
                    // A new unit (null ArchivesNo) or a room type with no stored price gets
                    // defaults derived from the room type. For example, an AgreementPrice of 300
                    // gives FullPrice 300, StartPrice 150 and AddTopMoney 300, with
                    // AddUnitTimePrice taken from HoursPrice.
                    if (proUintModel.ArchivesNo==null || price == null)
                    {
                        roomPrice.Code = proUintModel.ArchivesNo;
                        roomPrice.FullPrice = trRoomType.AgreementPrice.Value;
                        roomPrice.StartPrice = trRoomType.AgreementPrice.Value * (decimal) 0.50;
                        roomPrice.AddUnitTimePrice = trRoomType.HoursPrice.Value;
                        roomPrice.AddTopMoney = trRoomType.AgreementPrice.Value;
                        roomPrice.AdvanceRoomFee = RoomPriceModel.GetAdvanceRoomFee(trRoomType.AgreementPrice.Value);
                        // A null Id marks the row as not yet stored. _SaveCom passes the Id
                        // through unchanged in the TUProtocolPrice it builds.
                        roomPrice.Id = null;
                    }
                    else
                    {
                        // A row with a stored price copies it field for field, FirstDeposit
                        // included as AdvanceRoomFee, and keeps its Id so the save targets the
                        // same price record.
                        roomPrice.Code = price.ArchivesNo;
                        roomPrice.FullPrice = price.Price.Value;
                        roomPrice.StartPrice = price.StartPrice.Value;
                        roomPrice.AddUnitTimePrice = price.AddUnitTimePrice.Value;
                        roomPrice.AddTopMoney = price.AddTopMoney.Value;
                        roomPrice.AdvanceRoomFee = price.FirstDeposit.Value;
                        roomPrice.Id = price.Id.Value;
                        {
                            roomPrice.HotelCode = price.HotelCode;
                            roomPrice.LastModTime = price.LastModTime.Value;
                            roomPrice.Remark = price.Remark;
                        }
                    }
                    UnitRoomPriceModelList.Add(roomPrice);
                }
            }
            #endregion
        }

        #region 命令
        public ICommand SaveCommand
        {
            get
            {
                // The command is created once on first read and reused. Its parameter is ignored,
                // and it calls _SaveCom on every execute.
                return _SaveCommand ?? (_SaveCommand = new RelayCommand(
                    param => this._SaveCom()));
            }
        }
        /// <summary>
        /// Does nothing while IsValid is false. Each check that fails shows a warning and returns
        /// before anything is written back. The selections are then copied into
        /// ProtocolUnitModelSelect, and one of three server calls is made depending on Platform and
        /// _isEdit.
        /// </summary>
        public void _SaveCom()
        {
            try
            {
                if (IsValid)
                {
                    // If either contract date is null, the lifted comparison is false, so the
                    // check passes.
                    if (ProtocolUnitModelSelect.ContractBegin > ProtocolUnitModelSelect.ContractEnd)
                    {
                        NotificationShow.ShowWarningBox("合同期限开始时间不能大于结束时间！");
                        return;
                    }

                    #region 赋值
                    if (string.IsNullOrWhiteSpace(AttachItem))
                    {
                        NotificationShow.ShowWarningBox("挂账额度不能为空");
                        return;
                    }

                    // Text other than the two list entries must be a plain signed number. "12.5"
                    // and "-300" pass, while "1e3", "12." and "1,000" are rejected.
                    if (!AttachItem.Equals("无限制")
                        && !AttachItem.Equals("不允许挂账")
                        && !new System.Text.RegularExpressions.Regex(@"^[-+]?\d+(\.\d+)?$").IsMatch(AttachItem))
                    {
                        NotificationShow.ShowWarningBox("挂账额度不能为字符,请输入数字！");
                        return;
                    }

                    // The length limit counts the sign and decimal point too. "99999999" (8
                    // characters) passes, but "123456.78" (9 characters) is rejected.
                    if (!AttachItem.Equals("无限制")
                        && !AttachItem.Equals("不允许挂账")
                        && AttachItem.Length > 8)
                    {
                        NotificationShow.ShowWarningBox("挂账额度过大,请输入正确的挂账额度！");
                        return;
                    }

                    // Reverses the constructor's mapping: the unlimited entry becomes -1, the
                    // not-allowed entry becomes 0, and digits are converted to a decimal.
                    if (AttachItem.Equals("无限制"))
                    {
                        ProtocolUnitModelSelect.AttachAmount = -1;
                    }
                    else if (AttachItem.Equals("不允许挂账"))
                    {
                        ProtocolUnitModelSelect.AttachAmount = 0;
                    }
                    else
                    {
                        ProtocolUnitModelSelect.AttachAmount = Convert.ToDecimal(AttachItem);
                    }

                    ProtocolUnitModelSelect.Spell = _getPingyin.Convert(ProtocolUnitModelSelect.Name, false);
                    ProtocolUnitModelSelect.UserId = SelectedUser.UserId;
                    ProtocolUnitModelSelect.CustomerLevel = SelectCustomerLevel.Value;
                    ProtocolUnitModelSelect.IsAuditing = SelectAuditingState.Value;
                    ProtocolUnitModelSelect.ClassifyCode = SelectClassify.TypeCode;
                    ProtocolUnitModelSelect.ClassifyName = SelectClassify.TypeName;
                    // The name is trimmed here, before the Platform 1 duplicate search uses it, so
                    // " Hotel A " is searched as "Hotel A".
                    ProtocolUnitModelSelect.Name = ProtocolUnitModelSelect.Name.Trim();
                    #endregion
                    #region 修改，增加酒店协议单位价格设置
                    if (Platform==1)
                    {
                        // The standard is checked before any server write, because its
                        // StandardCode is copied into the unit further down.
                        if (_SelectStandard == null)
                        {
                            NotificationShow.ShowWarningBox("请选择价格标准");
                            return;
                        }
                        // Any unit with the same name blocks a new record. An existing record (Id
                        // set) is blocked only by a match with a different Id. For example,
                        // editing Id 5 passes when the search returns only Id 5, but fails when it
                        // also returns Id 9.
                        var exitUnits = ServiceConnect.SearchUProtocolUnit(new TUProtocolUnit {UnitName = ProtocolUnitModelSelect.Name});
                        if (exitUnits.Count > 0)
                        {
                            if(ProtocolUnitModelSelect.Id.HasValue)
                            {
                                if(exitUnits.Where(p => p.Id != ProtocolUnitModelSelect.Id).ToList().Count > 0)
                                {
                                    NotificationShow.ShowWarningBox("已存在名称相同的单位");
                                    return;
                                }
                                
                            }
                            else
                            {
                                NotificationShow.ShowWarningBox("已存在名称相同的单位");
                                return;
                            }
             
                        }
                       
                        // A blank archives number is filled from the server serial before the
                        // price rows are built, so the loop below can stamp that number on rows
                        // that have no Code.
                        if (string.IsNullOrWhiteSpace(ProtocolUnitModelSelect.ArchivesNo))
                        {
                            ProtocolUnitModelSelect.ArchivesNo = ServiceConnect.GetSerialNo("UNIT");
                        }
                        // The unit to send is built field by field from the form model, so only
                        // these fields, plus those set below, reach UpdateorAddUProtocolUnit.
                        TUProtocolUnit unit = new TUProtocolUnit
                        {
                            Name = ProtocolUnitModelSelect.Name,
                            Mobile = ProtocolUnitModelSelect.Mobile,
                            Spell = ProtocolUnitModelSelect.Spell,
                            UserId = ProtocolUnitModelSelect.UserId,
                            CustomerLevel = ProtocolUnitModelSelect.CustomerLevel,
                            IsAuditing = ProtocolUnitModelSelect.IsAuditing,
                            ClassifyCode = ProtocolUnitModelSelect.ClassifyCode,
                            ClassifyName = ProtocolUnitModelSelect.ClassifyName,
                            Linkman = ProtocolUnitModelSelect.Linkman,
                            Tel = ProtocolUnitModelSelect.Tel,
                            BankAccount = ProtocolUnitModelSelect.BankAccount,
                            ContractNo = ProtocolUnitModelSelect.ContractNo,
                            Fax = ProtocolUnitModelSelect.Fax,
                            ContractBegin = ProtocolUnitModelSelect.ContractBegin,
                            ContractEnd = ProtocolUnitModelSelect.ContractEnd,
                            Email = ProtocolUnitModelSelect.Email,
                            Addr = ProtocolUnitModelSelect.Addr,
                            Remark = ProtocolUnitModelSelect.Remark,
                            AttachAmount = ProtocolUnitModelSelect.AttachAmount,
                            BreakfastNum = ProtocolUnitModelSelect.Breakfast,
                            Id = ProtocolUnitModelSelect.Id,
                            ArchivesNo = ProtocolUnitModelSelect.ArchivesNo
                        };
                        // When editing, the stored record is fetched by ArchivesNo and its fields
                        // that the form does not carry are copied over, so the update sends them
                        // back unchanged. A new unit instead starts enabled (IsDisable 0), with
                        // zero balance and the current user as creator.
                        if (_isEdit)
                        {
                            var originUnit = ServiceConnect.SearchUProtocolUnit(new TUProtocolUnit
                            {
                                ArchivesNo = ProtocolUnitModelSelect.ArchivesNo
                            }).FirstOrDefault();
                            unit.ParentArchivesNo = originUnit.ParentArchivesNo;
                            unit.CheckOutTime = originUnit.CheckOutTime;
                            unit.Balance = originUnit.Balance;
                            unit.TypeCode = originUnit.TypeCode;
                            unit.IsDisable = originUnit.IsDisable;
                            unit.Source = originUnit.Source;
                            unit.SiteCode = originUnit.SiteCode;
                            unit.BusinessSource = originUnit.BusinessSource;
                            unit.SignaturePhoto = originUnit.SignaturePhoto;
                        }
                        else
                        {
                            unit.IsDisable = 0;
                            unit.Creater =StockUsers.GetStockUser().UserId;
                            unit.Balance = 0;
                        }
                        // The two flags act as a radio pair. If neither is set, as happens when
                        // the constructor skips them, Secrecy is left unset on the unit.
                        if (_secrecy)
                        {
                            unit.Secrecy = 1;
                        }
                        else if (_not_secrecy)
                        {
                            unit.Secrecy = 0;;
                        }
                        // The unit is tied to the selected price standard by its StandardCode,
                        // with StandardType fixed at "1".
                        unit.StandardType = "1";
                        unit.Standard = _SelectStandard.StandardCode;
                        List<TUProtocolPrice> priceRates = new List<TUProtocolPrice>();
                        // Every loaded room-type row is sent, whether or not it changed. A row
                        // with a null Id carries no stored price, and the others carry their
                        // stored Id.
                        foreach (var roomPriceModel in UnitRoomPriceModelList)
                        {
                            if (roomPriceModel.Code == null)
                            {
                                roomPriceModel.Code = ProtocolUnitModelSelect.ArchivesNo;
                            }
                            TUProtocolPrice price = new TUProtocolPrice
                            {
                                Id = roomPriceModel.Id,
                                Price = roomPriceModel.FullPrice,
                                StartPrice = roomPriceModel.StartPrice,
                                AddUnitTimePrice = roomPriceModel.AddUnitTimePrice,
                                AddTopMoney = roomPriceModel.AddTopMoney,
                                FirstDeposit = roomPriceModel.AdvanceRoomFee,
                                Remark = roomPriceModel.Remark,
                                RoomTypeCode = roomPriceModel.RoomTypeCode,
                                ArchivesNo = roomPriceModel.Code
                            };
                            priceRates.Add(price);

                        }
                        // The unit and all its price rows go to the server in one call. The
                        // returned string is compared with Constants.SUCCESS and
                        // Constants.Failure, and any other text is shown to the user as a warning.
                        var result = ServiceConnect.UpdateorAddUProtocolUnit(unit, priceRates);
                        if (result.Equals(Constants.SUCCESS))
                        {

                            NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                            // The generic Send delivers "Close" only to registered recipients of
                            // type AddGuaUnitManage, and only after a successful save.
                            Messenger.Default.Send<string, MELREVIO.UnitManagement.ChildWindow.AddGuaUnitManage>("Close");
                        }
                        else if (result.Equals(Constants.Failure))
                        {
                            NotificationShow.ShowErrorBox(Constants.Failure);
                        }
                        else
                        {
                            NotificationShow.ShowWarningBox(result);
                        }
                    }
                    #endregion
                    else if (_isEdit)
                    {
                        // Outside Platform 1, the whole form model is sent as is. No
                        // duplicate-name check or price rows are involved.
                        var result = ServiceConnect.EditProUnit(ProtocolUnitModelSelect);
                        if (result.Equals(Constants.SUCCESS))
                        {
                            NotificationShow.ShowSuccessBox(Constants.SUCCESS);                         
                            Messenger.Default.Send<string, MELREVIO.UnitManagement.ChildWindow.AddGuaUnitManage>("Close");
                        }
                        else if (result.Equals(Constants.Failure))
                        {
                            NotificationShow.ShowErrorBox(Constants.Failure);
                        }
                        else
                        {
                            NotificationShow.ShowWarningBox(result);
                        }
                    }
                    else
                    {
                        // A new unit outside Platform 1 takes its hotel, creator, business source
                        // and site from the current user right before AddProUnit.
                        ProtocolUnitModelSelect.HotelCode =StockUsers.GetStockUser().HotelCode;
                        ProtocolUnitModelSelect.Creater =StockUsers.GetStockUser().UserId;
                        ProtocolUnitModelSelect.BusinessSource =StockUsers.GetStockUser().BusinessSource;
                        ProtocolUnitModelSelect.SiteCode =StockUsers.GetStockUser().SiteCode;
                        var result = ServiceConnect.AddProUnit(ProtocolUnitModelSelect);
                        if (result.Equals(Constants.SUCCESS))
                        {
                            NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                            Messenger.Default.Send<string, MELREVIO.UnitManagement.ChildWindow.AddGuaUnitManage>("Close");
                        }
                        else if (result.Equals(Constants.Failure))
                        {
                            NotificationShow.ShowErrorBox(result);
                        }
                        else
                        {
                            NotificationShow.ShowWarningBox(result);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
      
        /// <summary>
        /// Starts true, so saving works until something sets it false through the
        /// IValidationExceptionHandler side of this class.
        /// </summary>
        private bool _isValid=true;

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                // Skipping unchanged values avoids raising PropertyChanged when validation reports
                // the same state again.
                if (value == _isValid) return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }
        //是否保密
        private bool secrecyField;
        /// <summary>
        /// Setting this to true clears _not_secrecy through its setter, and that setter's own check
        /// does not fire back because the value it receives is false.
        /// </summary>
        public bool _secrecy
        {
            get
            {
                return this.secrecyField;
            }
            set
            {
                this.secrecyField = value;
                RaisePropertyChanged("_secrecy");
                if (this._secrecy == true)
                {
                    this._not_secrecy = false;
                }
            }
        }
        private bool notsecrecyField;
        /// <summary>
        /// The mirror of _secrecy: setting this to true clears _secrecy, so at most one of the two
        /// flags is true after a setter runs.
        /// </summary>
        public bool _not_secrecy
        {
            get
            {
                return this.notsecrecyField;
            }
            set
            {
                this.notsecrecyField = value;
                RaisePropertyChanged("_not_secrecy");
                if (this._not_secrecy == true)
                {
                    this._secrecy = false;
                }
            }
        }
        /// <summary>
        /// Filled once per room type by the constructor on Platform 1 and read row by row by
        /// _SaveCom. It stays empty on other platforms.
        /// </summary>
        private ObservableCollection<RoomPriceModel> _UnitRoomPriceModelList = new ObservableCollection<RoomPriceModel>();

        public ObservableCollection<RoomPriceModel> UnitRoomPriceModelList
        {
            get {
                return _UnitRoomPriceModelList;
            }
            set
            {
                _UnitRoomPriceModelList = value;
                RaisePropertyChanged("UnitRoomPriceModelList");
            }
        }
        /// <summary>
        /// Holds the standards with IsDisable 0. It is loaded only on Platform 1 with a hotel code,
        /// and stays empty otherwise.
        /// </summary>
        private ObservableCollection<THStandard> allStandardObc=new ObservableCollection<THStandard>();

        public ObservableCollection<THStandard> AllStandardObc
        {
            get
            {
                return allStandardObc;
            }
            set
            {
                allStandardObc = value;
                RaisePropertyChanged("AllStandardObc");
            }
        }

        private THStandard selectstandard;

        /// <summary>
        /// Must be non-null for a Platform 1 save. Its StandardCode is written to the unit's
        /// Standard field.
        /// </summary>
        public THStandard _SelectStandard
        {
            get
            {
                return selectstandard;
            }
            set
            {
                selectstandard = value;
                RaisePropertyChanged("_SelectStandard");
            }
        }
        //协议单位模型
        private ProtocolUnitModel _ProtocolUnitModelSelect;

        public ProtocolUnitModel ProtocolUnitModelSelect
        {
            get
            {
                // The getter never returns null. If no model was set, it creates and keeps an
                // empty ProtocolUnitModel.
                return _ProtocolUnitModelSelect ?? ( _ProtocolUnitModelSelect = new ProtocolUnitModel());
            }
            set
            {
                _ProtocolUnitModelSelect = value;
                RaisePropertyChanged("ProtocolUnitModelSelect");
            }
        }
        //挂账额度集合
        private ObservableCollection<string> _attachlist;

        public ObservableCollection<string> AttachList
        {
            get
            {
                // Created on first read. It holds only the not-allowed and unlimited entries that
                // _SaveCom and the constructor compare AttachItem against; any other text is
                // treated as a typed amount.
                if (_attachlist == null)
                {
                    _attachlist = new ObservableCollection<string>();
                    _attachlist.Add("不允许挂账");
                    _attachlist.Add("无限制");
                }
                return _attachlist;
            }
            set { _attachlist = value; RaisePropertyChanged("AttachList"); }
        }

        //选择挂账额度
        private string _attachitem;

        public string AttachItem
        {
            // Free text that _SaveCom must turn into AttachAmount. It is null until the
            // constructor sets it from the model.
            get { return _attachitem; }
            set {
                _attachitem = value;
                RaisePropertyChanged("AttachItem"); }
        }
        //客户经理下拉集合
        private ObservableCollection<UsersModel> _UserList;
        public ObservableCollection<UsersModel> UserList
        {
            get
            {
                // The constructor replaces this list with the server result. The lazy empty list
                // only matters if the getter is read first, or if that result is null.
                if (_UserList == null)
                {
                    _UserList = new ObservableCollection<UsersModel>();
                   
                }
                return _UserList;
            }
            set { _UserList = value; RaisePropertyChanged("UserList"); }
        }
        //选择的客户经理
        private UsersModel _SelectedUser;

        public UsersModel SelectedUser
        {
            get
            {
                // Never returns null: without a selection it yields an empty UsersModel, so
                // _SaveCom reading UserId gets null instead of failing.
                if (_SelectedUser == null)
                {
                    _SelectedUser = new UsersModel();
                }
                return _SelectedUser;
            }
            set { _SelectedUser = value; RaisePropertyChanged("SelectedUser"); }
        }

        //客户层级集合
        private ObservableCollection<Level> _CustomerLevelList;

        public ObservableCollection<Level> CustomerLevelList
        {
            get
            {
                if (_CustomerLevelList == null)
                {
                    // Built on first read. The constructor's default selection by index 1 depends
                    // on this order, Value 0, 1, 2.
                    _CustomerLevelList = new ObservableCollection<Level>{
                    new Level
                    {
                        Value = 0,
                        Name = "一般客户"
                    },
                    new Level
                    {
                        Value =1,
                        Name = "常规客户"
                    },
                    new Level
                    {
                        Value =2,
                        Name = "重大客户"
                    }
                };
                }
                return _CustomerLevelList;
            }
            set { _CustomerLevelList = value; RaisePropertyChanged("CustomerLevelList"); }
        }
        //选择的客户层级
        private Level _SelectCustomerLevel;

        public Level SelectCustomerLevel
        {
            get { return _SelectCustomerLevel; }
            set { _SelectCustomerLevel = value; RaisePropertyChanged("SelectCustomerLevel"); }
        }

        //审核状态集合
        private ObservableCollection<Auditing> _AuditingStateList;

        public ObservableCollection<Auditing> AuditingStateList
        {
            get
            {
                if (_AuditingStateList == null)
                {
                    // Built on first read with Value 0 first. The constructor selects that first
                    // entry when the model has no IsAuditing value.
                    _AuditingStateList = new ObservableCollection<Auditing>{
                    new Auditing
                    {
                        Value = 0,
                        Name = "未审核"
                    },
                    new Auditing
                    {
                        Value =1,
                        Name = "已审核"
                    },
                };
                }
                return _AuditingStateList;
            }
            set { _AuditingStateList = value; RaisePropertyChanged("AuditingStateList"); }
        }
        //选择的审核状态
        private Auditing _SelectAuditingState;

        public Auditing SelectAuditingState
        {
            get { return _SelectAuditingState; }
            set { _SelectAuditingState = value; RaisePropertyChanged("SelectAuditingState"); }
        } //当前用户是否有审核权限
        private bool currentUserAuditing;
        /// <summary>
        /// Set once in the constructor from the role permission check that Platform selects.
        /// </summary>
        public bool CurrentUserAuditing
        {
            get
            {
                return currentUserAuditing;
            }
            set
            {
                currentUserAuditing = value;
                RaisePropertyChanged("CurrentUserAuditing");
            }
        }
        //客户类型集合
        private ObservableCollection<YUSubjectionClassify> _ClassifyList;
        public ObservableCollection<YUSubjectionClassify> ClassifyList
        {
            get
            {
                // Replaced in the constructor by the server search, so this empty list is only
                // seen before that point.
                if (_ClassifyList == null)
                {
                    _ClassifyList = new ObservableCollection<YUSubjectionClassify>();
                }
                return _ClassifyList;
            }
            set { _ClassifyList = value; RaisePropertyChanged("ClassifyList"); }
        }
        //选择的客户类型
        private YUSubjectionClassify _SelectClassify;
        public YUSubjectionClassify SelectClassify
        {
            get { return _SelectClassify; }
            set { _SelectClassify = value; RaisePropertyChanged("SelectClassify"); }
        }

        //JGTX结果通知系统参数
        private string _SysJGTX = "1";

        /// <summary>
        /// Holds the FirstValue of the C_JGTX constant for the current hotel, or "1" when that
        /// constant is missing.
        /// </summary>
        public string SysJGTX
        {
            get { return _SysJGTX; }
            set
            {
                _SysJGTX = value;
                RaisePropertyChanged("SysJGTX");
            }
        }
        /// <summary>
        /// Value is short? so it can be compared directly with the model's nullable CustomerLevel
        /// and copied back to it on save.
        /// </summary>
        public class Level
        {
            public string Name { get; set; }
            public short? Value { get; set; }
        }
        /// <summary>
        /// Value is short? so it can be compared with the model's nullable IsAuditing and written
        /// back to it on save.
        /// </summary>
        public class Auditing
        {
            public string Name { get; set; }
            public short? Value { get; set; }
        }
    }
}
