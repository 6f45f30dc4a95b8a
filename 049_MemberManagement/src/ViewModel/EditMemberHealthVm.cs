/*
 * Backs a form for adding or editing one member's profile and health record, which it takes in and
 * then changes in place. The constructor runs Init, which loads the hotel code, sex choices,
 * member types and salespeople, and copies each stored health flag and remark onto a fixed list of
 * twelve checkable rows. SaveMemberHealth checks the required fields and, when adding, rejects a
 * card number already in use. It then writes the selections and health rows back onto the same
 * MemberHealth object and sends it to the user service, showing any error text in a message. Init
 * must have run before saving, because saving relies on the hotel code and the health rows it sets
 * up.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Event;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Common.ViewModelBase;
using MELREVIO.Server.Models.User;
using Model.UserModels;

namespace MemberManagement.ViewModel
{
    public class EditMemberHealthVm : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor; when true, SaveMemberHealth first rejects a card number
        /// that an existing member already has, and when false that check is skipped.
        /// </summary>
        private bool _isAdd;

        /// <summary>
        /// The record passed in is stored before Init runs, because Init reads and fills it.
        /// Passing null still works: the memberHealth getter then creates an empty record. Building
        /// this object triggers the service queries in Init.
        /// </summary>
        public EditMemberHealthVm(MemberHealth myHealth, bool isAdd)
        {
            memberHealth = myHealth;
            _isAdd = isAdd;
            Init();
        }

        /// <summary>
        /// Each call replaces the choice lists and HealthList and sets the selections again from
        /// memberHealth. Calling it again therefore discards unsaved changes in the rows and
        /// reloads them from the record.
        /// </summary>
        public void Init()
        {
            //hoten
            hotelCode = ((THUser)User.GetUser()).HotelCode;
            // A record with no invalid time gets one twenty years after the current local time.
            // For example, opened on a day in 2024, it becomes the same day and time in 2044.
            if (memberHealth.InvalidTime == null)
                memberHealth.InvalidTime = System.DateTime.Now.AddYears(20);

            //cbXb
            SexObc = new List<SexModel>
                {
                    new SexModel {Id = 1, Sex = Constants.XBN},
                    new SexModel {Id = 2, Sex = Constants.XBV}
                };
            // A missing, zero (none chosen) or negative stored sex falls back to the first choice;
            // a positive Id not in the list leaves SelectedSex null, and SaveMemberHealth then
            // fails reading SelectedSex.Id.
            if (!memberHealth.Sex.HasValue || memberHealth.Sex <= 0)
                SelectedSex = SexObc[0];
            else
                SelectedSex = SexObc.Find(x => x.Id == memberHealth.Sex);

            //cbHk
            CardTypeObc =
                ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType {HotelCode = hotelCode});
            // If the service returns no types, SelectedType keeps its earlier value, which is null
            // on the first run.
            if (CardTypeObc.Any())
            {
                // Only the first type whose SystemDefault is "0" is taken out of the list, so the
                // user cannot pick it.
                TUMemberType systemResulst = CardTypeObc.FirstOrDefault(x => x.SystemDefault == "0");
                if (systemResulst != null) CardTypeObc.Remove(systemResulst);
                if (string.IsNullOrWhiteSpace(memberHealth.MemberTypeCode))
                {
                    // With no stored type code the first remaining entry is preselected. If the
                    // removal above emptied the list, SelectedType stays null.
                    SelectedType = CardTypeObc.FirstOrDefault();
                }
                else
                {
                    // A stored code with no match in the list leaves SelectedType null. Saving
                    // then keeps the MemberType and MemberTypeCode already on the record.
                    SelectedType =
                        CardTypeObc.FirstOrDefault(
                            x => x.TypeCode == memberHealth.MemberTypeCode);
                }
            }

            //销售员
            ThUserObc = ServiceConnect.WareHouseConnect.SearchHUser(
                new THUser
                    {
                        Salesman = 1,
                        HotelCode = ((THUser)User.GetUser()).HotelCode,
                        Forbidden = 0,
                        IsPms = 1
                    });
            // The salesperson list holds users of this hotel matching the query flags. With no
            // stored SalerId nothing is preselected, and saving then leaves SalerId and SalerName
            // as they were.
            if (ThUserObc.Any() && !string.IsNullOrWhiteSpace(memberHealth.SalerId))
            {
                SelectedThUser = ThUserObc.FirstOrDefault(x => x.UserId == memberHealth.SalerId);
            }

            //健康状态
            HealthList = new ObservableCollection<HealthModel>();
            // Each row's Id equals its position, and positions 0 to 11 are tied to specific
            // State/Remark field pairs both here and in SaveMemberHealth. Reordering or inserting
            // rows would mismatch the fields unless both methods change together.
            HealthList.Add(new HealthModel {Id = 0, HealthState = "大型手术"});
            HealthList.Add(new HealthModel {Id = 1, HealthState = "过敏体"});
            HealthList.Add(new HealthModel {Id = 2, HealthState = "高血压"});
            HealthList.Add(new HealthModel {Id = 3, HealthState = "高血糖"});
            HealthList.Add(new HealthModel {Id = 4, HealthState = "高血脂"});
            HealthList.Add(new HealthModel {Id = 5, HealthState = "冠心病"});
            HealthList.Add(new HealthModel {Id = 6, HealthState = "心脏病"});
            HealthList.Add(new HealthModel {Id = 7, HealthState = "支气管炎"});
            HealthList.Add(new HealthModel {Id = 8, HealthState = "老年痴呆症"});
            HealthList.Add(new HealthModel {Id = 9, HealthState = "糖尿病"});
            HealthList.Add(new HealthModel {Id = 10, HealthState = "脑梗塞"});
            HealthList.Add(new HealthModel {Id = 11, HealthState = "其他"});
            // Any positive stored state ticks the row and copies its remark. A state of zero or
            // below leaves the row unticked with no remark, even if the record holds remark text.
            if (memberHealth.LargeOperationState > 0)
            {
                HealthList[0].HealthRemark = memberHealth.LargeOperationRemark;
                HealthList[0].IsSelected = true;
            }
            if (memberHealth.GuominState > 0)
            {
                HealthList[1].HealthRemark = memberHealth.GuominRemark;
                HealthList[1].IsSelected = true;
            }
            if (memberHealth.HyperXueyaState > 0)
            {
                HealthList[2].HealthRemark = memberHealth.HyperXueyaRemark;
                HealthList[2].IsSelected = true;
            }
            if (memberHealth.HyperXuetangState > 0)
            {
                HealthList[3].HealthRemark = memberHealth.HyperXuetangRemark;
                HealthList[3].IsSelected = true;
            }
            if (memberHealth.HyperXuezhiState > 0)
            {
                HealthList[4].HealthRemark = memberHealth.HyperXuezhiRemark;
                HealthList[4].IsSelected = true;
            }
            if (memberHealth.GuanxinState > 0)
            {
                HealthList[5].HealthRemark = memberHealth.GuanxinRemark;
                HealthList[5].IsSelected = true;
            }
            if (memberHealth.HeartDiseaseState > 0)
            {
                HealthList[6].HealthRemark = memberHealth.HeartDiseaseRemark;
                HealthList[6].IsSelected = true;
            }
            if (memberHealth.ChronicBronchitisState > 0)
            {
                HealthList[7].HealthRemark = memberHealth.ChronicBronchitisRemark;
                HealthList[7].IsSelected = true;
            }
            if (memberHealth.DementiaState > 0)
            {
                HealthList[8].HealthRemark = memberHealth.DementiaRemark;
                HealthList[8].IsSelected = true;
            }
            if (memberHealth.DiabetesState > 0)
            {
                HealthList[9].HealthRemark = memberHealth.DiabetesRemark;
                HealthList[9].IsSelected = true;
            }
            if (memberHealth.NaogengState > 0)
            {
                HealthList[10].HealthRemark = memberHealth.NaogengRemark;
                HealthList[10].IsSelected = true;
            }
            if (memberHealth.OtherState > 0)
            {
                HealthList[11].HealthRemark = memberHealth.OtherRemark;
                HealthList[11].IsSelected = true;
            }
        }

        /// <summary>
        /// Returns true only when the service reports success. Every failure shows a message and
        /// returns false. The record may already have been modified when the service rejects it.
        /// </summary>
        public bool SaveMemberHealth(string password)
        {
            // The password is checked as the argument, not as memberHealth.Password, and is copied
            // onto the record further down. A value of only spaces counts as empty.
            if (string.IsNullOrWhiteSpace(memberHealth.MemberName) || string.IsNullOrWhiteSpace(memberHealth.CertNo) ||
                string.IsNullOrWhiteSpace(memberHealth.CardNo) || string.IsNullOrWhiteSpace(password))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = "必填项为空"});
                return false;
            }

            //获取修改或者添加的结果
            bool result = false;
            if (_isAdd)
            {
                // The lookup uses the trimmed card number, so " A1 " finds a member with card
                // "A1". The record itself keeps the card number as typed.
                if ((ServiceConnect.UserConnect.SearchUMember(new TUMember {CardNo = memberHealth.CardNo.Trim()}))
                        .FirstOrDefault() != null)
                {
                    CustomShowMessage.ShowMessage(null,
                                                  new EventHandlerArgs
                                                      {
                                                          Message =
                                                              "卡号：" + memberHealth.CardNo.Trim() + " 已被使用"
                                                      });
                    return false;
                }
            }
            // The chosen Id, 1 or 2, is stored as a short, so the stored sex always matches one of
            // the two entries in SexObc.
            memberHealth.Sex = System.Convert.ToInt16(SelectedSex.Id);
            memberHealth.Password = password;
            // Without a selection, the member type fields already on the record are sent
            // unchanged.
            if (SelectedType != null)
            {
                memberHealth.MemberType = SelectedType.TypeName;
                memberHealth.MemberTypeCode = SelectedType.TypeCode;
            }
            if (SelectedThUser != null)
            {
                memberHealth.SalerId = SelectedThUser.UserId;
                memberHealth.SalerName = SelectedThUser.Name;
            }
            // A row counts as present when it is ticked or its remark has non-blank text. An
            // unticked row with remark "x" saves state 1 and remark "x". An unticked row with a
            // blank remark saves state 0 and an empty remark. A ticked row with no remark saves
            // state 1 and a null remark.
            if (HealthList[0].IsSelected || !string.IsNullOrWhiteSpace(HealthList[0].HealthRemark))
            {
                memberHealth.LargeOperationState = 1;
                memberHealth.LargeOperationRemark = HealthList[0].HealthRemark;
            }
            else
            {
                memberHealth.LargeOperationState = 0;
                memberHealth.LargeOperationRemark = "";
            }
            if (HealthList[1].IsSelected || !string.IsNullOrWhiteSpace(HealthList[1].HealthRemark))
            {
                memberHealth.GuominState = 1;
                memberHealth.GuominRemark = HealthList[1].HealthRemark;
            }
            else
            {
                memberHealth.GuominState = 0;
                memberHealth.GuominRemark = "";
            }
            if (HealthList[2].IsSelected || !string.IsNullOrWhiteSpace(HealthList[2].HealthRemark))
            {
                memberHealth.HyperXueyaState = 1;
                memberHealth.HyperXueyaRemark = HealthList[2].HealthRemark;
            }
            else
            {
                memberHealth.HyperXueyaState = 0;
                memberHealth.HyperXueyaRemark = "";
            }
            if (HealthList[3].IsSelected || !string.IsNullOrWhiteSpace(HealthList[3].HealthRemark))
            {
                memberHealth.HyperXuetangState = 1;
                memberHealth.HyperXuetangRemark = HealthList[3].HealthRemark;
            }
            else
            {
                memberHealth.HyperXuetangState = 0;
                memberHealth.HyperXuetangRemark = "";
            }
            if (HealthList[4].IsSelected || !string.IsNullOrWhiteSpace(HealthList[4].HealthRemark))
            {
                memberHealth.HyperXuezhiState = 1;
                memberHealth.HyperXuezhiRemark = HealthList[4].HealthRemark;
            }
            else
            {
                memberHealth.HyperXuezhiState = 0;
                memberHealth.HyperXuezhiRemark = "";
            }
            if (HealthList[5].IsSelected || !string.IsNullOrWhiteSpace(HealthList[5].HealthRemark))
            {
                memberHealth.GuanxinState = 1;
                memberHealth.GuanxinRemark = HealthList[5].HealthRemark;
            }
            else
            {
                memberHealth.GuanxinState = 0;
                memberHealth.GuanxinRemark = "";
            }
            if (HealthList[6].IsSelected || !string.IsNullOrWhiteSpace(HealthList[6].HealthRemark))
            {
                memberHealth.HeartDiseaseState = 1;
                memberHealth.HeartDiseaseRemark = HealthList[6].HealthRemark;
            }
            else
            {
                memberHealth.HeartDiseaseState = 0;
                memberHealth.HeartDiseaseRemark = "";
            }
            if (HealthList[7].IsSelected || !string.IsNullOrWhiteSpace(HealthList[7].HealthRemark))
            {
                memberHealth.ChronicBronchitisState = 1;
                memberHealth.ChronicBronchitisRemark = HealthList[7].HealthRemark;
            }
            else
            {
                memberHealth.ChronicBronchitisState = 0;
                memberHealth.ChronicBronchitisRemark = "";
            }
            if (HealthList[8].IsSelected || !string.IsNullOrWhiteSpace(HealthList[8].HealthRemark))
            {
                memberHealth.DementiaState = 1;
                memberHealth.DementiaRemark = HealthList[8].HealthRemark;
            }
            else
            {
                memberHealth.DementiaState = 0;
                memberHealth.DementiaRemark = "";
            }
            if (HealthList[9].IsSelected || !string.IsNullOrWhiteSpace(HealthList[9].HealthRemark))
            {
                memberHealth.DiabetesState = 1;
                memberHealth.DiabetesRemark = HealthList[9].HealthRemark;
            }
            else
            {
                memberHealth.DiabetesState = 0;
                memberHealth.DiabetesRemark = "";
            }
            if (HealthList[10].IsSelected || !string.IsNullOrWhiteSpace(HealthList[10].HealthRemark))
            {
                memberHealth.NaogengState = 1;
                memberHealth.NaogengRemark = HealthList[10].HealthRemark;
            }
            else
            {
                memberHealth.NaogengState = 0;
                memberHealth.NaogengRemark = "";
            }
            if (HealthList[11].IsSelected || !string.IsNullOrWhiteSpace(HealthList[11].HealthRemark))
            {
                memberHealth.OtherState = 1;
                memberHealth.OtherRemark = HealthList[11].HealthRemark;
            }
            else
            {
                memberHealth.OtherState = 0;
                memberHealth.OtherRemark = "";
            }
            // hotelCode was read in Init. Creter is set to the current user on both add and edit,
            // so an edit overwrites the earlier value.
            memberHealth.HotelCode = hotelCode;
            memberHealth.Creter = ((THUser)User.GetUser()).UserId;
            // One service call handles both adding and updating. Anything other than
            // Constants.SUCCESS is treated as an error message and shown to the user as is.
            string updateResult = ServiceConnect.UserConnect.UpdateUMemberHealth(memberHealth);
            if (updateResult == Constants.SUCCESS)
            {
                result = true;
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs {Message = updateResult});
                return false;
            }

            return result;
        }
        #region 属性

        private MemberHealth _memberHealth;

        /// <summary>
        /// The getter never returns null: when nothing has been set, or null was assigned, it
        /// creates and keeps an empty MemberHealth on first read.
        /// </summary>
        public MemberHealth memberHealth
        {
            get
            {
                if (_memberHealth == null)
                {
                    _memberHealth = new MemberHealth();
                }
                return _memberHealth;
            }
            set
            {
                _memberHealth = value;
                RaisePropertyChanged("memberHealth");
            }
        }

        /// <summary>
        /// A plain list with a change notice only when the list is replaced, so adding items to it
        /// does not refresh a bound view.
        /// </summary>
        public List<SexModel> SexObc { get; set; }

        private SexModel selectedSex;

        public SexModel SelectedSex
        {
            get { return selectedSex; }
            set
            {
                selectedSex = value;
                RaisePropertyChanged("SelectedSex");
            }
        }

        /// <summary>
        /// Replaced by the service result in Init. Init can also remove one entry from it.
        /// </summary>
        private ObservableCollection<TUMemberType> cardTypeObc;

        public ObservableCollection<TUMemberType> CardTypeObc
        {
            get { return cardTypeObc; }
            set
            {
                cardTypeObc = value;
                RaisePropertyChanged("CardTypeObc");
            }
        }

        private TUMemberType selectedType;

        public TUMemberType SelectedType
        {
            get { return selectedType; }
            set
            {
                selectedType = value;
                RaisePropertyChanged("SelectedType");
            }
        }


        /// <summary>
        /// Filled in Init from the salesperson query. SelectedThUser is looked up in this
        /// collection by UserId.
        /// </summary>
        private ObservableCollection<THUser> thUserObc;

        public ObservableCollection<THUser> ThUserObc
        {
            get { return thUserObc; }
            set
            {
                thUserObc = value;
                RaisePropertyChanged("ThUserObc");
            }
        }
        private THUser selectedThUser;

        public THUser SelectedThUser
        {
            get { return selectedThUser; }
            set
            {
                selectedThUser = value;
                RaisePropertyChanged("SelectedThUser");
            }
        }

        /// <summary>
        /// Built only in Init. SaveMemberHealth indexes it from 0 to 11, so it must hold at least
        /// twelve rows in the fixed order before saving.
        /// </summary>
        private ObservableCollection<HealthModel> healthList;

        public ObservableCollection<HealthModel> HealthList
        {
            get { return healthList; }
            set
            {
                healthList = value;
                RaisePropertyChanged("HealthList");
            }
        }

        private ObservableCollection<HealthModel> selectHealthList;

        public ObservableCollection<HealthModel> SelectHealthList
        {
            get { return selectHealthList; }
            set
            {
                selectHealthList = value;
                RaisePropertyChanged("SelectHealthList");
            }
        }

        /// <summary>
        /// Copied from the logged-in user in Init and written onto the record on save; it stays
        /// null if Init has not run.
        /// </summary>
        private string hotelCode;

        private bool _isOk;

        public bool IsOk
        {
            get { return _isOk; }
            set { _isOk = value;
            RaisePropertyChanged("IsOk");
            }
        }

        #endregion
    }
}
