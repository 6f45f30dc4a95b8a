/*
 * Backs the add/edit window for a member promotion rule, which moves a member from an old member
 * type to a new one once given points and stored-value thresholds are met. One of the two
 * constructors calls Init, which loads the member types on a background task. It then either
 * builds a blank rule with defaults or fetches the existing rule by id. The save command validates
 * the bound SelectedPromotionRule and then adds or updates it through SysConnect. On success it
 * sets Result and sends a "Close" message to the matching view.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Server.Models.Market;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace MELREVIO.MemberManagement.ViewModel
{
    public class AddAndEditMemPromotionRuleViewModel : Shared.BaseModel.BaseViewModel
    {
        private List<MemberTypeModel> _memberTypes;
        private RelayCommand _saveCommand;
        private TMPromotionrule _selectedPromotionRule;
        private string _title;

        /// <summary>
        /// Provides access to design-time mode.
        /// </summary>
        private bool IsInDesignMode
        {
            get
            {
                // This property is set to true only when code is running in the designer.
                // It is a standard WPF/Silverlight technique.
                return (bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public AddAndEditMemPromotionRuleViewModel()
        {
            // A null id makes Init build a fresh rule with defaults instead of loading one.
            Init(null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="id"></param>
        public AddAndEditMemPromotionRuleViewModel(long id)
        {
            // A non-null id makes Init load that stored rule for editing.
            Init(id);
        }

        public TMPromotionrule SelectedPromotionRule
        {
            get
            {
                return _selectedPromotionRule;
            }
            set
            {
                _selectedPromotionRule = value;
                RaisePropertyChanged("SelectedPromotionRule");
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        public List<MemberTypeModel> MemberTypes
        {
            get
            {
                return _memberTypes;
            }
            set
            {
                _memberTypes = value;
                RaisePropertyChanged("MemberTypes");
            }
        }

        public RelayCommand SaveCommand
        {
            get
            {
                // The command is created on first access and then reused, so bindings always see
                // the same instance.
                return _saveCommand ??
                       (
                           _saveCommand =
                               new RelayCommand(ExecuteSaveCommand)
                           );
            }
        }

        /// <summary>
        /// 是否需要查询
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// Returns at once; loading runs on a thread-pool task, so Title, MemberTypes and
        /// SelectedPromotionRule are raised from that thread and may be set after the view has
        /// bound.
        /// </summary>
        public void Init(long? id)
        {
            if (IsInDesignMode)
            {
                return;
            }
            // An exception thrown inside this task, including the not-found case below, is shown
            // to the user as an error message and leaves SelectedPromotionRule null.
            Task.Factory.StartNew(() =>
            {
                // Every load asks for all member types and drops the one named "散客", so that type
                // can never be picked as an old or new type in a rule.
                MemberTypes = SysConnect.SearchMemberTypeForList(new MemberTypeModel()).Where(x => x.TypeName != "散客").ToList();
                if (id == null)
                {
                    Title = "新增升级规则";
                    // Old and new type codes both start as the first loaded type, so saving
                    // without changing one of them fails the same-type check in IsValidate.
                    SelectedPromotionRule = new TMPromotionrule
                    {
                        Newtypecode = MemberTypes.FirstOrDefault().Value(x => x.TypeCode),
                        Oldtypecode = MemberTypes.FirstOrDefault().Value(x => x.TypeCode),
                        Operater = StockUsers.GetStockUser().Name,
                        SiteCode = StockUsers.GetStockUser().SiteCode,
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        Needpay = 0,
                        Needpoint = 0,
                        Deductcardcost = 0,
                        Deductpoint = 0,
                        BusinessSource = StockUsers.GetStockUser().BusinessSource
                    };
                }
                else
                {
                    Title = "修改升级规则";
                    // SingleOrDefault returns null when no rule matches and throws when more than
                    // one matches; either way the task faults.
                    SelectedPromotionRule = SysConnect.SearchTMPromotionrule(new TMPromotionrule { Id = id }).SingleOrDefault();
                    if (SelectedPromotionRule == null)
                    {
                        throw new NullReferenceException("找不到对应ID的记录");
                    }
                }
            }).ContinueWith(t =>
            {
                // Runs only when the task faulted; the innermost exception's message is marshalled
                // to the UI thread, and nothing is shown when no Application is running.
                var message = t.Exception.GetBaseException().Message;
                if (Application.Current != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => NotificationShow.ShowErrorBox(message)));
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void ExecuteSaveCommand()
        {
            // Nothing is saved while loading has not finished or failed, or when any validation
            // rule rejects the input.
            if (SelectedPromotionRule == null || !IsValidate())
            {
                return;
            }
            // A rule with an Id of null or 0 has never been stored, so it is added; any other Id
            // updates the existing record.
            var flag = SelectedPromotionRule.Id == null || SelectedPromotionRule.Id == 0 ? SysConnect.AddTMPromotionRule(SelectedPromotionRule) : SysConnect.UpdateTMPromotionRule(SelectedPromotionRule);
            // Result is true only on success, so the caller can tell whether the list needs
            // reloading.
            Result = flag == Constants.SUCCESS;
            if (flag == Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox("成功");
                // The string is delivered only to recipients registered for
                // AddAndEditMemPromotionRuleView, so only that window closes.
                Messenger.Default.Send<string, AddAndEditMemPromotionRuleView>("Close");
            }
            else
            {
                // Return codes other than SUCCESS, Exists and Failure show no message, and the
                // window stays open.
                if (flag == Constants.Exists)
                {
                    NotificationShow.ShowWarningBox("规则已存在");
                }
                else if(flag==Constants.Failure)
                {
                    NotificationShow.ShowErrorBox("失败");
                }
            }
        }

        private bool IsValidate()
        {
            // Checks run in order and stop at the first failure, so the user sees one warning at a
            // time.
            if (SelectedPromotionRule.Newtypecode == SelectedPromotionRule.Oldtypecode)
            {
                NotificationShow.ShowWarningBox("原卡和新卡不能相同");
                return false;
            }

            // For example, Needpoint 100 with Deductpoint 150 is rejected, while equal values
            // pass.
            if (SelectedPromotionRule.Needpoint < SelectedPromotionRule.Deductpoint)
            {
                NotificationShow.ShowWarningBox("扣除积分不能大于累计积分");
                return false;
            }

            if (SelectedPromotionRule.Needpay < SelectedPromotionRule.Deductcardcost)
            {
                NotificationShow.ShowWarningBox("扣除卡费不能大于累计储值");
                return false;
            }

            // Levels are parsed as integers from each type's Level text: old level 2 with new
            // level 3 passes, but 3 with 3 or 3 with 2 is rejected, so a rule can only move a
            // member upward.
            if (MemberTypes.SingleOrDefault(v => v.TypeCode == SelectedPromotionRule.Oldtypecode).Value(x => int.Parse(x.Level), 0) >= MemberTypes.SingleOrDefault(v => v.TypeCode == SelectedPromotionRule.Newtypecode).Value(x => int.Parse(x.Level), 0))
            {
                NotificationShow.ShowWarningBox("原卡等级不能大于或等于新卡等级");
                return false;
            }

            // If Needpoint is null, the earlier comparison with it is false and passes, so only
            // this check catches a missing value.
            if (SelectedPromotionRule.Needpoint == null)
            {
                NotificationShow.ShowWarningBox("累计积分必填");
                return false;
            }

            return true;
        }
    }
}
