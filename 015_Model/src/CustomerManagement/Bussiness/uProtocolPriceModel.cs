/*
 * Pairs a room type title with a TUProtocolPrice record for display, with a change notification on
 * each set.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using System;

namespace CustomerManagement.Bussiness
{
    public class uProtocolPriceModel : ModelsBase
    {
      
        private String _room_type_titleField;

        /// <summary>
        /// Notifies as _room_type_tile, which is the property's spelling, not the field's.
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

        private TUProtocolPrice uprotocolprice;

        /// <summary>
        /// The first read of an unset record creates and keeps an empty TUProtocolPrice, so
        /// bindings on its members always have an object. That creation raises no notification.
        /// </summary>
        public TUProtocolPrice _uProtocolPrice
        {
            get
            {
                if (uprotocolprice ==null)
                {
                    uprotocolprice = new TUProtocolPrice();
                }

                return this.uprotocolprice;
            }
            set
            {
                this.uprotocolprice = value;
                RaisePropertyChanged("_uProtocolPrice");
            }
        }

    }

}
