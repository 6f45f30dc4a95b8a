/*
 * Adjusts a guest's accumulated storage time by hand. The view binds AddStoreTime or
 * ReduceStoreTime, StoreTimeValue and Remark. Save first runs IsValid, which shows a message for
 * the first failed check, then builds one TUAccumulateStorageTime record and posts it with the
 * guest's ArchivesNo. Save returns true only when the service returns 1.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Common.Event;
using Common;
using Common.ViewModelBase;
using Model.Common;
using GuestInformation.View;
using MELREVIO.Client.Services;
using System.Text.RegularExpressions;
using MELREVIO.Server.NewModel.User;
namespace GuestInformation.ViewModel
{
    /// <summary>
    /// 存时调整ViewModel
    /// </summary>
    public class CsAdjustViewModel : BaseViewModel
    {
        public CsAdjustViewModel(TUGuest guest)
        {
            this.Guest = guest;
        }

        private bool IsValid()
        {
            // Checks run in order and stop at the first failure, so each attempt shows at most one
            // message.
            if (!this.AddStoreTime && !this.ReduceStoreTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "未选择存时类型!" });
                return false;
            }
            if (this.StoreTimeValue == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "存时值不允许为空!" });
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.Remark))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "备注不允许为空!" });
                return false;
            }
            // The value is checked as text: 3, 12.5 and 12.50 pass, while 1.234 fails because at
            // most two digits may follow the separator. A negative value fails because the text
            // must start with a digit.
            if (!Regex.IsMatch(StoreTimeValue.ToString(), @"^([0-9][0-9]*)+(.[0-9]{0,2})?$"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "存时值必须为数字!" });
                return false;
            }
            if (this.ReduceStoreTime)
            {
                // A reduction may not exceed TotalStorageTime, but it may equal it. Taking 10 from
                // 10 passes, while taking 10.5 from 10 is rejected.
                if (this.StoreTimeValue > this.Guest.TotalStorageTime)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "累计存时不足!" });
                    return false;
                }
            }
            return true;
        }
        
        public bool Save()
        {
            if (this.IsValid())
            {
                var temp = new TUAccumulateStorageTime();
                temp.Type =  "8"; //手工调整
                temp.ArchivesNo = Guest.ArchivesNo;
                // Holds the guest's current total, not the total after this adjustment.
                temp.TotalStorageTime = Guest.TotalStorageTime;
                // If both flags are set, the add branch wins. IsValid guarantees that at least one
                // is set.
                if (AddStoreTime)
                {
                    temp.StorageTime = StoreTimeValue.Value;
                    temp.ActualStorageTime = StoreTimeValue.Value;
                }
                else if (ReduceStoreTime)
                {//如果是减次数,传入为负值
                    temp.StorageTime = -StoreTimeValue.Value;
                    temp.ActualStorageTime = -StoreTimeValue.Value;
                }
                temp.Remark = Remark;

                // Any result other than 1 counts as failure. Unlike IsValid, no message is shown
                // here.
                long result = ServiceConnect.UserConnect.UpdateAdujustStorageTime(Guest.ArchivesNo, temp);
                if (result != 1)
                    return false;
                return true;
            }
            return false;
        }
        #region 绑定数据

    

        /// <summary>
        /// 客人信息
        /// </summary>
        private TUGuest _guest = new TUGuest();
        public TUGuest Guest
        {
            get
            {
                return this._guest;
            }
            set
            {
                this._guest = value;
                RaisePropertyChanged("Guest");
            }
        }


        /// <summary>
        /// Add is preselected. Nothing in this class clears one flag when the other is set.
        /// </summary>
        private bool _addStoreTime = true;
        public bool AddStoreTime
        {
            get
            {
                return this._addStoreTime;
            }
            set
            {
                this._addStoreTime = value;
                RaisePropertyChanged("AddStoreTime");
            }
        }

        private bool _reduceStoreTime;
        public bool ReduceStoreTime
        {
            get
            {
                return this._reduceStoreTime;
            }
            set
            {
                this._reduceStoreTime = value;
                RaisePropertyChanged("ReduceStoreTime");
            }
        }


        /// <summary>
        /// 存时值
        /// </summary>
        private decimal? _storeTimeValue;
        /// <summary>
        /// Null means no value was entered, and IsValid rejects it. Zero passes validation.
        /// </summary>
        public decimal? StoreTimeValue
        {
            get
            {
                return this._storeTimeValue;
            }
            set
            {
                this._storeTimeValue = value;
                RaisePropertyChanged("StoreTimeValue");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        #endregion
    }
}
