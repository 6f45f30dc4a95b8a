/*
 * Holds one selectable guest row for a room: a selection flag, the chosen sex, the list of sex
 * options and a guest-by-room record. Every getter creates its backing object on first read
 * without raising a change notification. Every setter stores the value and raises a notification
 * named after its property.
 */
using System.Collections.Generic;
using MELREVIO.Server.Models.User;
using Model.UserModels;

namespace Model.Common
{
    public class TuGuestRoomInfo : ModelsBase
    {
        /// <summary>
        /// This field is public, so code that writes it directly skips the SexList setter and its
        /// notification.
        /// </summary>
        public List<SexModel> _sexList;
        private bool _IsSelected;
        private SexModel _sexModel;
        private TuGuestByRoom _tuguestroom;

        public List<SexModel> SexList
        {
            get
            {
                // The list is built only while the field is null, so setting SexList to null makes
                // the next read rebuild these two entries with Id 1 and 2.
                if (_sexList == null)
                {
                    _sexList = new List<SexModel>();
                    _sexList.Add(new SexModel()
                    {
                        Id = 1,
                        Sex = "男"
                    });
                    _sexList.Add(new SexModel()
                    {
                        Id = 2,
                        Sex = "女"
                    });
                }
                return _sexList;
            }
            set
            {
                _sexList = value;
                RaisePropertyChanged("SexList");
            }
        }

        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public SexModel SexModel
        {
            get
            {
                if (_sexModel == null)
                {
                    _sexModel = new SexModel();
                }
                return _sexModel;
            }
            set
            {
                _sexModel = value;
                RaisePropertyChanged("SexModel");
            }
        }

        public TuGuestByRoom TuGuestRoom
        {
            get
            {
                return _tuguestroom ?? (_tuguestroom = new TuGuestByRoom());
            }
            set
            {
                _tuguestroom = value;
                RaisePropertyChanged("TuGuestRoom");
            }
        }
    }
}
