/*
 * Marks a stored guest as blacklisted. Init reloads the guest by Id from the user service and
 * loads the reasons whose BusiType is "LH". The view binds the chosen reason to _SelectRemark, and
 * UpdateGuestInfo stamps the blacklist fields on EditTuGuest, sends the update and shows an error
 * or success message. Init must run first: UpdateGuestInfo writes into whatever EditTuGuest holds,
 * which is an empty TUGuest if no guest was found.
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
using System.Collections.ObjectModel;
using MELREVIO.Client.Services;
namespace GuestInformation.ViewModel
{
    /// <summary>
    /// 黑名单ViewModel
    /// </summary>
    public class BlackViewModel : BaseViewModel
    {
        /// <summary>
        /// 黑名单原因
        /// </summary>
        private ObservableCollection<THBusinessRemark> _businessremarklist;
        /// <summary>
        /// 选中的黑名单
        /// </summary>
        private string _selectremark;

        /// <summary>
        /// 黑名單
        /// </summary>
        private TUGuest _editTuGuest;

   
        /// <summary>
        /// 加入黑名单
        /// </summary>
        public BlackViewModel()
        {
        }

        /// <summary>
        /// Only the first search result is used. With no match, a message is shown and the reason
        /// list is not loaded, so BusinessRemarkList stays empty.
        /// </summary>
        public void Init(TUGuest tuGuest)
        {
            var ts = ServiceConnect.UserConnect.SearchUGuest(new TUGuest() { Id = tuGuest.Id });
            if (ts.Count > 0)
            {
                EditTuGuest = ts[0];
            }
            else
            {
                var msgArg = new EventHandlerArgs() { Message = Constants.NOTFINDGUEST };
                CustomShowMessage.ShowMessage(null, msgArg);
                return;
            }
            //拉黑类型
            BusinessRemarkList = ServiceConnect.HotelConnect.SearchHBusinessRemark(new THBusinessRemark() { BusiType = "LH" });

        }

         /// <summary>
        /// 加入黑名单
        /// </summary>
        /// <returns></returns>
        public bool UpdateGuestInfo()
        {
            // These four fields are set on EditTuGuest before the call, so they stay set even when
            // the update fails.
            EditTuGuest.Black = 1; //拉黑
            EditTuGuest.BlackReason = _SelectRemark;            
            EditTuGuest.BlackTime = DateTime.Now;
            // The current user is cast to THUser, and the cast throws if it is another type.
            EditTuGuest.BlackCreater = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).UserId;
            // A false result shows the generic error message and is also returned to the caller.
            var result = ServiceConnect.UserConnect.UpdateUGuest(EditTuGuest, null, true);
            if (!result)
            {
                var msgArg = new EventHandlerArgs() { Message = Constants.ERROR0 };
                CustomShowMessage.ShowMessage(null, msgArg);
                return result;
            }
            var arg = new EventHandlerArgs() { Message = Constants.SUCCESS };
            CustomShowMessage.ShowMessage(null, arg); 
            return result;
        }

        #region 绑定数据

        /// <summary>
        /// 拉黑类型
        /// </summary>
        public ObservableCollection<THBusinessRemark> BusinessRemarkList 
        {
            get
            {
                if (this._businessremarklist == null)
                {
                    this._businessremarklist = new ObservableCollection<THBusinessRemark>();
                }
                return this._businessremarklist;
            }
            set
            {
                this._businessremarklist = value;
                RaisePropertyChanged("BusinessRemarkList");
            }
        }
        /// <summary>
        /// 选中的拉黑
        /// </summary>
        public string _SelectRemark
        {
            get
            {
                return this._selectremark;
            }
            set
            {
                this._selectremark = value;
                RaisePropertyChanged("_SelectRemark");
            }
        }
        /// <summary>
        /// 客人信息
        /// </summary>
        public TUGuest EditTuGuest
        {
            get
            {
                // Falls back to an empty TUGuest, so bindings never get null before Init runs.
                return this._editTuGuest ?? (this._editTuGuest = new TUGuest());
            }
            set
            {
                this._editTuGuest = value;
                RaisePropertyChanged("EditTuGuest");
            }
        }
        #endregion

      
    }
}
