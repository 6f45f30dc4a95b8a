/*
 * Backs a dialog that creates or edits a recharge activity made of amount tiers. Each tier is
 * shown as a RuleModel that grants either a rate or a fixed amount as bonus. The constructor loads
 * member types and, given an existing rule, fetches its tiers from the member service and turns
 * each into a RuleModel row. OkAddOrEdit rebuilds the save lists from those rows, fills the
 * activity fields, validates, and calls the save service, returning true only on success. Adding
 * or deleting a row sets TMActivities.Flag to 1, and a later change to card type or dates resets
 * it to 0.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MemberManagement.ChildWindow;
using Microsoft.Practices.Prism.Commands;
using Model.Member;

namespace MemberManagement.ViewModel
{
    public class AddAndEditRechargeActivityVm : BaseViewModel
    {
        private bool _isActivity;
        private bool _isAvalable;
        private MemberRechargeRuleModel _addMemberRechargeRule=new MemberRechargeRuleModel();
        private ObservableCollection<RuleModel> _ruleModelList=new ObservableCollection<RuleModel>();
        /// <summary>
        /// Normal mode is the default, so a new activity starts without dates.
        /// </summary>
        private bool _isNormal = true;

        public AddAndEditRechargeActivityVm(MemberRechargeRuleModel rechargeRule)
        {
            // Defaults for a new activity: the type named "散客" is removed from the list, and the
            // first type whose name differs from Constants.KYSK is preselected.
            AddMemberRechargeRule.TuMemberTypesList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
            AddMemberRechargeRule.TuMemberTypesList.Remove(
                AddMemberRechargeRule.TuMemberTypesList.Where(p => p.TypeName == "散客").FirstOrDefault());
            AddMemberRechargeRule.TUMemberType =
                AddMemberRechargeRule.TuMemberTypesList.FirstOrDefault(x => x.TypeName != Constants.KYSK);

            if (null != rechargeRule)
            {
                // The given rule replaces the default object, so the type list and selected type
                // are filled again on it below.
                AddMemberRechargeRule = rechargeRule;

                // Returns the activity's tiers as MemberRechargeRuleModel items; each becomes one
                // RuleModel row.
                var ruleModelList =
                   ServiceConnect.MemberConnect.QueryTMActivities(new TMActivities
                   {
                       Id = rechargeRule.TMActivities.Id
                   });
                if (ruleModelList.Count > 0)
                {
                    foreach (MemberRechargeRuleModel amodel in ruleModelList)
                    {
                        var ruleModel = new RuleModel();
                        ruleModel.RuleTMAmountPresentRule = amodel.TMAmountPresentRule;
                        ruleModel.RuleTMStoreValueMode = amodel.TMStoreValueMode;
                        // PresentMode 0 marks a rate tier and 1 an amount tier, and only the
                        // matching input is enabled. Any other value leaves the row's flags at
                        // their defaults.
                        if (amodel.TMStoreValueMode.PresentMode == (short)0)
                        {
                            ruleModel.IsRate = true;
                            ruleModel.IsEnabledRate = true;
                            ruleModel.IsEnabledMoney = false;
                        }
                        else if (amodel.TMStoreValueMode.PresentMode == (short)1)
                        {
                            ruleModel.IsMoney = true;
                            ruleModel.IsEnabledMoney = true;
                            ruleModel.IsEnabledRate = false;
                        }
                        RuleModelList.Add(ruleModel);
                    }
                }

                AddMemberRechargeRule.TuMemberTypesList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
                AddMemberRechargeRule.TuMemberTypesList.Remove(
                AddMemberRechargeRule.TuMemberTypesList.Where(p => p.TypeName == "散客").FirstOrDefault());

                // The activity and the member type are taken from the first tier returned. The
                // type is matched by Id in the freshly loaded list, so the selection refers to an
                // item the list contains.
                AddMemberRechargeRule.TMActivities = ruleModelList[0].TMActivities;
                AddMemberRechargeRule.TUMemberType =
                   AddMemberRechargeRule.TuMemberTypesList.FirstOrDefault(x => x.Id == ruleModelList[0].TUMemberType.Id);
                // An activity with neither date is shown as normal; one with either date set is
                // shown as a dated activity.
                if (null == AddMemberRechargeRule.TMActivities.BeginTime && null == AddMemberRechargeRule.TMActivities.EndTime)
                {
                    IsNormal = true;
                }
                else
                {
                    IsActivity = true;
                }

            }
        }

        public MemberRechargeRuleModel AddMemberRechargeRule
        {
            get
            {
                return _addMemberRechargeRule;
            }
            set
            {
                _addMemberRechargeRule = value;
                RaisePropertyChanged("AddMemberRechargeRule");
            }
        }

        public bool OkAddOrEdit()
        {
            // Both save lists are cleared and rebuilt from the rows on each call, so calling again
            // after a failed save does not duplicate tiers.
            AddMemberRechargeRule.TmStoreValueModeList.Clear();
            AddMemberRechargeRule.TmAmountPresentRuleList.Clear();
            if (RuleModelList.Count > 0)
            {
                foreach (RuleModel rul in RuleModelList)
                {
                    if (null != rul.RuleTMStoreValueMode)
                    {
                        if (rul.IsRate)
                        {
                            // PresentMode is rewritten from IsRate before validation, so CheckData
                            // sees the user's current choice.
                            rul.RuleTMStoreValueMode.PresentMode = 0;
                        }
                        else
                        {
                            rul.RuleTMStoreValueMode.PresentMode = 1;
                        }

                        AddMemberRechargeRule.TmStoreValueModeList.Add(rul.RuleTMStoreValueMode);
                    }
                    if (null != rul.RuleTMAmountPresentRule)
                    {
                        AddMemberRechargeRule.TmAmountPresentRuleList.Add(rul.RuleTMAmountPresentRule);
                    }
                }
            }
            // The handler is attached before CardTypeId and the dates are assigned. Those
            // assignments therefore reach it whenever TMActivities raises change notifications for
            // them.
            AddMemberRechargeRule.TMActivities.PropertyChanged += TMActivities_PropertyChanged;
            AddMemberRechargeRule.TMActivities.ActivityType = 1;
            AddMemberRechargeRule.TMActivities.CardTypeId = AddMemberRechargeRule.TUMemberType.Id;
            AddMemberRechargeRule.TMActivities.Operator = ((THUser)User.GetUser()).Name;
            // In normal mode any dates the user entered are dropped before saving.
            if(!IsActivity)
            {
                AddMemberRechargeRule.TMActivities.BeginTime = null;
                AddMemberRechargeRule.TMActivities.EndTime = null;
            }
            // Validation runs after the fields are filled, so it checks the values that will be
            // sent.
            if (CheckData())
            {
                var result= ServiceConnect.MemberConnect.SaveRechargeActivivies(AddMemberRechargeRule);
                // Any other reply is shown to the user as a message, and false is returned.
                if (result == Constants.SUCCESS)
                {
                    return true;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result });
                return false;
            }
            return false;

        }

        /// <summary>
        /// Sets Flag to 0 when the card type or either date changes; other properties leave Flag as
        /// it is.
        /// </summary>
        void TMActivities_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CardTypeId" || e.PropertyName=="BeginTime" ||e.PropertyName=="EndTime")
            {
                AddMemberRechargeRule.TMActivities.Flag = 0;
            }
        }

        /// <summary>
        /// Stops at the first failing rule and shows its message. Only a null activity name is
        /// rejected, so an empty name passes. Each tier needs a start amount. A rate tier
        /// (PresentMode 0) needs a non-zero Ratio, and any other tier needs a non-zero
        /// PresentAmount. For example, a row with IsRate set and Ratio 0 is rejected with the ratio
        /// message. An empty row list is rejected.
        /// </summary>
        private bool CheckData()
        {
            
            if (null == AddMemberRechargeRule.TMActivities.ActivitiesName)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请输入活动名称" });
                return false;
            }
            if (IsActivity)
            {
                if (null == AddMemberRechargeRule.TMActivities.BeginTime || null == AddMemberRechargeRule.TMActivities.EndTime)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "活动日期不能为空" });
                    return false;
                }
                if (AddMemberRechargeRule.TMActivities.BeginTime.Value>AddMemberRechargeRule.TMActivities.EndTime.Value)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "活动开始日期不能大于结束日期" });
                    return false;
                }
            }
            if (RuleModelList.Count > 0)
            {
                foreach (RuleModel amodel in RuleModelList)
                {
                    if (amodel.RuleTMAmountPresentRule.PresentBegin == null)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请输入分段金额" });
                        return false;
                    }
                    if (amodel.RuleTMStoreValueMode.PresentMode == 0)
                    {
                        // A valid rate tier skips the amount check below.
                        if (amodel.RuleTMStoreValueMode.Ratio != null && amodel.RuleTMStoreValueMode.Ratio != 0) continue;

                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请输入赠送比例" });
                        return false;
                    }
                    if(amodel.RuleTMAmountPresentRule.PresentAmount !=null && amodel.RuleTMAmountPresentRule.PresentAmount!=0) continue;
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请输入赠送金额" });
                    return false;
                }
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请增加储值规则" });
                return false;
            }
            return true;
        }


       public ICommand BtnDelete
        {
            get
            {
                // The command parameter is the PresentBegin of the row to remove.
                return new DelegateCommand<object>(ExcuteDeleteRule);
            }
        }

        /// <summary>
        /// Removes the first row whose start amount equals the parameter. The loop breaks right
        /// after Remove, because continuing a foreach over a changed ObservableCollection throws. A
        /// row already stored (ActivitiesId set) is also queued on both delete lists and sets Flag
        /// to 1; a row added in this session simply disappears.
        /// </summary>
        private void ExcuteDeleteRule(object obj)
        {
            foreach (RuleModel rul in RuleModelList)
            {
                if (rul.RuleTMAmountPresentRule.PresentBegin == (decimal?)obj)
                {
                    RuleModelList.Remove(rul);
                    if (rul.RuleTMStoreValueMode.ActivitiesId != null && null != rul.RuleTMStoreValueMode)
                    {
                        AddMemberRechargeRule.TMActivities.Flag = 1;
                        AddMemberRechargeRule.TmAmountPresentRuleDeleteList.Add(rul.RuleTMAmountPresentRule);
                        AddMemberRechargeRule.TmStoreValueModeDeleteList.Add(rul.RuleTMStoreValueMode);
                    }
                    break;
                }
            }
        }
        public ICommand NewRuleCommand
        {
            get
            {
                 return new DelegateCommand(addi);
            }
        }
        /// <summary>
        /// Adds an empty tier row; CheckData rejects it until a start amount and a rate or amount
        /// are entered.
        /// </summary>
        private void addi( )
        {
                RuleModel rm = new RuleModel();
                RuleModelList.Add(rm);
                AddMemberRechargeRule.TMActivities.Flag = 1;
        }
        public ObservableCollection<RuleModel> RuleModelList
        {
            get
            {
                return _ruleModelList;
            }
            set
            {
                _ruleModelList = value;
                RaisePropertyChanged("RuleModelList");
            }
        }
        /// <summary>
        /// Setting it true clears IsActivity and IsAvalable; setting it false changes nothing else.
        /// The two setters call each other only with false, which ends the chain: IsNormal = true
        /// sets IsActivity = false, whose setter does nothing further.
        /// </summary>
        public bool IsNormal
        {
            get
            {
                return _isNormal; 
            }
            set
            {
                _isNormal = value;
                RaisePropertyChanged("IsNormal");
                if (IsNormal)
                {
                    IsActivity = false;
                    IsAvalable = false;
                }
            } 
        }
        /// <summary>
        /// Setting it true clears IsNormal and sets IsAvalable, which stays true until normal mode
        /// is chosen again.
        /// </summary>
        public bool IsActivity
        {
            get
            {
                return _isActivity;
            }
            set
            {
                _isActivity = value;
                RaisePropertyChanged("IsActivity");
                if (IsActivity)
                {
                    IsNormal = false;
                    IsAvalable = true;
                }
            }
        } 
        public bool IsAvalable
        {
            get
            {
                return _isAvalable; 
            }
            set
            {
                _isAvalable = value;
                RaisePropertyChanged("IsAvalable");
            }
        }
    }
}
