/*
 * Pairs a room type title with a TUMedRakeBack record for display, raising a notification on each
 * set.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using System;

namespace CustomerManagement.Bussiness
{
    public class uMedRakeBackModel : ModelsBase
    {
        private String _room_type_titleField;

        /// <summary>
        /// The property is spelled _room_type_tile and notifies under that name, unlike its field.
        /// </summary>
        public String _room_type_tile
        {
            get
            {
                return this._room_type_titleField;
            }
            set
            {
                this._room_type_titleField = value;
                RaisePropertyChanged("_room_type_tile");
            }
        }

        private TUMedRakeBack _umedrakebackField;

        /// <summary>
        /// Reads never return null: a missing record is replaced by a new empty TUMedRakeBack and
        /// kept, without a notification.
        /// </summary>
        public TUMedRakeBack _uMedRakeBack
        {
            get
            {
                if (_umedrakebackField==null)
                {
                    _umedrakebackField = new TUMedRakeBack();
                }

                return this._umedrakebackField;
            }
            set
            {
                this._umedrakebackField = value;
                RaisePropertyChanged("_uMedRakeBack");
            }
        }

    }

}
