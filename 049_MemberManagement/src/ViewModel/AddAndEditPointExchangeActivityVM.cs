/*
 * Prepares and saves a point exchange activity for an add or edit dialog, working on a supplied
 * MemberPointExchangeModel. The constructor loads the member types, drops the "散客" type, picks a
 * default or the activity's stored card type, and chooses gift or voucher mode from the rule's
 * ExchangeType. IsGift and IsVoucher keep each other exclusive through their setters, and so do
 * the two Enable flags. OkAddOrEdit writes the mode and card type back into the model, validates
 * it with CheckData and then saves the rule and activity through the service.
 */
namespace MemberManagement.ViewModel
{
    using System;
    using System.Linq;

    using Common;
    using Common.Event;
    using Common.ViewModelBase;

    using MELREVIO.Client.Services.ServiceConnect;
    using MELREVIO.Server.Models.User;

    using Model;
    using Model.Member;

    public class AddAndEditPointExchangeActivityVm : BaseViewModel
    {
        private MemberPointExchangeModel _addMemberPointExchangeModel;

        private bool _isGift;
        private bool _isVoucher;
        private bool _isGiftEnable;
        private bool _isVoucherEnable;

        public AddAndEditPointExchangeActivityVm(MemberPointExchangeModel memberPointExchangeModel)
        {
            this.AddMemberPointExchangeModel = memberPointExchangeModel;
            this.AddMemberPointExchangeModel.TuMemberTypesList = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
            // Removes the first type named "散客". The following FirstOrDefault therefore falls to
            // the first remaining type, or to null when the list is empty.
            this.AddMemberPointExchangeModel.TuMemberTypesList.Remove(this.AddMemberPointExchangeModel.TuMemberTypesList.Where(p => p.TypeName == "散客").FirstOrDefault());
            this.AddMemberPointExchangeModel.SelectTuMemberType = this.AddMemberPointExchangeModel.TuMemberTypesList.FirstOrDefault(x => x.TypeName != "散客");
            // A new activity has no Id and defaults to gift mode (ExchangeType 0). An existing one
            // reselects the type whose Id equals its CardTypeId, or null if none matches.
            if (
                !this.AddMemberPointExchangeModel.TMActivities.Id.HasValue)
            {
                this.AddMemberPointExchangeModel.TMPointExchangeRule.ExchangeType = 0;
            }
            else
            {
                this.AddMemberPointExchangeModel.SelectTuMemberType = this.AddMemberPointExchangeModel.TuMemberTypesList.FirstOrDefault(x =>
               { return x.Id == this.AddMemberPointExchangeModel.TMActivities.CardTypeId; });
            }

            // ExchangeType is nullable, so a null value lands in default and opens voucher mode,
            // as any non-zero value does. That branch copies VoucherMoney and NeedPoint from the
            // rule into the editable voucher fields.
            switch (this.AddMemberPointExchangeModel.TMPointExchangeRule.ExchangeType)
            {
                case 0:
                    {
                        this.IsGift = true;
                    }

                    break;
                default:
                    {
                        this.AddMemberPointExchangeModel.VoucherMoney = memberPointExchangeModel.TMPointExchangeRule.VoucherMoney;
                        this.AddMemberPointExchangeModel.VoucherNeedPoint = memberPointExchangeModel.TMPointExchangeRule.NeedPoint;
                        this.IsVoucher = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// 积分兑换创建信息
        /// </summary>
        public MemberPointExchangeModel AddMemberPointExchangeModel
        {
            get
            {
                if (this._addMemberPointExchangeModel == null)
                {
                    this._addMemberPointExchangeModel = new MemberPointExchangeModel();
                }

                return this._addMemberPointExchangeModel;
            }

            set
            {
                this._addMemberPointExchangeModel = value;
                this.RaisePropertyChanged("AddMemberPointExchangeModel");
            }
        }
        /// <summary>
        /// Setting true clears IsVoucher and enables gift input; setting false changes nothing
        /// else. For IsVoucher = true the chain is IsGift = false (which returns early), then
        /// IsVoucherEnable = true, then IsGiftEnable = false, so the setters never recurse
        /// endlessly.
        /// </summary>
        public bool IsGift
        {
            get => this._isGift;
            set
            {
                this._isGift = value;
                this.RaisePropertyChanged("IsGift");
                if (!this.IsGift) return;
                this.IsVoucher = false;
                this.IsGiftEnable = true;
            }
        }
        #region Can be used for Data-Binding

        public bool IsVoucher
        {
            get => this._isVoucher;
            set
            {
                this._isVoucher = value;
                this.RaisePropertyChanged("IsVoucher");
                if (!this.IsVoucher) return;
                this.IsGift = false;
                this.IsVoucherEnable = true;
            }
        }

        #endregion

        /// <summary>
        /// The two Enable flags follow the same rule: turning one on turns the other off, and
        /// turning one off leaves the other as it is.
        /// </summary>
        public bool IsGiftEnable { get { return this._isGiftEnable; } set { this._isGiftEnable = value; this.RaisePropertyChanged("IsGiftEnable"); if (this.IsGiftEnable) this.IsVoucherEnable = false; } }

        public bool IsVoucherEnable { get { return this._isVoucherEnable; } set { this._isVoucherEnable = value; this.RaisePropertyChanged("IsVoucherEnable"); if (this.IsVoucherEnable) this.IsGiftEnable = false; } }

        #region 添加信息
        /// <summary>
        /// 检测数据有效性
        /// </summary>
        /// <returns>
        /// </returns>
        private bool CheckData()
        {
            // Checks run in order (name, card type, exchange type, both dates, needed points) and
            // stop at the first failure after showing its message. NeedPoint must be above zero,
            // so 0 fails and 1 passes.
            var result = true;
            if (string.IsNullOrWhiteSpace(this.AddMemberPointExchangeModel.TMActivities.ActivitiesName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ActivityName });
                result = false;
                return result;
            }

            if (!this.AddMemberPointExchangeModel.TMActivities.CardTypeId.HasValue)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.MemberType });
                result = false;
                return result;
            }

            if (!this.AddMemberPointExchangeModel.TMPointExchangeRule.ExchangeType.HasValue)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ExchangeType });
                result = false;
                return result;
            }

            if (!this.AddMemberPointExchangeModel.TMActivities.BeginTime.HasValue || !this.AddMemberPointExchangeModel.TMActivities.EndTime.HasValue)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.DateTimeNULL });
                result = false;
                return result;
            }
            if (!this.AddMemberPointExchangeModel.TMPointExchangeRule.NeedPoint.HasValue || this.AddMemberPointExchangeModel.TMPointExchangeRule.NeedPoint <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.PointNULL });
                result = false;
                return result;
            }

            return result;
        }

        /// <summary>
        /// The mode and card type are written into the model before validation, so they stay
        /// changed even when CheckData fails. Gift mode sets ExchangeType 0 and keeps the rule's
        /// NeedPoint. Voucher mode sets 1 and copies VoucherMoney and VoucherNeedPoint into the
        /// rule.
        /// </summary>
        public bool OkAddOrEdit()
        {
            if (this.IsGift)
            {
                this.AddMemberPointExchangeModel.TMPointExchangeRule.ExchangeType = 0;
            }
            else
            {
                this.AddMemberPointExchangeModel.TMPointExchangeRule.ExchangeType = 1;
                this.AddMemberPointExchangeModel.TMPointExchangeRule.VoucherMoney = this.AddMemberPointExchangeModel.VoucherMoney;
                this.AddMemberPointExchangeModel.TMPointExchangeRule.NeedPoint = this.AddMemberPointExchangeModel.VoucherNeedPoint;
            }


            this.AddMemberPointExchangeModel.TMActivities.ActivityType = 3;
            // Reads SelectTuMemberType.Id, so a member type must be selected at this point.
            this.AddMemberPointExchangeModel.TMActivities.CardTypeId = this.AddMemberPointExchangeModel.SelectTuMemberType.Id;
            if (this.CheckData())
            {
                try
                {
                    var result = ServiceConnect.MemberConnect.SavePointExchangeRuleActivivies(this.AddMemberPointExchangeModel.TMPointExchangeRule, this.AddMemberPointExchangeModel.TMActivities);
                    // Only a result equal to Constants.SUCCESS returns true. Any other result
                    // returns false without a message, and an exception shows its Message and
                    // returns false.
                    if (result != Constants.SUCCESS)
                    {
                        return false;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                    return false;
                }
            }

            return false;
        }

        
        #endregion
    }
}
