/*
 * Edits a member type together with its preferential and points settings, then saves both through
 * one service call. The constructor loads the site's member-type interests and makes the caller's
 * model the one being edited, defaulting CardCost and Discount. It also fills a fixed list of
 * three preferential ways and picks the selected one. OkAddOrEdit validates and defaults fields,
 * copies them into a MemberTypeModel and a new MemberInterestModel, and calls SaveMemberType. It
 * maps the returned string to a message and returns true only on success. GetMemPayVis sets
 * MemPayVis, which decides whether OkAddOrEdit copies UnRegistrable, so it affects a save only
 * when it runs first.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Member;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// Holds the edited interest model, the fixed preferential-way options and the MemberTypeModel
    /// that is filled and sent on save.
    /// </summary>
    public class AddMemberTypeViewModelVM : BaseViewModel
    {
        private AddMemberTypeViewModelVM _vm;
        private MemberTypeInterestModel _MemberTypeInterest;
        private ObservableCollection<MemberTypeInterestModel> _thMemberTypeInterest;
        private ObservableCollection<PreferentialWayModel> _thPreferentialWay;
        private string _level = "0";

        public AddMemberTypeViewModelVM(MemberTypeInterestModel perModel, bool isEdit)
        {
            // TypeCode is taken from the incoming model and later stamped onto both saved records.
            TypeCode = perModel.TypeCode;
            MemberTypeInterestList = ServiceConnect.SysConnect.SearchMemberTypeInterestForList(new MemberTypeModel
            {
                SiteCode =  User.GetSiteCode().SiteCode
            });
            MemberTypeInterest = MemberTypeInterestList.FirstOrDefault(x => x.Id == perModel.Id);
            // MemberTypeInterest ends up as the caller's own object, so every default written
            // below, and every edit made through this view model, changes the caller's instance
            // too.
            MemberTypeInterest = perModel;
            var preferentialWayModelListforSave = new PreferentialWayModel()
            {
                Id = 0,
                Name = "无优惠",
            };
            var preferentialWayModelListforMemPrice = new PreferentialWayModel()
            {
                Id = 1,
                Name = "会员价",
            };
            var preferentialWayModelListforFixDiscount = new PreferentialWayModel()
            {
                Id = 2,
                Name = "固定折扣",
            };
            // The three options have fixed Ids 0, 1 and 2, matching the numeric PreferentialWay
            // stored on the model.
            PreferentialWayList.Add(preferentialWayModelListforSave);
            PreferentialWayList.Add(preferentialWayModelListforMemPrice);
            PreferentialWayList.Add(preferentialWayModelListforFixDiscount);
            PreferentialWayList.OrderBy(x => x);
            // A null PreferentialWay maps to Id 0. A value with no matching option, such as 5,
            // makes FirstOrDefault return null. The getter then supplies a blank option whose Id
            // is also 0.
            if (perModel.PreferentialWay == null)
            {
                SelectPreferentialWay = PreferentialWayList.FirstOrDefault(x => x.Id == 0);
            }
            else
            {
                SelectPreferentialWay = PreferentialWayList.FirstOrDefault(x => x.Id == perModel.PreferentialWay);
            }
            // A new entry always starts with Id 0 and with Discount and CardCost reset to 0. An
            // edit only fills missing values.
            if (!isEdit)
            {
                SelectPreferentialWay = PreferentialWayList.FirstOrDefault(x => x.Id == 0);
                MemberTypeInterest.Discount = 0;
                MemberTypeInterest.CardCost = 0;
            }
            else
            {
                if (MemberTypeInterest.CardCost == null)
                {
                    MemberTypeInterest.CardCost = 0;
                }
                else if (MemberTypeInterest.Discount == null)
                {
                    MemberTypeInterest.Discount = 0;
                }
            }
        }

        public  MemberTypeInterestModel MemberTypeInterest
        {
            get { return _MemberTypeInterest ?? (_MemberTypeInterest = new MemberTypeInterestModel()); }
            set
            {
                _MemberTypeInterest = value;
                RaisePropertyChanged("MemberTypeInterest");
            }
        }
        /// <summary>
        /// Reads and writes straight through to the MemberTypeModel backing field, and raises a
        /// change only when the value differs.
        /// </summary>
        public string Level
{
get { return _addMemberType.Level; }
set
{
if (value == _addMemberType.Level)
{
return;
}
            _addMemberType.Level = value;
RaisePropertyChanged("Level");
}
}

public ObservableCollection<MemberTypeInterestModel> MemberTypeInterestList
        {
            get { return _thMemberTypeInterest ?? (_thMemberTypeInterest = new ObservableCollection<MemberTypeInterestModel>()); }
            set
            {
                _thMemberTypeInterest = value;
                RaisePropertyChanged("MemberTypeInterestList");
            }
        }

        public ObservableCollection<PreferentialWayModel> PreferentialWayList
        {
            get { return _thPreferentialWay ?? (_thPreferentialWay = new ObservableCollection<PreferentialWayModel>()); }
            set
            {
                _thPreferentialWay = value;
                RaisePropertyChanged("PreferentialWayList");
            }
        }


    /// <summary>
    /// A null CardCost stops the save before any field is copied. Overdraw and Recharge default to
    /// 0 instead of blocking.
    /// </summary>
    public bool OkAddOrEdit()
    {
        try
        {
            if (MemberTypeInterest.CardCost == null)
            {
                NotificationShow.ShowWarningBox("请输入卡费!");
                return false;
            }
            if (MemberTypeInterest.Overdraw == null)
            {
                MemberTypeInterest.Overdraw = (short)0;
            }
            if (MemberTypeInterest.Recharge == null)
            {
                MemberTypeInterest.Recharge = 0;
            }
            MemberTypeInterest.BusinessSource = (short)2;
            AddMemberType.Id = MemberTypeInterest.Id;
            AddMemberType.TypeCode = TypeCode;
            AddMemberType.Remark = MemberTypeInterest.Remark;
            // This name check runs after Id, TypeCode and Remark are already copied; every call
            // recopies them, so a retry starts consistent.
            if (IsStringMissing(MemberTypeInterest.TypeName))
            {
                NotificationShow.ShowWarningBox("名称不能为空！");
                return false;
            }
            // TypeName is known to be present here, so Trim is safe.
            AddMemberType.TypeName = MemberTypeInterest.TypeName.Trim();
            AddMemberType.Level = MemberTypeInterest.Level;
            AddMemberType.Recharge = MemberTypeInterest.Recharge;
            AddMemberType.CardCost = MemberTypeInterest.CardCost;
            AddMemberType.Overdraw = MemberTypeInterest.Overdraw;
            AddMemberType.Integral = MemberTypeInterest.Integral;
            AddMemberType.ReserveTime = MemberTypeInterest.ReserveTime;
            AddMemberType.CashOut = MemberTypeInterest.CashOut;
            AddMemberType.EffectiveTime = MemberTypeInterest.EffectiveTime;
            // AccruleCode and CheckinStandard are always sent as empty strings, whatever the model
            // holds.
            AddMemberType.AccruleCode = "";
            AddMemberType.CheckinStandard = "";
            // UnRegistrable is copied only when the pay option is visible. Otherwise AddMemberType
            // keeps whatever value it already had.
            if (MemPayVis == Visibility.Visible)
            {
                AddMemberType.UnRegistrable = MemberTypeInterest.UnRegistrable;
            }
            AddMemberType.BusinessSource = (short)2;
            AddMemberType.SiteCode = User.GetSiteCode().SiteCode;
            //------新优惠---------
            var addMemberInterest = new MemberInterestModel();
            // The user's hotel code goes both into the interest record and as a separate argument
            // to SaveMemberType.
            var hotelCode = User.GetUser().HotelCode;
            addMemberInterest.HotelCode = hotelCode;
            addMemberInterest.TypeCode = TypeCode;
            addMemberInterest.PreferentialWay = SelectPreferentialWay.Id;
            addMemberInterest.IsRechargeIntegral = MemberTypeInterest.IsRechargeIntegral;
            addMemberInterest.RechargeIntegral = MemberTypeInterest.RechargeIntegral;
            addMemberInterest.IsDiscountIntegral = MemberTypeInterest.IsDiscountIntegral;
            addMemberInterest.DiscountIntegral = MemberTypeInterest.DiscountIntegral;
            addMemberInterest.Discount = MemberTypeInterest.Discount;
            addMemberInterest.IsDishesDiscount = MemberTypeInterest.IsDishesDiscount;
            // MemberInterestModelId links the saved interest record to the existing one when
            // editing.
            addMemberInterest.Id = MemberTypeInterest.MemberInterestModelId;
            addMemberInterest.SiteCode = User.GetSiteCode().SiteCode;
            //------新优惠---------
            var flag = ServiceConnect.SysConnect.SaveMemberType(AddMemberType, addMemberInterest,
                hotelCode);
            // The service answers with a string. SUCCESS returns true, and ERROR2 is shown
            // prefixed with the level, e.g. Level "3" gives "级别3" followed by ERROR2. "名称已存在" is
            // shown as is, and anything else shows the generic failure.
            if (flag == Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                return true;
            }
            if (flag == Constants.ERROR2)
            {
                NotificationShow.ShowWarningBox("级别" + MemberTypeInterest.Level + Constants.ERROR2);
                return false;
            }
            if (flag == "名称已存在")
            {
                NotificationShow.ShowWarningBox(flag);
                return false;
            }
            NotificationShow.ShowErrorBox(Constants.Failure);
            return false;
        }
        catch (Exception)
        {
            throw;
        }


    }

    /// <summary>
    /// Starts collapsed, so UnRegistrable is not sent unless GetMemPayVis turns it on.
    /// </summary>
    private Visibility memPayVis = Visibility.Collapsed;
    public Visibility MemPayVis
    {
        get { return memPayVis; }
        set
        {
            memPayVis = value;
            RaisePropertyChanged("MemPayVis");
        }
    }
    public string TypeCode { get; set; }

    private int _isback;
    public int IsBack
    {
        get { return _isback; }
        set
        {
            _isback = value;
            RaisePropertyChanged("IsBack");
        }
    }

    private string _type_name;
    public string TypeName
    {
        get { return _addMemberType.TypeName; }
        set
        {
            if (value == _addMemberType.TypeName)
            {
                return;
            }
            _addMemberType.TypeName = value;
            RaisePropertyChanged("TypeName");
        }
    }

    private MemberTypeModel _addMemberType;
    /// <summary>
    /// Created on first read, so OkAddOrEdit can fill it without a prior assignment.
    /// </summary>
    public MemberTypeModel AddMemberType
    {
        get
        {
            if (_addMemberType == null)
            {
                _addMemberType = new MemberTypeModel();
            }
            return _addMemberType;
        }
        set
        {
            _addMemberType = value;
            RaisePropertyChanged("AddMemberType");
        }
    }

    /// <summary>
    /// Returns the first failing message, name before level, or null when both are present.
    /// </summary>
    private string ValidateFirstName()
    {
        if (IsStringMissing(AddMemberType.TypeName))
        {
            return "名称不能为空！";
        }
        if (IsStringMissing(AddMemberType.Level))
        {
            return "等级不能为空！";
        }
        return null;
    }

    /// <summary>
    /// True for null, empty or whitespace-only text. For example "  " trims to "" and counts as
    /// missing.
    /// </summary>
    private static bool IsStringMissing(string value)
    {
        return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
    }

    private static readonly string[] ValidatedProperties = new string[]
        {
};
    //------新优惠---------
    private PreferentialWayModel _selectPreferentialWay;

    /// <summary>
    /// Never returns null. A missing selection becomes a new option with Id 0 and a null Name,
    /// which saves the same way as "无优惠".
    /// </summary>
    public PreferentialWayModel SelectPreferentialWay
    {
        get
        {
            if (_selectPreferentialWay == null)
            {
                _selectPreferentialWay = new PreferentialWayModel();
            }
            return _selectPreferentialWay;
        }
        set
        {
            _selectPreferentialWay = value;
            RaisePropertyChanged("PreferentialWayModel");
        }

    }

    /// <summary>
    /// The customized-config check runs only when SystemDefault is not "0". The method only ever
    /// switches MemPayVis to Visible and never back to Collapsed.
    /// </summary>
    public void GetMemPayVis()
    {
        var isLawShu = false;
        if (MemberTypeInterest != null)
        {
            if (MemberTypeInterest.SystemDefault == "0")
            {
                isLawShu = true;
            }
        }
        if (!isLawShu)
        {
            if (ServiceConnect.HotelConnect.ChkCustomizedConfig("MemPayVersion"))
            {
                MemPayVis = Visibility.Visible;
            }
        }
    }

}
}
