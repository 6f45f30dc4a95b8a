/*
 * Loads every room from the room service once, at construction, and exposes a filtered subset for
 * binding. Rooms with state code "OC" are kept, and "OD" rooms only when Publish equals 1.
 */
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Common.ViewModelBase;

namespace RoomManager.ViewModel
{
    public class SelectAccountRooomViewModel : BaseViewModel, INotifyPropertyChanged
    {
        public SelectAccountRooomViewModel()
        {
            init();
        }

        private void init()
        {
            var roomlist = ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom());
            // An empty result returns early, so Rooms stays null and no change notification is
            // raised.
            if (roomlist.Count() <= 0)
                return;
            // Where is deferred, so this predicate runs again each time the view enumerates Rooms.
            Rooms = roomlist.Where(p =>{
                if (p.RoomStateCode == "OC")
                    return true;
                else if (p.RoomStateCode == "OD" && p.Publish == 1)
                    return true;
                else return false;
            });
        }
        IEnumerable<TRRoom> _Rooms;
        public IEnumerable<TRRoom> Rooms
        {
            get { return _Rooms; }
            set
            {
                _Rooms = value;
                RaisePropertyChanged("Rooms");
            }
        }
    }
}
