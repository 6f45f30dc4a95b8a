/*
 * Holds the state of the add/edit accrual rule dialog. The constructor fills the three fixed point
 * types and treats a null activity Id as an add. It loads the member card types without the one
 * named "散客", then preselects the card type, the point type and, for headquarters users, the
 * hotel. OkAddOrEdit validates through CheckData and copies the point type, activity type 2 and
 * card type id into the rule and activity records. It writes the hotel code only when adding and
 * saves both records through the member service, returning true only when the service answers
 * Constants.SUCCESS.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Market;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using Model.Member;

namespace MarketManager.ViewModel
{
    public class AddAccRuleNewViewModel: BaseViewModel
    {
        private THHotel _BusinessHotelItem;
        private ObservableCollection<THHotel> _HotelList;
        private MemberPointExchangeModel _addMemberPointAccRuleModel;
        private ObservableCollection<PointType> _pointTypeList;
        private PointType _selectedPointType;
        /// <summary>
        /// 是否总店连锁进入，true为总店连锁进入，false为酒店团队进入
        /// </summary>
        public bool IsFromLink = string.IsNullOrWhiteSpace(((THUser)(User.GetUser())).HotelCode);
        /// <summary>
        /// The default is true, and the constructor clears it when the activity Id is null.
        /// </summary>
        public bool IsEdit = true;
        private ObservableCollection<TUMemberType> _memberTypeList = new ObservableCollection<TUMemberType>();

        public AddAccRuleNewViewModel(MemberPointExchangeModel memberPointAccRuleModel)
        {

            // The point types are filled first so the edit branch can look up the saved type; this
            // also preselects PointTypeCode1 as the default for a new rule.
            InitPointType();
            if (memberPointAccRuleModel.TMActivities.Id == null)
            {
                IsEdit = false;
            }
            AddMemberPointAccRuleModel = memberPointAccRuleModel;
            AddMemberPointAccRuleModel.TuMemberTypesList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
            // If no type has that name, FirstOrDefault yields null and nothing is removed.
            AddMemberPointAccRuleModel.TuMemberTypesList.Remove(
                AddMemberPointAccRuleModel.TuMemberTypesList.Where(p => p.TypeName == "散客").FirstOrDefault());
            // MemberTypeList and the model's TuMemberTypesList are the same collection instance.
            MemberTypeList = AddMemberPointAccRuleModel.TuMemberTypesList;

            if (AddMemberPointAccRuleModel.TMActivities.Id == null)
            {
                AddMemberPointAccRuleModel.SelectTuMemberType =
                    AddMemberPointAccRuleModel.TuMemberTypesList.FirstOrDefault(x => x.TypeName != "散客");
            }
            else
            {
                AddMemberPointAccRuleModel.SelectTuMemberType =
                    AddMemberPointAccRuleModel.TuMemberTypesList.FirstOrDefault(
                        x => x.Id == AddMemberPointAccRuleModel.TMActivities.CardTypeId);

                // Accruletype must hold an integer string, as OkAddOrEdit writes it. If no code
                // matches, null is stored and the getter later yields a blank PointType.
                SelectedPointType =
                           PointTypeList.Where(type => type.TypeCode == int.Parse(AddMemberPointAccRuleModel.TMAccrule.Accruletype)).FirstOrDefault();


            }
            if (IsFromLink)
            {
                // Only headquarters users get the hotel list, because only they choose a hotel.
                this.HotelList = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel());
                if (!IsEdit)
                {
                    // A new rule defaults to the first hotel, which requires the service to return
                    // at least one hotel.
                    this.BusinessHotelItem = this.HotelList[0];
                }
                else
                {
                    // When the rule's hotel code is not in the list, null is stored and the getter
                    // supplies a blank THHotel.
                    BusinessHotelItem = HotelList.Where(x => x.HotelCode == memberPointAccRuleModel.TMActivities.HotelCode).FirstOrDefault();

                }
            }

        }

        private void InitPointType()
        {
            PointTypeList.Clear();
            PointTypeList.Add(new PointType { TypeCode = Constants.PointTypeCode1, TypeName = Constants.PointTypeName1 });
            PointTypeList.Add(new PointType { TypeCode = Constants.PointTypeCode2, TypeName = Constants.PointTypeName2 });
            PointTypeList.Add(new PointType { TypeCode = Constants.PointTypeCode3, TypeName = Constants.PointTypeName3 });
            SelectedPointType = PointTypeList.FirstOrDefault(x => x.TypeCode == Constants.PointTypeCode1);
        }



        /// <summary>
        /// 确认增加、编辑
        /// </summary>

        public bool OkAddOrEdit()
        {
            if (CheckData())
            {
                // The code is stored as text; for example, type code 2 becomes "2" and is parsed
                // back by the constructor when editing.
                AddMemberPointAccRuleModel.TMAccrule.Accruletype = SelectedPointType.TypeCode.ToString();
                AddMemberPointAccRuleModel.TMActivities.ActivityType = 2;
                AddMemberPointAccRuleModel.TMActivities.CardTypeId = AddMemberPointAccRuleModel.SelectTuMemberType.Id;
                // Hotel codes are set only for a new rule: headquarters users get the selected
                // hotel, and hotel users get their own code.
                if (IsEdit == false)
                {
                    var hotecode = IsFromLink ? BusinessHotelItem.HotelCode : ((THUser)(User.GetUser())).HotelCode;
                    AddMemberPointAccRuleModel.TMAccrule.HotelCode = hotecode;
                    AddMemberPointAccRuleModel.TMActivities.HotelCode = hotecode;
                }
                var str = ServiceConnect.MemberConnect.SavePointActivivies(AddMemberPointAccRuleModel.TMAccrule, AddMemberPointAccRuleModel.TMActivities);

                // Any other reply is shown as the error text, and false keeps the dialog open.
                if (str == Constants.SUCCESS)
                {
                    return true;
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = str });
                    return false;
                }

            }
            return false;
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <returns></returns>
        public bool CheckData()
        {
            // The checks run in order and stop at the first failure after showing its message: a
            // non-blank activity name, a card type with an Id, then Daymoney above zero.
            var flag = true;
            if (string.IsNullOrWhiteSpace(AddMemberPointAccRuleModel.TMActivities.ActivitiesName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ActivityName });
                flag = false;
                return flag;
            }
            if (!AddMemberPointAccRuleModel.SelectTuMemberType.Id.HasValue)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.MemberType });
                flag = false;
                return flag;
            }
            if (AddMemberPointAccRuleModel.TMAccrule.Daymoney == null || AddMemberPointAccRuleModel.TMAccrule.Daymoney <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.DayMoney });
                flag = false;
                return flag;
            }
            // A missing or non-positive Point passes only when the "PointMinus" customization is
            // on. For example, Point = 0 passes with it on and fails with PointNULL with it off.
            if (AddMemberPointAccRuleModel.TMAccrule.Point == null || AddMemberPointAccRuleModel.TMAccrule.Point <= 0)
            {
                if (!ServiceConnect.HotelConnect.ChkCustomizedConfig("PointMinus"))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.PointNULL });
                    flag = false;
                }
                return flag;
            }
            return flag;
        }


        public THHotel BusinessHotelItem
        {
            // The lazy getter never returns null; a blank hotel is returned when nothing was
            // selected.
            get { return _BusinessHotelItem ?? (_BusinessHotelItem = new THHotel()); }
            set
            {
                _BusinessHotelItem = value;
                RaisePropertyChanged("BusinessHotelItem");
            }
        }
        public ObservableCollection<THHotel> HotelList
        {
            get { return _HotelList ?? (_HotelList = new ObservableCollection<THHotel>()); }
            set { _HotelList = value; RaisePropertyChanged("HotelList"); }
        }



        /// <summary>
        /// 要添加或编辑的实体
        /// </summary>
        public MemberPointExchangeModel AddMemberPointAccRuleModel
        {
            get { return _addMemberPointAccRuleModel ?? (_addMemberPointAccRuleModel = new MemberPointExchangeModel()); }
            set
            {
                _addMemberPointAccRuleModel = value;
                RaisePropertyChanged("AddMemberPointAccRuleModel");
            }
        }
        public ObservableCollection<PointType> PointTypeList
        {
            get { return _pointTypeList ?? (_pointTypeList = new ObservableCollection<PointType>()); }
            set { _pointTypeList = value; RaisePropertyChanged("PointTypeList"); }
        }
        /// <summary>
        /// 选中的积分类型
        /// </summary>
        public PointType SelectedPointType
        {
            // When nothing is selected this yields a blank PointType whose TypeCode is 0, which
            // OkAddOrEdit would then save as "0".
            get { return _selectedPointType ?? (_selectedPointType = new PointType()); }
            set { _selectedPointType = value; RaisePropertyChanged("SelectedPointType"); }
        }
        /// <summary>
        /// 要添加积分的卡类型列表
        /// </summary>
        public ObservableCollection<TUMemberType> MemberTypeList
        {
            get { return _memberTypeList ?? (_memberTypeList = new ObservableCollection<TUMemberType>()); }
            set { _memberTypeList = value; RaisePropertyChanged("MemberTypeList"); }
        }


        /// <summary>
        /// A code and name pair for one point type, with change notification so the combo box can
        /// bind to it.
        /// </summary>
        public class PointType : Model.ModelsBase
        {
            private int _typeCode;
            private string _typeName;

            public int TypeCode
            {
                get { return _typeCode; }
                set { _typeCode = value; RaisePropertyChanged("TypeCode"); }
            }
            public string TypeName
            {
                get { return _typeName; }
                set { _typeName = value; RaisePropertyChanged("TypeName"); }
            }
        }
    }
}
