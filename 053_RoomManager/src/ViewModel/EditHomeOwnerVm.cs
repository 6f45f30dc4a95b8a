/*
 * Edits one homeowner record and the rooms linked to it, then saves both in one service call. The
 * constructor takes the owner and an add/edit flag; when editing an owner whose RoomCount is above
 * zero, it loads that owner's linked rooms for the current hotel. Sex choice and room removal
 * happen only in memory. SaveHomeOwner then writes sex, name spelling, the birthday taken from the
 * certificate number and the hotel code onto the owner before sending it with the whole room list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using System.Collections.ObjectModel;
using Common.Event;
using Microsoft.Practices.Prism.Commands;
using Common.Utils;

namespace RoomManager.ViewModel
{
    public class EditHomeOwnerVm : BaseViewModel
    {
        #region fields

        /// <summary>
        /// Set once at construction: it is passed to SaveOwnerAndRoom to choose add or update, and
        /// when it is true, linked rooms are never loaded.
        /// </summary>
        private readonly bool IsAdd;
        private string HotelCode;
        private bool isMale = true;
        private bool isFemale;
        private TUOwner owner;
        private ObservableCollection<TROwnerRelatedRoom> roomList;

        #endregion

        public EditHomeOwnerVm(TUOwner owner, bool isAdd)
        {
            IsAdd = isAdd;
            this.Owner = owner;
            // Only a Sex of 2 selects female; any other value, including 0 or 1, keeps the male
            // default.
            if (this.Owner.Sex == (short)2)
            {
                IsFemale = true;
            }

            HotelCode = Common.User.GetHotel().HotelCode;
            if (!isAdd)
            {
                if (owner.RoomCount>0)
                {
                    GetOwnerRoom();
                }
            }
        }

        #region method

        private void GetOwnerRoom()
        {
            RoomList = ServiceConnect.RoomConnect.SearchTROwnerRelatedRoomObc(
                new TROwnerRelatedRoom()
                {
                    ArchivesNo = Owner.ArchivesNo,
                    HotelCode=HotelCode,
                },null);
        }

        private DateTime? GetBirthDayFromCert(string certno)
        {
            DateTime birthday = DateTime.MinValue;
            // A null number is treated like any other length and gives null.
            if (certno != null && certno.Length == 18)
            {
                // Characters 6 to 13 are read as yyyyMMdd; for example, middle digits 19850312
                // give 12 March 1985. A failed parse leaves MinValue, which is returned as null.
                DateTime.TryParseExact(certno.Substring(6, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday);
            }
            return birthday == DateTime.MinValue ? null : (DateTime?)birthday;
        }

        public bool SaveHomeOwner()
        {
            if (IsFemale)
            {
                Owner.Sex = (short)2;
            }
            else
            {
                Owner.Sex = (short)1;
            }
            Owner.Spell = new GetPingyin().Convert(Owner.Name, false);
            // The birthday is recomputed on every save and overwrites any earlier value, becoming
            // null when the number is not 18 characters long or fails to parse.
            Owner.Birthday = GetBirthDayFromCert(Owner.CertNo);
            owner.HotelCode = HotelCode;
            var info = ServiceConnect.RoomConnect.SaveOwnerAndRoom(Owner,RoomList.ToList(), IsAdd);
            CustomShowMessage.ShowMessage(this, new EventHandlerArgs() { Message = info });
            // Success requires an exact match with this fixed reply text; any other reply is still
            // shown to the user but returns false.
            if (info.Equals("成功"))
                return true; 
            else
                return false;
        }
        #endregion

        #region properties

        public bool IsMale
        {
            get { return isMale; }
            set
            {
                isMale = value;
                RaisePropertyChanged("IsMale");
                // Turning one option on clears the other's backing field directly, so no
                // PropertyChanged is raised for the other property. Turning an option off leaves
                // both false, and SaveHomeOwner then stores 1.
                if (isMale) {
                    isFemale = false;
                
                }
            }
        }

        public bool IsFemale
        {
            get { return isFemale; }
            set
            {
                isFemale = value;
                RaisePropertyChanged("IsFemale");
                if (isFemale)
                {
                    isMale = false;

                }
            }
        }

        /// <summary>
        /// general owner module
        /// </summary>
        public TUOwner Owner
        {
           
            get { if (owner == null) { owner = new TUOwner(); } return owner; }
            set
            {
                owner = value;
                this.RaisePropertyChanged("Owner");
            }
        }

        /// <summary>
        /// 房屋关系列表
        /// </summary>
        public ObservableCollection<TROwnerRelatedRoom> RoomList
        {
            get { if (roomList == null) { roomList = new ObservableCollection<TROwnerRelatedRoom>(); } return roomList; }
            set { roomList = value; RaisePropertyChanged("RoomList"); }
        }

        #endregion

        #region command

        /// <summary>
        /// 移除房间，绑定业主与房间
        /// </summary>
        public DelegateCommand<object> RemoveCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecRemove, CanExecRemove);
            }
        }

        private bool CanExecRemove(object obj)
        {
            return true;
        }

        private void ExecRemove(object obj)
        {
            var room = obj as TROwnerRelatedRoom;
            if (room != null)
            {
                // Removal only changes the in-memory list; it reaches the server only through the
                // list that SaveHomeOwner sends.
                RoomList.Remove(room);
            }
        }
        #endregion
    }
}
