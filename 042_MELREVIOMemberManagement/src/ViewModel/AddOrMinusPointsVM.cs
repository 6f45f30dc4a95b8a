/*
 * Backs a dialog that adds points to, or removes points from, one member. The constructor takes
 * the first member of the selection and looks up its member type. ConfirmCommand checks the
 * amount, direction and remark, then copies the member into a TUMember and sends it to the service
 * with the point count. On success, or on cancel, a "Close" string message goes to
 * AddOrMinusPointsView recipients through the MvvmLight messenger.
 */
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ChildView;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace MELREVIO.MemberManagement.ViewModel
{
    public class AddOrMinusPointsVM : BaseViewModel
    {
        private RelayCommand _ConfirmCommand;
        private RelayCommand _CancleCommand;

        /// <summary>
        /// Only the first selected member is used, so the list must hold at least one entry or the
        /// indexer throws. If the type lookup by code returns nothing, MemberTypeItem stays unset
        /// and its getter hands out an empty model.
        /// </summary>
        public AddOrMinusPointsVM(List<MemberModel> selectMember)
        {
            MemberItem = selectMember[0];
            var memberType = SysConnect.SearchMemberType(new MemberTypeModel { TypeCode = MemberItem.MemberType });
            if (memberType.Count > 0)
            {
                this.MemberTypeItem = memberType.First();
            }
        }

        #region 属性
        private MemberModel _MemberItem;
        /// <summary>
        /// The getters of MemberItem and MemberTypeItem never return null; a null backing field is
        /// replaced by a new empty model.
        /// </summary>
        public MemberModel MemberItem
        {
            get
            {
                if (_MemberItem == null)
                {
                    _MemberItem = new MemberModel();
                }
                return _MemberItem;
            }
            set
            {
                _MemberItem = value;
                this.RaisePropertyChanged("MemberItem");

            }
        }

        private MemberTypeModel _MemberTypeItem;
        public MemberTypeModel MemberTypeItem
        {
            get
            {
                if (_MemberTypeItem == null)
                {
                    _MemberTypeItem = new MemberTypeModel();
                }
                return _MemberTypeItem;
            }
            set
            {
                _MemberTypeItem = value;
                this.RaisePropertyChanged("MemberTypeItem");

            }
        }

        /// <summary>
        /// Adding is the default direction. The add and minus flags are separate fields, and
        /// nothing in this class keeps them opposite. The save passes only IsCheckedAdd, while
        /// IsCheckedMinus is used only in the balance check.
        /// </summary>
        private bool isCheckedAdd = true;
        public bool IsCheckedAdd
        {
            get { return isCheckedAdd; }
            set
            {
                isCheckedAdd = value;
                RaisePropertyChanged("IsCheckedAdd");
            }
        }

        private bool isCheckedMinus;
        public bool IsCheckedMinus
        {
            get { return isCheckedMinus; }
            set
            {
                isCheckedMinus = value;
                RaisePropertyChanged("IsCheckedMinus");
            }
        }


        /// <summary>
        /// Point count entered by the user. The direction comes from the flags, so this value is
        /// always positive once Confirm accepts it.
        /// </summary>
        private int points;
        public int Points
        {
            get { return points; }
            set
            {
                points = value;
                RaisePropertyChanged("Points");
            }
        }

        private string remark = "";
        public string Remark
        {
            get { return remark; }
            set
            {
                remark = value;
                RaisePropertyChanged("remark");
            }
        }
        #endregion

        public ICommand ConfirmCommand
        {
            get
            {
                if (_ConfirmCommand == null)
                {
                    _ConfirmCommand = new RelayCommand(param => this._ConfirmCom());
                }
                return _ConfirmCommand;
            }
        }

        /// <summary>
        /// The checks stop at the first failure with a warning and leave the dialog open. For a
        /// removal, the count may not exceed the remaining points, with a null balance counting as
        /// 0. For example, with RemainPoint 50, removing 80 is refused, while adding 80 is allowed.
        /// </summary>
        private void _ConfirmCom()
        {
            if (Points <= 0)
            {
                NotificationShow.ShowWarningBox("增减积分数必须大于0");
                return;
            }
            if (Points > (MemberItem.RemainPoint ?? 0) && IsCheckedMinus==true)
            {
                NotificationShow.ShowWarningBox("减少积分数不允许大于剩余积分数");
                return;
            }
            // A remark made only of whitespace counts as empty.
            if (string.IsNullOrWhiteSpace(Remark.Trim()))
            {
                NotificationShow.ShowWarningBox("请输入备注");
                return;
            }
            if (SaveAddOrMinusPoints(MemberItem, Points, IsCheckedAdd, Remark))
            {
                NotificationShow.ShowSuccessBox("成功");
                Messenger.Default.Send<string, AddOrMinusPointsView>("Close");
            }

        }

        /// <summary>
        /// Builds a TUMember from MemberItem's fields, with four fields set differently: Uid and
        /// Operator get the logged-in user's ID, SiteCode and BusinessSource get the user's values,
        /// and PointType gets 4. Any exception from the service is shown as a warning and the
        /// method returns false, so the dialog stays open.
        /// </summary>
        private bool SaveAddOrMinusPoints(MemberModel memberItem, int point, bool flag, string remark)
        {
            bool sbool = false;
            try
            {
                sbool = SysConnect.SaveAddOrMinusPoints(new TUMember
                                              {
                                                  Id = MemberItem.Id,
                                                  AccNo = MemberItem.AccNo,
                                                  ArchivesNo = MemberItem.ArchivesNo,
                                                  CardNo = MemberItem.CardNo,
                                                  CardSerialNo = MemberItem.CardSerialNo,
                                                  ConsumeMoney = MemberItem.ConsumeMoney,
                                                  Creater = MemberItem.Creater,
                                                  CreateTime = MemberItem.CreateTime,
                                                  FreezeMoney = MemberItem.FreezeMoney,
                                                  GrantDate = MemberItem.GrantDate,
                                                  HotelCode = MemberItem.HotelCode,
                                                  IntrArchNo = MemberItem.IntrArchNo,
                                                  InvalidDate = MemberItem.InvalidDate,
                                                  LastModTime = MemberItem.LastModTime,
                                                  MemberState = MemberItem.MemberState,
                                                  MemberType = MemberItem.MemberType,
                                                  Name = MemberItem.Name,
                                                  OpenId = MemberItem.OpenId,
                                                  Overage = MemberItem.Overage,
                                                  OverdrawAmount = MemberItem.OverdrawAmount,
                                                  Password = MemberItem.Password,
                                                  Present = MemberItem.Present,
                                                  RemainPoint = MemberItem.RemainPoint,
                                                  Remark = MemberItem.Remark,
                                                  Salesman = MemberItem.Salesman,
                                                  Source = MemberItem.Source,
                                                  Tel = MemberItem.Tel,
                                                  TotalConsume = MemberItem.TotalConsume,
                                                  TotalExchange = MemberItem.TotalExchange,
                                                  TotalMoney = MemberItem.TotalMoney,
                                                  TotalRecharge = MemberItem.TotalRecharge,
                                                  TotalScore = MemberItem.TotalScore,
                                                  Uid = StockUsers.GetStockUser().UserId,
                                                  Weixin = MemberItem.Weixin,
                                                  SiteCode = StockUsers.GetStockUser().SiteCode,
                                                  BusinessSource = StockUsers.GetStockUser().BusinessSource,
                                                  Operator = StockUsers.GetStockUser().UserId,
                                                  PointType = 4
                                              }, point, flag, remark);
            }
            catch (System.Exception ex)
            {

                NotificationShow.ShowWarningBox(ex.Message);
            }

            return sbool;
        }

        public ICommand CancleCommand
        {
            get
            {
                if (_CancleCommand == null)
                {
                    _CancleCommand = new RelayCommand(param => this._CancleCom());
                }
                return _CancleCommand;
            }
        }

        /// <summary>
        /// Closes the dialog the same way as a successful save, without saving anything.
        /// </summary>
        private void _CancleCom()
        {
            Messenger.Default.Send<string, AddOrMinusPointsView>("Close");
        }
    }

}
