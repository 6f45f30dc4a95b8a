/*
 * Loads the member types of the current site as MemberTypeInterestModel rows and lets the user
 * delete them or switch them between enabled and disabled through SysConnect. InitList is the only
 * reload path. The constructor calls it, and each successful delete or state change calls it
 * again, so the bound MemberTypeInterestList reflects the last server query. IsShowDisable decides
 * whether InitList asks only for enabled entries. Before a type is disabled, IsUsed checks
 * members, promotion rules and the WeChat default level parameter for references to its type code.
 * The system default entry cannot be deleted or switched.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Member;
using ALMERO.Services.ServiceConnect;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Market;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.CustomControls;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 会员类型设置ViewModel
    /// </summary>
    public class MemberTypeViewModelVM : BaseViewModel
    {
        /// <summary>
        /// Rows shown in the list. The MemberTypeInterestList getter creates an empty collection
        /// here on first use.
        /// </summary>
        private ObservableCollection<MemberTypeInterestModel> _memberTypeInterestList;
        /// <summary>
        /// The row being acted on. The delete handler stores the row it receives here before
        /// checking it.
        /// </summary>
        private MemberTypeInterestModel _addMemberTypeInterest;
        /// <summary>
        /// Toggle command, built once on first access to SwitchStateCommand and then reused.
        /// </summary>
        private ICommand _switchStateCommand;


        /// <summary>
        /// 初始化
        /// </summary>
        public MemberTypeViewModelVM()
        {
            // IsShowDisable is still false at this point, so the first load requests only entries
            // with IsDisabled 0.
            InitList();
        }

        /// <summary>
        /// 删除会员类型
        /// </summary>
        /// <param name="memberTypeInterest">会员类型兴趣ViewModel</param>
        /// <returns>操作标识</returns>
        public bool DelItemHandle(MemberTypeInterestModel memberTypeInterest)
        {
            try
            {
                var hotelCode = User.GetUser().HotelCode;
                // Removes the member type and then its linked interest record by separate ids.
                // Both calls run even if the first reports failure, and the method returns true
                // only when both succeed.
                var flag = SysConnect.DeleteMemberType(new MemberTypeModel() { Id = memberTypeInterest.Id });
                var flag2 = SysConnect.DeleteMemberInterest(new MemberInterestModel() { Id = memberTypeInterest.MemberInterestModelId });
                if (flag && flag2)
                {
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    // The list is reloaded only after both deletions succeed.
                    InitList();
                }
                else
                {
                    NotificationShow.ShowSuccessBox(Constants.Failure);
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj">会员类型兴趣ViewModel</param>
        private void ExcuteDelCommand(MemberTypeInterestModel obj)
        {
            try
            {
                // The row is stored in AddMemberTypeInterest before the guard, so the property
                // points at it even when deletion is refused.
                AddMemberTypeInterest = obj;
                //不能删除系统默认值
                if (AddMemberTypeInterest.SystemDefault == "0" && AddMemberTypeInterest.TypeName.Equals("散客"))
                {
                    NotificationShow.ShowInformationBox("系统数据不能删除");
                    return;
                }
                #region 是否可删除
                // The request carries both Id and TypeCode. The reply is compared with the Failure
                // and ERROR2 constants; any other value counts as success and triggers a reload.
                var del = SysConnect.DeleteMemberType(new MemberTypeModel() { Id = AddMemberTypeInterest.Id, TypeCode = AddMemberTypeInterest.TypeCode });
                if (del.Equals(Constants.Failure))
                {
                    NotificationShow.ShowErrorBox(Constants.Failure); //失败
                }
                else
                {
                    if (del.Equals(Constants.ERROR2))
                    {
                        NotificationShow.ShowErrorBox(Constants.ERROR2);
                    }
                    else
                    {
                        NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                        InitList();
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 会员类型兴趣List
        /// </summary>
        public ObservableCollection<MemberTypeInterestModel> MemberTypeInterestList
        {
            get
            {
                if (this._memberTypeInterestList == null)
                {
                    this._memberTypeInterestList = new ObservableCollection<MemberTypeInterestModel>();
                }
                return this._memberTypeInterestList;
            }
            set
            {
                this._memberTypeInterestList = value;
                RaisePropertyChanged("MemberTypeInterestList");
            }

        }

        /// <summary>
        /// 会员类型兴趣item
        /// </summary>
        public MemberTypeInterestModel AddMemberTypeInterest
        {
            get
            {
                if (this._addMemberTypeInterest == null)
                {
                    this._addMemberTypeInterest = new MemberTypeInterestModel();
                }
                return this._addMemberTypeInterest;
            }
            set
            {
                this._addMemberTypeInterest = value;
                RaisePropertyChanged("AddMemberTypeInterest");
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitList()
        {
            // Empties the collection that is currently bound. The query result then replaces the
            // collection object itself, and the setter raises the change notification.
            MemberTypeInterestList.Clear();
            var ThisSiteCode = ALMERO.Common.User.GetSiteCode();
            var param = new MemberTypeModel { SiteCode = ThisSiteCode.SiteCode };
            // When disabled entries are shown, IsDisabled is left null in the query model;
            // otherwise only IsDisabled 0 is requested.
            if (IsShowDisable)
            {
                param.IsDisabled = null;
            }
            else
            {
                param.IsDisabled = 0;
            }
            MemberTypeInterestList = SysConnect.SearchMemberTypeInterestForList(param);
        }

        /// <summary>
        /// 判断当前类型是否已被使用
        /// </summary>
        /// <param name="typecode"></param>
        /// <returns></returns>
        public bool IsUsed(string typecode)
        {
            //判断会员是否使用
            var memberList = SysConnect.SearchMemberForList(new MemberModel { MemberType = typecode });
            // IsUsed returns true only when none of four lookups finds the type code: members of
            // this type, promotion rules with it as the new or old type code, or a WX-DefaultLevel
            // parameter holding it as FirstValue. The first hit returns false.
            if (memberList.Any())
            {
                return false;
            }
            //判断规则目录表是否使用
            var ptruleList = SysConnect.SearchMPromotionrule(new TMPromotionrule { Newtypecode = typecode });
            if (ptruleList.Any())
            {
                return false;
            }
            //判断规则目录表是否使用
            var ouldtypecodeList = SysConnect.SearchMPromotionrule(new TMPromotionrule { Oldtypecode = typecode });
            if (ouldtypecodeList.Any())
            {
                return false;
            }
            //判断微信会员等级默认值是否使用
            var SysParaModelList2 = FrontConnect.SearchSysParameterForList(new SysParaModel { Code = "WX-DefaultLevel", FirstValue = typecode, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode});
            if (SysParaModelList2.Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 切换启用、禁用状态
        /// </summary>
        public ICommand SwitchStateCommand
        {
            get
            {
                return _switchStateCommand ?? (_switchStateCommand = new RelayCommand<MemberTypeInterestModel>(SwitchStateFunc));
            }
        }

        private void SwitchStateFunc(MemberTypeInterestModel model)
        {
            //禁用散客不可操作
            if (model.SystemDefault == "0" && model.TypeName == "散客")
            {
                // Same protected-entry rule as deletion: the entry with SystemDefault "0" named 散客
                // can be neither disabled nor enabled.
                NotificationShow.ShowWarningBox("系统数据不能禁用");
                return;
            }

            // IsDisabled 0 means the row is currently enabled, so the action is disabling. Any
            // other value is treated as disabled, so the action is enabling.
            var typeName = model.IsDisabled == 0 ? "禁用" : "启用" ;
            var res = MELREVIO.Controls.CustomControls.UMessageBox.Show("提示", $"确定{typeName}当前项？");
            // Only an explicit true from the confirmation box continues; any other result changes
            // nothing.
            if (res == true)
            {
                // Only disabling checks for references. For example, a row with IsDisabled 0 whose
                // type code is still used by a member makes IsUsed return false and stops here.
                // Enabling skips this check.
                if(model.IsDisabled == 0 && !IsUsed(model.TypeCode))
                {
                    NotificationShow.ShowWarningBox("该数据已关联不能禁用");
                    return;
                }
                // Sends the opposite state: 1 when the row is enabled, 0 otherwise. An ERROR2
                // reply is reported with the same referenced-data warning as the local check.
                var result = SysConnect.UpdateMemberType(new TUMemberType { Id = model.Id, IsDisable = model.IsDisabled == 0 ? (short)1 : (short)0 });
                if (result == Constants.Failure)
                {
                    NotificationShow.ShowWarningBox(Constants.Failure);
                    return;
                }
                else if (result == Constants.ERROR2)
                {
                    NotificationShow.ShowWarningBox("该数据已关联不能禁用");
                    return;
                }
                else
                {
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    InitList();
                }
            }
        }

        /// <summary>
        /// Read only by InitList. A new value takes effect on the next InitList call; setting it
        /// does not reload the list.
        /// </summary>
        private bool _IsShowDisable;
        public bool IsShowDisable
        {
            get { return _IsShowDisable; }
            set
            {
                _IsShowDisable = value;
                RaisePropertyChanged("IsShowDisable");
            }
        }
    }
}
